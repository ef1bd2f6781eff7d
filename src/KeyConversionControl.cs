/*
 * Runs a code-redemption dialog. Show and Hide slide it in from one 1000-unit offset and out to
 * the opposite one with HOTween, while changing the backdrop and event layers. Submitting reads
 * the text input and rejects any character outside a–z and 0–9 locally. Otherwise it passes the
 * code to the Android Java object, naming the proxy's game object and "GetResult2" so the reply
 * reaches CallBack. CallBack turns "0" into a fading error hint, and "1" to "4" into a reward
 * panel plus items saved to PlayerData. GetAwardOnClick dismisses that panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class KeyConversionControl : UIBoxBase
{
	[HideInInspector]
	public static KeyConversionControl Instance;
	
	/// <summary>
	/// OnEnable caches this from the first tk2dUITextInput found in the scene, and SureBtOnClick
	/// reads the code from it.
	/// </summary>
	private tk2dUITextInput KeyConversion;

	public Transform KeyInput;
	public Transform DisableKeyHint;
	public Transform Award;
	public Transform reward1;
	public Transform reward2;
	public Transform reward3;
	public Transform reward4;
	
	/// <summary>
	/// Shared by Show and Hide, which each set it for their own slide. The backdrop call at the
	/// start of Show uses whatever value the previous call left, which is 0.4 before any call.
	/// </summary>
	float playTime = 0.4f;
	
	/// <summary>
	/// Start offset for Show. Hide slides to its negation, 1000 units the other way.
	/// </summary>
	private Vector3 hidePos = new Vector3 (0.0f, 1000.0f, 0.0f);
	private void OnEnable()
	{
		if(KeyConversion == null)
		{
			KeyConversion = FindObjectOfType<tk2dUITextInput>();
		}
	}
	
	public override void Init()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}
	
	public override void Show()
	{
		// Resetting to the offset before activating means every slide-in starts from the same
		// place, even after a Hide.
		transform.localPosition = hidePos;
		this.gameObject.SetActive(true);
		
		BlackBGControl.Instance.ShowBlackBG(24, playTime, 0.5f, EventLayer.SecondDialog);
		UIController.Instance.Show(UIBoxType.KeyConversionBox);
		Award.gameObject.SetActive(false);
		// Killing earlier tweens on the transform stops an unfinished Hide slide from competing
		// with this one.
		HOTween.Kill(transform);
		
		if(QualitySetting.IsHighQuality)
		{
			playTime = 0.5f;
			HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutElastic));
		}
		else
		{
			playTime = 0.3f;
			HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseInOutBack));
		}
	}
	
	public override void Hide()
	{
		BlackBGControl.Instance.HideBlackBG(playTime,null);
		UIController.Instance.Hide(UIBoxType.KeyConversionBox);
		EventLayerController.Instance.SetEventLayer(EventLayer.UI);

		playTime = 0.3f;
		HOTween.Kill(transform);
		// The box ends at -hidePos, so the next Show jumps it back to +hidePos and it slides in
		// from that side again.
		HOTween.To(transform, playTime, new TweenParms().Prop ("localPosition", -hidePos).Ease(EaseType.EaseInOutBack));
		
		BlackBGControl.Instance.HideBlackBG(playTime, null);
	}
	
	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
	
	private void ShowDisableKeyHint()
	{
		DisableKeyHint.gameObject.SetActive(true);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().text = "兑换码无效或已被使用";
		
		// The colours are set to alpha 0 before the fade-in, so the hint always fades in from
		// invisible, even when the Kill below cuts a previous fade short.
		DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorTop = new Color(1f, 1f, 1f, 0f);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorBottom = new Color(1f, 1f, 1f, 0f);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().OutlineColor = new Color(163f/255f, 52f/255f, 0f, 0f);
		
		HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorTop", new Color(255f/255f, 255f/255f, 255f/255f, 1f)));
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorBottom", new Color(255f/255f, 255f/255f, 255f/255f, 1f)));
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("OutlineColor", new Color(163f/255f, 52f/255f, 0f, 1f)));
	}
	
	private void HideDisableKeyHint()
	{
		HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorTop", new Color(255f/255f, 255f/255f, 255f/255f, 0f)));
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorBottom", new Color(255f/255f, 255f/255f, 255f/255f, 0f)));
		// All three fades last 0.3 s and finish together; only the outline tween deactivates the
		// hint when it completes.
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("OutlineColor", new Color(163f/255f, 52f/255f, 0f, 0f)).OnComplete(HideCall));
	}

	private void HideCall()
	{
		DisableKeyHint.gameObject.SetActive(false);
	}
	
	private IEnumerator HideDisableKeyHintIE()
	{
		// Keeps the error visible for 0.8 s before its 0.3 s fade-out.
		yield return new WaitForSeconds(0.8f);
		HideDisableKeyHint();
	}
	
	
	private void CloseKeyConversionBoxOnClick()
	{
		ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
	
	private void SureBtOnClick()
	{
		ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		string tempKey = this.KeyConversion.Text;
		Debug.Log("NewRequestExchangeCode tempKey :" + tempKey);
		// Any character that fails the check answers locally with CallBack("0") and makes no
		// native call; for example, "Ab1" fails on 'A' (65). An empty code skips the loop and is
		// still sent.
		foreach (char word in tempKey)
		{
			if (!CheckInputWordIsOK(word))
			{
				CallBack("0");
				return;
			}
		}
		// Set before the call, so the native reply delivered to the proxy's GetResult2 is
		// forwarded to this CallBack.
		AndroidProxy.Instance.localCallBack2 = CallBack;
		AndroidObject.Instance.JO.Call("NewRequestExchangeCode" , new object[]{AndroidProxy.Instance.gameObject.name, "GetResult2", tempKey});
	}
	
	public void CallBack(string result)
	{
		Debug.Log("NewRequestExchangeCode result " + result);
		// A result other than "0" to "4" matches no case and changes nothing.
		switch(result)
		{
		case "0"://Fail
			ShowDisableKeyHint();
			Award.gameObject.SetActive(false);
			// Stopping before restarting resets the 0.8 s timer, so after repeated failures the
			// hint stays up for 0.8 s after the latest one.
			StopCoroutine("HideDisableKeyHintIE");
			StartCoroutine("HideDisableKeyHintIE");
			break;
		case "1"://giveCoins 5000
			HideDisableKeyHint();
			setAwardShow(1);
			Award.gameObject.SetActive(true);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin , 5000);
			PlayerData.Instance.SaveData();
			break;
		case "2"://giveCoins 8000
			HideDisableKeyHint();
			setAwardShow(2);
			Award.gameObject.SetActive(true);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 8000);
			PlayerData.Instance.SaveData();
			break;
		case "3"://giveMagnet 3, ProtectShield 2
			HideDisableKeyHint();
			setAwardShow(3);
			Award.gameObject.SetActive(true);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.Magnet , 3);
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield , 2);
			PlayerData.Instance.SaveData();
			break;
		case "4"://giveJewel 50
			HideDisableKeyHint();
			setAwardShow(4);
			Award.gameObject.SetActive(true);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel , 50);
			PlayerData.Instance.SaveData();
			break;
		}
	}

	/// <summary>
	/// Hides all four reward panels, then shows only the one matching an index of 1 to 4. Any other
	/// index leaves them all hidden.
	/// </summary>
	public void setAwardShow(int index){
		reward1.gameObject.SetActive(false);
		reward2.gameObject.SetActive(false);
		reward3.gameObject.SetActive(false);
		reward4.gameObject.SetActive(false);
		switch(index){
		case 1:
			reward1.gameObject.SetActive(true);
			break;
		case 2:
			reward2.gameObject.SetActive(true);
			break;
		case 3:
			reward3.gameObject.SetActive(true);
			break;
		case 4:
			reward4.gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	private void GetAwardOnClick()
	{
		ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
		Award.gameObject.SetActive(false);
		// Puts both event layers back to the dialog level and shows the backdrop again, after
		// CallBack raised the dialog camera to SecondDialog for the reward.
		EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
		DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
		BlackBGControl.Instance.ShowBlackBG(19, 0f, 0.5f, EventLayer.UI);
	}

	private bool CheckInputWordIsOK(char word)
	{
		// These are the ASCII ranges of 'a'–'z' and '0'–'9', so uppercase letters, spaces and
		// punctuation are rejected.
		if (word >= 97 && word <= 122) {
			return true;
		}
		if (word >= 48 && word <= 57) {
			return true;
		}
		return false;
	}
}
