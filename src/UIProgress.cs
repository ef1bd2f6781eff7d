/*
 * Shrinks a clipped bar from full to empty over the given number of seconds, freezing while the
 * game is paused, then hides itself.
 */
using UnityEngine;
using System.Collections;

public class UIProgress : MonoBehaviour {

    public tk2dClippedSprite front;
    protected float maxValue;
    protected float countValue;

    public void StartCountDown(float maxValueTemp)
    {
        gameObject.SetActive(true);
        // Stopping by name first means a repeated call restarts the countdown rather than running
        // a second one.
        StopCoroutine("CountDown");
        maxValue = maxValueTemp;
        countValue = maxValueTemp;
        StartCoroutine("CountDown");
    }

    IEnumerator CountDown()
    {
        while (countValue > 0)
        {
            while (GameData.Instance.IsPause)
            {
                yield return 0;
            }
            countValue -= Time.deltaTime;
            // With maxValue 5, after 2.5 unpaused seconds the bar is clipped to half width.
            front.ClipRect = new Rect(0f, 0f, countValue / maxValue, 1.0f);
            yield return 0;
        }
        CountDownEnd();
    }

    protected virtual void CountDownEnd()
    {
        StopCoroutine("CountDown");
        gameObject.SetActive(false);
    }
}
