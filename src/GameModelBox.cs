/// <summary>
/// 傲特（模型）框。
/// </summary>
public class GameModelBox : MonoSingletonBase<GameModelBox>
{
    public void Show()
    {
        // Show and Hide only switch the box's object on and off.
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
