/*
 * Shows a first-gift dialog that grants items when opened and restores the earlier input and
 * background state when closed. Show animates the panel in, records the current event layer,
 * dialog event layer and background layer, then dims the background, adds the items, clears the
 * first-gift flag and saves. Hide and Back slide the panel out, put the background back or hide
 * it, and reset both event layers to the recorded values. HideCall deactivates the content once
 * the exit tween finishes. Hide relies on Show having run first, because the restored layers come
 * from Show.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 首次礼包
/// </summary>

public class FirstGiftBox : UIBoxBase
{
    public Transform BodyTran;
    public Transform TextModeTran;
    public static FirstGiftBox Instance;
    public bool isShow;

    EventLayer preEventLayer;
    DialogCameraLayerControl.DialogEventLayer preDialogEventLayer;
    int preBgLayer = 0;

    float playTime = 0.4f;

    /// <summary>
    /// The panel starts 1000 units above centre, and Hide moves it to -hidePos, so it leaves
    /// downward.
    /// </summary>
    Vector3 hidePos = new Vector3(0, 1000, 0);

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {

        isShow = true;
        transform.localPosition = hidePos;
        TextModeTran.gameObject.SetActive(false);
        BodyTran.gameObject.SetActive(true);

        // Killing by the shared id stops a running hide tween without completing it, so its
        // HideCall cannot switch off the body just re-enabled.
        DOTween.Kill("FirstGiftBoxTran");

        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            transform.localScale = Vector3.zero;
            transform.localPosition = Vector3.zero;
            transform.DOScale(Vector3.one, playTime).SetEase(Ease.OutElastic).SetId("FirstGiftBoxTran");
        }
        else
        {
            playTime = 0.3f;
            transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutBack)
                .SetId("FirstGiftBoxTran");
        }
        // Captured before ShowBlackBG and UIController.Show run, so Hide returns to the state from
        // before this box opened.
        preEventLayer = EventLayerController.Instance.CurEventLayer;
        preDialogEventLayer = DialogCameraLayerControl.Instance.CurDialogEventLayer;
        preBgLayer = BlackBGControl.Instance.CurBgLayer;


        BlackBGControl.Instance.ShowBlackBG(59, playTime, 0.5f, EventLayer.SecondDialog);
        UIController.Instance.Show(UIBoxType.FirstGiftBox);

        #region 领取物品

        // The grant happens inside Show, so each call to Show adds these amounts again.
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Magnet, 3);
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, 2);
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.MustKill, 1);
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, 88);

        PlayerData.Instance.SetFirstGift(false);

        PlayerData.Instance.SaveData();
        #endregion
    }

    public override void Hide()
    {
        isShow = false;
        playTime = 0.3f;

        DOTween.Kill("FirstGiftBoxTran");
        transform.DOLocalMove(-hidePos, playTime).SetEase(Ease.InOutBack).SetId("FirstGiftBoxTran").OnComplete(HideCall);


        // If the box was opened over a dialog, the background is redrawn at its earlier layer
        // rather than hidden.
        if (preEventLayer == EventLayer.Dialog)
        {
            BlackBGControl.Instance.ShowBlackBG(preBgLayer, playTime, 0.5f, EventLayer.UI);

        }
        else
        {
            BlackBGControl.Instance.HideBlackBG(playTime);
        }

        UIController.Instance.Hide(UIBoxType.FirstGiftBox);
        EventLayerController.Instance.SetEventLayer(preEventLayer);
        DialogCameraLayerControl.Instance.SetEventLayer(preDialogEventLayer);
    }
    public override void Back()
    {
        Hide();
    }

    /// <summary>
    /// Called only when the exit tween completes; a tween killed by a later Show never reaches it.
    /// </summary>
    void HideCall()
    {
        TextModeTran.gameObject.SetActive(false);
        BodyTran.gameObject.SetActive(false);
    }


    /// <summary>
    /// 关闭
    /// </summary>
    void CloseOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

}
