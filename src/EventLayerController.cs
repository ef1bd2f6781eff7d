/// <summary>
/// The global layers are UI, Dialog, SecondDialog and ThirdDialog; the controller only stores the
/// current one, and SetEventLayer overwrites it.
/// </summary>
public enum EventLayer { UI, Dialog, SecondDialog, ThirdDialog }

/// <summary>
/// 当前接收点击的界面层。
/// </summary>
public class EventLayerController : MonoSingletonBase<EventLayerController>
{
    public EventLayer CurEventLayer;

    public void SetEventLayer(EventLayer layer)
    {
        CurEventLayer = layer;
    }
}
