// Stand-in for the PoolManager plug-in (PathologicalGames): a pool of instances the scene preloads
// by despawning them into it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : Component
    {
        List<Transform> idle = new List<Transform>();

        /// <summary>
        /// Hands out an idle instance of the prefab, activated.
        /// </summary>
        public Transform Spawn(Transform prefab)
        {
            Transform instance = idle.Find(t => t.name == prefab.name);
            idle.Remove(instance);
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            idle.Add(instance);
        }
    }
}
