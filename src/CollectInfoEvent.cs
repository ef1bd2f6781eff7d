/// <summary>
/// 购买事件统计；带数量的事件把数量接在事件名后面。
/// </summary>
public static class CollectInfoEvent
{
    /// <summary>
    /// Member names become the event names; those ending in an underscore are meant to be followed
    /// by a count.
    /// </summary>
    public enum EventType { Purchase_DoubleCoin_forever, Purchase_Gold_, Purchase_Jewel_, Purchase_Strength_Gift }

    public static void SendEvent(EventType type, string[] info)
    {
        // The info entries are joined with ":", so { "a", "b" } is sent as "a:b".
        AndroidObject.Instance.JO.Call("SendEvent", type.ToString(), string.Join(":", info));
    }

    public static void SendEventWithCount(EventType type, string count, string[] info)
    {
        // The count is appended straight after the name: Purchase_Gold_ with "5000" is sent as
        // "Purchase_Gold_5000".
        AndroidObject.Instance.JO.Call("SendEvent", type + count, string.Join(":", info));
    }
}
