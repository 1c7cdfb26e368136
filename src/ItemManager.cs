/*
 * Spawns pickup items from one pool per serialized prefab, keyed by array index. Spawning is gated
 * by IsCanCreat, and turning it off clears every live item first. Create and destroy calls raise
 * their diamond events.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    internal GameEvent OnDestroyADiamonds;
    internal GameEvent OnCreatADiamonds;
    static ItemManager _instance;

    internal static ItemManager Instance
    {
        get
        {
            return _instance;
        }
    }

    Dictionary<int, EntityManager> managers;
    [SerializeField]
    AItem[] items;
    bool isCanCreat;

    public int ItemTypeCount { get { return items.Length; } }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        managers = new Dictionary<int, EntityManager>();
        for (int i = 0; i < items.Length; i++)
        {
            managers.Add(i, new EntityManager(items[i]));
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Returns null while creation is off. The stored id lets Destory find the pool the item came
    /// from.
    /// </summary>
    internal AItem Creat(int id, Vector3 position, Vector3 angles)
    {
        if (!IsCanCreat)
        {
            return null;
        }
        AItem item = managers[id].Creat(transform, position, angles) as AItem;
        item.id = id;
        if (OnCreatADiamonds != null)
        {
            OnCreatADiamonds();
        }
        return item;
    }

    internal AItem Creat(int id, Vector3 position, Vector3 angles, Vector3 velocity)
    {
        AItem item = Creat(id, position, angles);
        if (item != null)
        {
            item.GetComponent<Rigidbody>().velocity = velocity;
        }
        return item;
    }

    internal void Destory(AItem entity)
    {
        if (OnDestroyADiamonds != null)
        {
            OnDestroyADiamonds();
        }
        managers[entity.id].Destory(entity);
    }

    /// <summary>
    /// Iterates a snapshot of each pool's live list, so the loop is unaffected if returning an
    /// entity changes that list.
    /// </summary>
    internal void DestroyAll()
    {
        foreach (int id in managers.Keys)
        {
            foreach (AEntity entity in new List<AEntity>(managers[id].inUse))
            {
                entity.DestroyEntity();
            }
        }
    }

    internal int GetActiveCount(int id)
    {
        return 0;
    }

    internal bool IsCanCreat
    {
        get
        {
            return isCanCreat;
        }
        // Only a real change acts: switching from true to false destroys all live items before the
        // flag is cleared, while setting the same value does nothing.
        set
        {
            if (isCanCreat != value)
            {
                if (!value)
                {
                    DestroyAll();
                }
                isCanCreat = value;
            }
        }
    }
}
