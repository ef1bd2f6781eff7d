/*
 * OnClick stores this item as the selected stage, so the last item clicked wins.
 */
using UnityEngine;

/// <summary>
/// 副本框里的一个关卡。
/// </summary>
public class DuplicateItem : MonoBehaviour
{
    public void OnClick()
    {
        DuplicateBoxManage.Instance.CurDuplicateItem = this;
    }
}
