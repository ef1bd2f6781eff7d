/*
 * Makes the attached TextMesh blink while enabled. Only the alpha of a fixed colour is tweened: 0
 * to 1 over 0.8 s, then back to 0 over 0.5 s. Each tween's completion starts the other.
 */
using UnityEngine;
using Holoville.HOTween;

public class CursorFlash : MonoBehaviour
{
	private TextMesh Cursor;
	
	private void OnEnable ()
	{
		Cursor = this.gameObject.GetComponent<TextMesh>();
		Cursor.color = new Color(212f/255f, 184f/255f, 28f/255f, 0f);
		FlashToShow();
	}

	private void OnDisable ()
	{
		// Stops the blink loop; OnEnable starts it again.
		HOTween.Kill(Cursor);
	}

	
	private void FlashToShow ()
	{
		HOTween.To(Cursor, 0.8f, new TweenParms().Prop("color", 
		                                               new Color(212f/255f, 184f/255f, 28f/255f, 1f)).OnComplete(FlashToHide));
	}
	
	private void FlashToHide ()
	{
		HOTween.To(Cursor, 0.5f, new TweenParms().Prop("color",
		                                               new Color(212f/255f, 184f/255f, 28f/255f, 0f)).OnComplete(FlashToShow));
	}
}
