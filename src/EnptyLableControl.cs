/*
 * Types a prompt into the attached TextMesh one character at a time, at 0.3 s per step, then adds
 * three full stops. It holds the result and starts over for as long as the component is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class EnptyLableControl  : MonoBehaviour
{
	private TextMesh EnptyLable;
	float DelayTime;
	
	 private void OnEnable ()
	{
		DelayTime = 0.3f;
		if (EnptyLable == null)
		{
			EnptyLable = this.gameObject.GetComponent<TextMesh>();
		}

		FlashEnptyLableText();
	}
	
	private void OnDisable()
	{
		StopCoroutine("Flash");
	}
	
	private void FlashEnptyLableText ()
	{
		StartCoroutine("Flash");
	}
	

	private IEnumerator Flash ()
	{
		EnptyLable.text = string.Empty;
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑换";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑换码";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑换码。";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑换码。。";
		yield return new WaitForSeconds (DelayTime);
		EnptyLable.text = "请输入兑换码。。。";
		// The final text stays for 0.9 s, so one cycle is nine 0.3 s waits plus 0.9 s, 3.6 s in
		// all. The coroutine then restarts itself by name, which is what lets
		// StopCoroutine("Flash") in OnDisable end the loop.
		yield return new WaitForSeconds (DelayTime * 3.0f);
		FlashEnptyLableText();
	}

}
