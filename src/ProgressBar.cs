/*
 * Clips the bar sprite's width to the given fraction; 0.5 shows its left half.
 */
using UnityEngine;

/// <summary>
/// 进度条：按比例裁剪进度图。
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public tk2dClippedSprite Bar;

    public void SetProgress(float progress)
    {
        Bar.ClipRect = new Rect(0f, 0f, progress, 1f);
    }
}
