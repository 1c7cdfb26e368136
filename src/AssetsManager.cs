/*
 * Runs a timed loading routine that reports rising progress and then signals completion.
 * LoadAssets and LoadMatch start the same coroutine, and only LoadAssets may trigger the table
 * load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

class AssetsManager : MonoBehaviour
{
    static AssetsManager instance;
    /// <summary>
    /// Returns the existing instance, or creates a new GameObject named after the type and adds
    /// this component to it.
    /// </summary>
    static public AssetsManager Instance {
        get {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(AssetsManager).Name);
                instance = go.AddComponent<AssetsManager>();
            }
            return instance;
        }
    }

    IEnumerator loadMain;

    public void LoadAssets(GameEvent<float> showProgress, GameEvent onFinish)
    {
        loadMain = LoadMain(false, showProgress, onFinish);

        StartCoroutine(loadMain);
    }

    IEnumerator loadMatch;
    public void LoadMatch(GameEvent<float> showProgress, GameEvent onFinish)
    {
        Debug.Log("-------------------------------------------------------------------");

        loadMatch = LoadMain(true, showProgress, onFinish);

        StartCoroutine(loadMatch);
    }


    bool loaded;
    /// <summary>
    /// Each 0.1-second step adds 0.1 while the tables are not yet available and 0.05 once they are,
    /// then reports the value. The loop stops after the value reaches 1. With the tables already
    /// loaded this takes about twenty steps, roughly two seconds, before onFinish runs.
    /// </summary>
    IEnumerator LoadMain(bool isMatch, GameEvent<float> showProgress, GameEvent onFinish)
    {
        loaded = false;

        float p = 0;
        while (!loaded)
        {
            if (p < 1)
            {
                if (TableManager.Instance == null)
                {
                    if (!isMatch)
                    {
                        TableManager.Load();
                    }
                    p += 0.1f;
                }
                else
                    p += 0.05f;
            }
            else
            {
                loaded = true;
            }
            showProgress(p);
            yield return new WaitForSeconds(0.1f);
        }
        onFinish();
    }
}
