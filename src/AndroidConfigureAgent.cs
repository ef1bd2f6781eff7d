/// <summary>
/// 安卓端的运营配置和统计。
/// </summary>
public class AndroidConfigureAgent
{
    /// <summary>
    /// Scene.Load replaces this object, so the switch starts off on each load.
    /// </summary>
    public static AndroidConfigureAgent Instance = new AndroidConfigureAgent();

    // 活动开关：活动期间购买钻石多送 20%
    public bool OpenActivity;

    public void TDOnReward(int num, string reason)
    {
        // The count and reason go unchanged to the Java object's TDOnReward.
        AndroidObject.Instance.JO.Call("TDOnReward", num, reason);
    }
}
