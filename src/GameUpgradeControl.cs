/// <summary>
/// 傲特升级。
/// </summary>
public class GameUpgradeControl : MonoSingletonBase<GameUpgradeControl>
{
    // 傲特框里当前的傲特
    public int CurModelIndex;

    public void UpgradeModel()
    {
        // The model at CurModelIndex is raised by one and then saved; an index outside the array
        // throws before the save.
        PlayerData.Instance.GetModelState()[CurModelIndex]++;
        PlayerData.Instance.SaveData();
    }
}
