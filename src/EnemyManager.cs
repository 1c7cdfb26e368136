/*
 * Spawns and clears rival balls from pools keyed by ball table id. Each pool is built lazily from
 * the table model with an AIController added. Each spawn gives the ball a random region and a
 * generated identity, then raises OnCreatACar.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour 
{
    internal GameEvent OnDestroyACar;
    internal GameEvent OnCreatACar;

    static EnemyManager _instance;

    internal static EnemyManager Instance
    {
        get
        {
            return _instance;
        }
    }

    Dictionary<int, EntityManager> managers;

    internal Dictionary<int, EntityManager> Managers
    {
        get
        {
            // Built on first access, so the tables must already be loaded. Each model is cloned
            // under this object, deactivated and used as the pool template.
            if (managers == null)
            {
                managers = new Dictionary<int, EntityManager>();
                foreach (int id in TableManager.Instance.GetTableIDs(Tables.ball))
                {
                    GameObject obj = (TableManager.Instance.GetTableItem(Tables.ball, id) as HoleTable).Model;
                    obj = Instantiate(obj, transform);
                    Ball ball = obj.GetComponent<Ball>();
                    AIController ai = obj.AddComponent<AIController>();
                    obj.SetActive(false);
                    managers.Add(id, new EntityManager(ball));
                }
            }
            return managers;
        }
    }

    internal List<Ball> InUseHoles(int id)
    {
        // ConvertAll returns a new list, so callers iterate a snapshot rather than the pool's live
        // list.
        return Managers[id].inUse.ConvertAll<Ball>((aEntity) => { return aEntity as Ball; });
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    internal Ball Creat(int id, Vector3 position, Vector3 angles)
    {
        Ball ball = Managers[id].Creat(transform, position, angles) as Ball;


        // Random.Range with int bounds excludes the maximum, so the region is one of AreaCountry
        // values 0 to 3.
        AreaCountry CountID = (AreaCountry)UnityEngine.Random.Range(0, 4);
        ball.AreaInfo = GenerateChineseWords.Instance().GenerateChineseWord(CountID);

        if (OnCreatACar != null)
        {
            OnCreatACar();
        }
        return ball;
    }

    internal Ball Creat(int id, Vector3 position, Vector3 angles, Vector3 velocity)
    {
        Ball ball = Creat(id, position, angles);
        ball.Movement.Rigidbody.velocity = velocity;
        return ball;
    }

    void Destory(Ball entity)
    {
        if (OnDestroyACar != null)
        {
            OnDestroyACar();
        }
        entity.Crash();
    }

    /// <summary>
    /// Walks every pool's snapshot, so each live ball raises one OnDestroyACar event before it
    /// crashes.
    /// </summary>
    internal void DestoryAll()
    {
        foreach (int id in Managers.Keys)
        {
            foreach (Ball entity in InUseHoles(id))
            {
                Destory(entity);
            }
        }
    }

    /// <summary>
    /// Counts only balls whose GameObject is active in the hierarchy.
    /// </summary>
    internal int GetActiveCount(int id)
    {
        int count = 0;
        foreach (Ball entity in InUseHoles(id))
        {
            if (entity.gameObject.activeInHierarchy)
            {
                count++;
            }
        }
        return count;
    }
}
