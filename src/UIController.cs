/*
 * Tracks the open boxes, most recent last, without calling the boxes' own Show or Hide.
 */
using System.Collections.Generic;

public enum UIBoxType { FirstGiftBox, KeyConversionBox }

/// <summary>
/// 记录打开着的弹框，最后打开的在最后。
/// </summary>
public class UIController : MonoSingletonBase<UIController>
{
    // 按 UIBoxType 的顺序放各个弹框
    public UIBoxBase[] Boxes;
    public List<UIBoxBase> OpenBoxes = new List<UIBoxBase>();

    public void Show(UIBoxType type)
    {
        // Removing first keeps one entry per box; Show(A), Show(B), Show(A) gives [B, A].
        OpenBoxes.Remove(Boxes[(int)type]);
        OpenBoxes.Add(Boxes[(int)type]);
    }

    public void Hide(UIBoxType type)
    {
        OpenBoxes.Remove(Boxes[(int)type]);
    }
}
