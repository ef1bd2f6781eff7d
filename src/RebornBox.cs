using UnityEngine;

/// <summary>
/// 复活框。
/// </summary>
public class RebornBox : MonoSingletonBase<RebornBox>
{
    public Transform HintText;
}
