/*
 * Awake stores the component as the static Instance for its own type T, so the last one to wake is
 * the one kept.
 */
using UnityEngine;

/// <summary>
/// 场景单例：醒来时把自己设为 Instance。
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    public static T Instance;

    void Awake()
    {
        Instance = (T)this;
    }
}
