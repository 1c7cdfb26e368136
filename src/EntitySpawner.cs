/*
 * Holds at most one item at its spot. Show spawns one only if the slot is empty and creation is
 * allowed, Clean returns the item to its pool, and Disconnect just forgets it.
 */
using UnityEngine;

public class EntitySpawner : MonoBehaviour
{
    [SerializeField]
    AEntity aEntity;

    internal void Show(int id)
    {
        if (aEntity == null && ItemManager.Instance.IsCanCreat)
        {
            aEntity = ItemManager.Instance.Creat(id, transform.position, Vector3.zero);
            aEntity.mySpawner = this;
        }
    }

    internal void Clean()
    {
        if (aEntity != null)
        {
            aEntity.DestroyEntity();
            aEntity = null;
        }
    }

    internal void Disconnect()
    {
        if (aEntity != null)
        {
            aEntity = null;
        }
    }
}
