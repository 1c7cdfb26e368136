/*
 * Creates one shared T lazily on the first read of Instance, using T's parameterless constructor.
 */
using UnityEngine;

public class Singleton<T> where T : new()
{
    protected Singleton()
    {

    }

    private static T instance = default(T);

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }

            return instance;
        }
    }
}
