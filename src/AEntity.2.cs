/*
 * Base for pooled entities: each keeps its owning EntityManager and an optional spawner.
 * DestroyEntity deactivates the entity, detaches it from both spawner and parent, then hands it
 * back to that manager.
 */
using UnityEngine;

public abstract class AEntity : MonoBehaviour
{
    EntityManager entityManager;

    internal EntitySpawner mySpawner;
    internal abstract void Init();

    internal void DestroyEntity()
    {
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
