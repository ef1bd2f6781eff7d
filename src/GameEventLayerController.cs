/// <summary>
/// 游戏界面当前接收点击的层，引导时只有引导层可点。
/// </summary>
public class GameEventLayerController : MonoSingletonBase<GameEventLayerController>
{
    /// <summary>
    /// Inside this class, EventLayer means this nested type, not the global one.
    /// </summary>
    public enum EventLayer { Game, GuideLayer }

    public EventLayer CurEventLayer;

    public void SetEventLayer(EventLayer layer)
    {
        // Only the value is stored.
        CurEventLayer = layer;
    }
}
