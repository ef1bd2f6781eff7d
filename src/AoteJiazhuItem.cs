/*
 * Shows one member's icon and turns its attached text object on or off.
 */
using Welrovo.GameData;
using UnityEngine;

/// <summary>
/// 单个傲特家族成员。
/// </summary>
public class AoteJiazhuItem : MonoBehaviour
{
    public tk2dSprite Icon;
    public GameObject text;

    public void Init(int id)
    {
        // The icon key is id * 100 + 1, so id 3 looks up 301.
        Icon.SetSprite(ModelData.Instance.GetPlayerIcon(id * 100 + 1));
    }

    public void SetTextActive(bool isActive)
    {
        text.SetActive(isActive);
    }
}
