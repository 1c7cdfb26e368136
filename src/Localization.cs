/*
 * On enable, activates the configured GameObject whose language equals Application.systemLanguage
 * and hides the other configured ones. Children not named in any config are shown only when no
 * language matched.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    [SerializeField]
    Config[] configs;
    GameObject inUse;
    List<GameObject> unUse = new List<GameObject>();
    private void OnEnable()
    {
        inUse = null;
        unUse.Clear();
        foreach (Config c in configs)
        {
            if (Application.systemLanguage == c.language)
            {
                inUse = c.activeGameObject;//本地语言对应的GameObject
                c.activeGameObject.SetActive(true);
            }
            else
            {
                if (!unUse.Contains(c.activeGameObject))
                {
                    unUse.Add(c.activeGameObject);
                }
                // When a matching config earlier in the array used the same object, this check
                // keeps it from being hidden again.
                if (inUse != c.activeGameObject)
                {
                    c.activeGameObject.SetActive(false);//其他语言对应的GameObject
                }
            }
        }

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject != inUse)
            {
                if (!unUse.Contains(transform.GetChild(i).gameObject))
                {
                    // Unlisted children act as a fallback: they are visible only if inUse stayed
                    // null.
                    transform.GetChild(i).gameObject.SetActive(inUse == null);
                }
            }
        }
    }

    [System.Serializable]
    public class Config
    {
        public SystemLanguage language;
        public GameObject activeGameObject;
    }
}
