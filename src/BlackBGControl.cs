/*
 * A single backdrop is shared by every dialog. ShowBlackBG records the depth and layer, activates
 * the backdrop, and tweens it to black at the given alpha. HideBlackBG tweens it to alpha 0, then
 * deactivates it and calls the callback. Each call first kills any tween still running on BG. So a
 * show that comes during a hide cancels that hide's completion, and the backdrop stays shown.
 * CurBgLayer and CurLayer keep their last values after a hide.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 弹框后面变暗的黑色背景。
/// </summary>
public class BlackBGControl : MonoSingletonBase<BlackBGControl>
{
    public tk2dSprite BG;
    public int CurBgLayer;
    public EventLayer CurLayer;

    /// <summary>
    /// 在 layer 层、深度 bgLayer 处显示背景，time 秒内透明度变到 alpha。
    /// </summary>
    public void ShowBlackBG(int bgLayer, float time = 0.3f, float alpha = 0.5f, EventLayer layer = EventLayer.Dialog)
    {
        CurBgLayer = bgLayer;
        CurLayer = layer;
        gameObject.SetActive(true);
        HOTween.Kill(BG);
        HOTween.To(BG, time, new TweenParms().Prop("color", new Color(0f, 0f, 0f, alpha)));
    }

    /// <summary>
    /// time 秒内淡出，然后隐藏并回调 callBack。
    /// </summary>
    public void HideBlackBG(float time = 0.3f, System.Action callBack = null)
    {
        HOTween.Kill(BG);
        HOTween.To(BG, time, new TweenParms().Prop("color", new Color(0f, 0f, 0f, 0f)).OnComplete(() =>
        {
            gameObject.SetActive(false);
            if (callBack != null)
            {
                callBack();
            }
        }));
    }
}
