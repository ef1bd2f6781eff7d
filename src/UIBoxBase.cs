/*
 * Makes every box call its own Init once, from Unity's Awake; subclasses supply Init, Show, Hide
 * and Back.
 */
using UnityEngine;

/// <summary>
/// 弹框基类，醒来时 Init 一次。
/// </summary>
public abstract class UIBoxBase : MonoBehaviour
{
    public abstract void Init();
    public abstract void Show();
    public abstract void Hide();
    public abstract void Back();

    void Awake()
    {
        Init();
    }
}
