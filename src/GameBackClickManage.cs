/*
 * Each frame, if the back key is enabled, Escape was pressed and a box is open, Back is called on
 * the last box in OpenBoxes, one box per press.
 */
using UnityEngine;

/// <summary>
/// 安卓返回键：关掉最后打开的弹框。
/// </summary>
public class GameBackClickManage : MonoSingletonBase<GameBackClickManage>
{
    public bool AndroidBackKeyEnable = true;

    void Update()
    {
        if (AndroidBackKeyEnable && Input.GetKeyDown(KeyCode.Escape) && UIController.Instance.OpenBoxes.Count > 0)
        {
            UIController.Instance.OpenBoxes[UIController.Instance.OpenBoxes.Count - 1].Back();
        }
    }
}
