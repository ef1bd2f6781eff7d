/// <summary>
/// 按钮点击统计。
/// </summary>
public static class ButtonOnClickEventCollectTool
{
    public static void CollectButtonOnClickEvent(string buttonName = "")
    {
        // buttonName defaults to an empty string and is passed to the Java ButtonOnClickEvent.
        AndroidObject.Instance.JO.Call("ButtonOnClickEvent", buttonName);
    }
}
