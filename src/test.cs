/*
 * Key presses play a sound (A) or background music (D) through the AudioManger singleton; a
 * coroutine shows and plays Par after 1.2 seconds, and Effect moves the object to pos while
 * shrinking it to nothing over one second.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class test : MonoBehaviour
{
	public Transform pos;
	public ParticleSystem Par;
	bool isMove;
	Vector3 dir;
	Vector3 oripos;

	void Start ()
	{
		oripos = transform.position;

	}
	

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.A)){
			AudioManger.Instance.PlaySound(AudioManger.SoundName.BattleHeigh);
		}
		if(Input.GetKeyDown(KeyCode.D)){
			AudioManger.Instance.PlayMusic(AudioManger.MusicName.GameBackground);
		}

	}
	IEnumerator Playparticle(){
		yield return new WaitForSeconds(1.2f);
		Par.gameObject.SetActive(true);
		Par.Play();
	}
	void Effect(){
		// Both tweens start together with the same one-second length and easing, so the move and
		// the shrink finish at the same moment.
		Holoville.HOTween.HOTween.To(transform,1,new Holoville.HOTween.TweenParms().Prop("position",pos.position).Ease(Holoville.HOTween.EaseType.EaseInQuint));
		Holoville.HOTween.HOTween.To (transform,1,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.zero).Ease(Holoville.HOTween.EaseType.EaseInQuint));
	}
}
