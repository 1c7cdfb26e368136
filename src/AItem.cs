/*
 * Pickup base: while the item is active, a Ball entering its trigger gets the subclass's
 * ItemEffect, and the item then returns to its pool.
 */
using UnityEngine;

abstract class AItem : AEntity
{
    protected GameEvent OnCreatCallBack;
    internal int id;
    bool actived = true;

    internal override void Init()
    {
        actived = true;
    }

    internal abstract void ItemEffect(Ball player);


    protected void OnTriggerEnter(Collider other)
    {
        Ball player = other.GetComponent<Ball>();
        if (actived && player != null)
        {
            ItemEffect(player);
            DestroyEntity();
        }
    }
}
