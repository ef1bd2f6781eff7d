/*
 * Setting Times writes the number and shows the mark only when it is above 0; zero and negative
 * values hide it.
 */
using UnityEngine;

/// <summary>
/// 按钮角上的数字角标，为 0 时隐藏。
/// </summary>
public class CornerMark : MonoBehaviour
{
    public EasyFontTextMesh TimesText;
    int times;

    public int Times
    {
        get { return times; }
        set
        {
            times = value;
            TimesText.text = times.ToString();
            gameObject.SetActive(times > 0);
        }
    }
}
