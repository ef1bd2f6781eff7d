/*
 * Holds the selected stage, which DuplicateItem.OnClick sets; it is NonSerialized, so Scene's Wire
 * leaves it null.
 */
using UnityEngine;

/// <summary>
/// 副本框：选中的关卡、双倍金币购买按钮和成就角标。
/// </summary>
public class DuplicateBoxManage : MonoSingletonBase<DuplicateBoxManage>
{
    [System.NonSerialized]
    public DuplicateItem CurDuplicateItem;
    public GameObject DoubleCoinObj;
    public CornerMark NewAchievementCornerScr;
}
