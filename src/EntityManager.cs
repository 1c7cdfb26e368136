/*
 * Pools entities made from one template. Creat reuses an entity that came back, else instantiates
 * the template; it then places the entity under the parent at the given world position and angles,
 * names it with a unique integer, hands it this manager, activates it and runs Init. Destory takes
 * an entity back for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

class EntityManager : IEntityManager<AEntity>
{
    /// <summary>
    /// Shared by all managers, so no two entities handed out carry the same name.
    /// </summary>
    static int nameIndex = 0;
    AEntity template;
    internal List<AEntity> inUse = new List<AEntity>();
    List<AEntity> unUse = new List<AEntity>();

    public EntityManager(AEntity template)
    {
        this.template = template;
    }

    public AEntity Creat()
    {
        return Creat(null);
    }

    public AEntity Creat(Transform parent)
    {
        return Creat(parent, Vector3.zero, Vector3.zero);
    }

    public AEntity Creat(Transform parent, Vector3 position, Vector3 angles)
    {
        AEntity entity;
        if (unUse.Count > 0)
        {
            entity = unUse[0];
            unUse.RemoveAt(0);
        }
        else
        {
            entity = Object.Instantiate(template);
        }
        entity.transform.SetParent(parent, false);
        entity.transform.position = position;
        entity.transform.eulerAngles = angles;
        entity.name = (nameIndex++).ToString();
        entity.SetManager(this);
        inUse.Add(entity);
        entity.gameObject.SetActive(true);
        entity.Init();
        return entity;
    }

    public void Destory(AEntity entity)
    {
        if (inUse.Remove(entity))
        {
            entity.gameObject.SetActive(false);
            unUse.Add(entity);
        }
    }
}
