/*
 * The badge count is the number of achievement states equal to 1; CornerMark hides the badge when
 * that count is 0.
 */
using System.Linq;

/// <summary>
/// 成就框。
/// </summary>
public class NewAchievementBox : MonoSingletonBase<NewAchievementBox>
{
    /// <summary>
    /// 角标显示可领取的成就数。
    /// </summary>
    public void RefreshInfo()
    {
        DuplicateBoxManage.Instance.NewAchievementCornerScr.Times = PlayerData.Instance.GetNewAchievementState().Count(state => state == 1);
    }
}
