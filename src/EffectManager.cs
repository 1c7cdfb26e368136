/*
 * Spawns visual effects from per-prefab pools: the first request for a prefab creates its
 * EntityManager, and every instance is parented under this object at the given world position and
 * angles.
 */
using System.Collections.Generic;
using UnityEngine;

class EffectManager : MonoBehaviour
{
    static EffectManager _instance;

    public static EffectManager Instance
    {
        get
        {
            return _instance;
        }
    }
    Dictionary<VFXEntity, EntityManager> managers;
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        managers = new Dictionary<VFXEntity, EntityManager>();
    }

    public VFXEntity Creat(VFXEntity vfx, Vector3 worldPosition, Vector3 angle)
    {
        if (!managers.ContainsKey(vfx))
        {
            managers.Add(vfx, new EntityManager(vfx));
        }
        return managers[vfx].Creat(transform, worldPosition, angle) as VFXEntity;
    }
}
