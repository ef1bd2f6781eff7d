/*
 * Runs a three-step upgrade tutorial: a looping hand animation points at the upgrade button, then
 * at a second upgrade control, then at the back button, while the screen is dimmed and input goes
 * to the guide layer. Each step enables only the next button. It also kills the previous hand
 * sequence before building a new one, so only one loop moves the hand. Show disables the Android
 * back key, and BackOnClick restores it, hides the model box and may hand over to the reborn
 * guide.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UpgradeGuide : MonoBehaviour {

    public GameObject UpgradeBtn;
    public GameObject SecondUpgradeBtn;
    public GameObject BackBtn;
    public Transform Hand, HandPS;

    private Sequence mySequence;

    public void Show()
    {
        RebornBox.Instance.HintText.gameObject.SetActive(false);
        // The back key stays off until BackOnClick re-enables it, so it cannot interrupt the
        // steps.
        GameBackClickManage.Instance.AndroidBackKeyEnable = false;
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.UI);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
        gameObject.SetActive(true);
        UpgradeBtn.SetActive(true);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(false);
        // Rotation, hand position and particle position are all reset at each step, because every
        // step aims the hand in a different direction.
        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Hand.localPosition = new Vector3(55, -38, 0);
        HandPS.localPosition = new Vector3(-4, 22, 0);
        // The Yoyo loop runs 300 half-second legs out and back, about 150 seconds of motion in
        // total.
        mySequence = new Sequence(new SequenceParms().Loops(300,LoopType.Yoyo));
        mySequence.Append(HOTween.To(Hand, 0.5f, new TweenParms().Prop("localPosition", new Vector3(37, -11, 0))));
        mySequence.Play();
    }

    private void UpgradeOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameModelBox.Instance.Show();
        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(true);
        BackBtn.SetActive(false);
        // Killing the old loop before mySequence is replaced keeps it from dragging the hand away
        // from its new spot.
        HOTween.Kill(mySequence);
        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
        Hand.localPosition = new Vector3(-56, -307, 0);
        HandPS.localPosition = new Vector3(-99, -343, 0);
        mySequence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        mySequence.Append(HOTween.To(Hand, 0.5f, new TweenParms().Prop("localPosition", new Vector3(-35, -295, 0))));
        mySequence.Play();
        // Unlike Show, this step places the black background on EventLayer.ThirdDialog.
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.ThirdDialog);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
    }

    private void SecondUpgradeOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The flag is cleared before the upgrade runs, so it stays off from this step on even if
        // the back step is never reached.
        PlayerData.Instance.SetShowUpgradeGuide(false);
        GameUpgradeControl.Instance.UpgradeModel();
        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(true);
        HOTween.Kill(mySequence);
        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
        Hand.localPosition = new Vector3(152, 155, 0);
        HandPS.localPosition = new Vector3(197, 194, 0);
        mySequence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        mySequence.Append(HOTween.To(Hand, 0.5f, new TweenParms().Prop("localPosition", new Vector3(128, 140, 0))));
        mySequence.Play();
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.ThirdDialog);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
    }

    private void BackOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        GameBackClickManage.Instance.AndroidBackKeyEnable = true;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameModelBox.Instance.Hide();
        gameObject.SetActive(false);
        // The reborn guide opens only when its own flag is set, after this guide has been
        // deactivated.
        if (PlayerData.Instance.GetShowRebornGuide())
        {
            RebornGuide.Instance.Show();
        }
    }
}
