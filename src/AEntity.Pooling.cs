/*
 * Base for pooled entities: each keeps its owning EntityManager and an optional spawner.
 * DestroyEntity deactivates the entity, detaches it from both spawner and parent, then hands it
 * back to that manager; an entity without a manager is destroyed instead.
 */
using UnityEngine;

public abstract partial class AEntity : MonoBehaviour
{
    EntityManager entityManager;

    internal EntitySpawner mySpawner;
    internal abstract void Init();

    /// <summary>
    /// 销毁自身
    /// </summary>
    internal void DestroyEntity()
    {
        if (GetManager() == null)
        {
            // The OnAutoDestroy event fires after Destroy is requested; the object is actually removed
            // at the end of the frame, so handlers can still read it.
            Destroy(gameObject);
            if (null != OnAutoDestroy)
            {
                OnAutoDestroy(this);
            }
            return;
        }
        gameObject.SetActive(false);
        if (mySpawner != null)
        {
            mySpawner.Disconnect();
            mySpawner = null;
        }
        transform.parent = null;
        GetManager().Destory(this);
    }

    internal void SetManager(EntityManager manager)
    {
        entityManager = manager;
    }
    internal EntityManager GetManager()
    {
        return entityManager;
    }
}
