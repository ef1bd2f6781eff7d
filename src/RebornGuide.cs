/// <summary>
/// 复活引导。
/// </summary>
public class RebornGuide : MonoSingletonBase<RebornGuide>
{
    public void Show()
    {
        // Only activates this object; its scripts get OnEnable, and Awake the first time.
        gameObject.SetActive(true);
    }
}
