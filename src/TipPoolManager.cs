/*
 * Spawns charge tips from the pool and keeps each in ChongNengList until RemoveChongNengInList
 * drops it; Recycle returns a tip to the pool. Leaving the list and despawning are separate calls.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 提示对象池。
/// </summary>
public class TipPoolManager : MonoSingletonBase<TipPoolManager>
{
    public SpawnPool TipObjPool;
    public Transform TipsChongNengPrefab;
    public List<Transform> ChongNengList = new List<Transform>();

    /// <summary>
    /// 充能提示：从池里取一个飞向能量条。
    /// </summary>
    public void ShowTipsChongNeng(Material material)
    {
        Transform tip = TipObjPool.Spawn(TipsChongNengPrefab);
        ChongNengList.Add(tip);
        // The prefab must carry a TipsChongNeng component, or this line throws.
        tip.GetComponent<TipsChongNeng>().PlayParticle(material);
    }

    public void RemoveChongNengInList(Transform tip)
    {
        ChongNengList.Remove(tip);
    }

    public void Recycle(Transform tip)
    {
        TipObjPool.Despawn(tip);
    }
}
