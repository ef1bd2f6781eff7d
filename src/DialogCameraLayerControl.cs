/// <summary>
/// 弹框相机当前接收点击的层。
/// </summary>
public class DialogCameraLayerControl : MonoSingletonBase<DialogCameraLayerControl>
{
    /// <summary>
    /// This is separate from the global EventLayer; the only values here are Dialog and
    /// SecondDialog.
    /// </summary>
    public enum DialogEventLayer { Dialog, SecondDialog }

    public DialogEventLayer CurDialogEventLayer;

    public void SetEventLayer(DialogEventLayer layer)
    {
        // Only the value is stored; nothing else reacts to it here.
        CurDialogEventLayer = layer;
    }
}
