/*
 * Pools plain GameObjects cloned from one template, activating each when handed out and
 * deactivating it when returned.
 */
using UnityEngine;
using UnityEngine.UI;

class GameObjectManager : AObjectManager<GameObject>
{
    static int indexManager = 0;
    internal int id;
    protected GameObject template;
    int index;

    public GameObjectManager(GameObject template)
    {
        // The static counter is shared by all managers, so ids run 0, 1, 2 in creation order.
        id = indexManager++;
        this.template = template;
    }

    internal GameObject Creat(Transform parent)
    {
        GameObject obj = Creat();
        obj.transform.parent = parent;
        return obj;
    }
    protected override GameObject CreatNew()
    {
        return GameObject.Instantiate(template);
    }
    protected override void OnCreatObject(GameObject obj)
    {
        obj.SetActive(true);
    }
    protected override void OnDestoryObject(GameObject obj)
    {
        obj.SetActive(false);
    }
}
