/*
 * Plays the assigned collect particle effect when asked; CollectEffect must be set.
 */
using UnityEngine;

/// <summary>
/// 跑酷中的主角。
/// </summary>
public class PlayerInfo : MonoSingletonBase<PlayerInfo>
{
    public ParticleSystem CollectEffect;

    public void PlayCollectEffect()
    {
        CollectEffect.Play();
    }
}
