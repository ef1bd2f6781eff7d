/// <summary>
/// 安卓端按名字回调的场景对象，把结果交给 localCallBack2。
/// </summary>
public class AndroidProxy : MonoSingletonBase<AndroidProxy>
{
    public System.Action<string> localCallBack2;

    void GetResult2(string result)
    {
        // localCallBack2 must be assigned before a result arrives, because it is called as is.
        localCallBack2(result);
    }
}
