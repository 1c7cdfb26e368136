/*
 * Pool of objects of one kind: Creat hands out a returned object if there is one, else a new one
 * from CreatNew, and DestoryObject takes one back. Subclasses say how objects are made, handed out
 * and put away.
 */
using System.Collections.Generic;

abstract class AObjectManager<T> : IObjectManager<T>
{
    List<T> unUse = new List<T>();

    /// <summary>
    /// Forgets the objects waiting for reuse, so the next ones are made anew.
    /// </summary>
    public void Init()
    {
        unUse.Clear();
    }

    public T Creat()
    {
        T obj;
        if (unUse.Count > 0)
        {
            obj = unUse[0];
            unUse.RemoveAt(0);
        }
        else
        {
            obj = CreatNew();
        }
        OnCreatObject(obj);
        return obj;
    }

    public void DestoryObject(T obj)
    {
        OnDestoryObject(obj);
        unUse.Add(obj);
    }

    protected abstract T CreatNew();
    protected abstract void OnCreatObject(T obj);
    protected abstract void OnDestoryObject(T obj);
}
