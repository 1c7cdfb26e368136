/*
 * Keeps one GameObject per UI name in loadedUI. Each entry is either a child of this object or a
 * prefab instantiated from Resources under "UI/" and parented here. Awake registers the first
 * manager as Instance, then loads and closes each child not yet cached by name, so panels placed
 * in the scene start hidden and cached. GetUI activates a panel and draws it behind its siblings;
 * the two-argument overload also restyles text effects and, with onTop, brings it to the front
 * instead. CloseUI goes through AUIBase.Close, so a panel's onClose callback runs before it is
 * hidden. The touch helpers report presses, holds and releases that are not over UI.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class UIManager : MonoBehaviour
{
    private static UIManager instance;
    public static UIManager Instance { get { return instance; } }

    Dictionary<string, GameObject> loadedUI = new Dictionary<string, GameObject>();
    internal Canvas Canvas { get => GetComponent<Canvas>(); }

    private void Awake()
    {
        // Only the first UIManager to wake becomes Instance; a later one still loads its own
        // children but cannot be reached through Instance.
        if (instance == null)
        {
            instance = this;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            string name = transform.GetChild(i).gameObject.name;
            if (!loadedUI.ContainsKey(name))
            {
                LoadUI(name);
                CloseUI(name);
            }
        }
    }

    #region UI加载/显示/关闭
    AUIBase LoadUI(string name)
    {
        if (!loadedUI.ContainsKey(name))
        {
            GameObject ui;
            // A child with this name takes precedence over the Resources prefab. An instantiated
            // copy is renamed to drop Unity's "(Clone)" suffix, so later Find calls by name match
            // it.
            if (transform.Find(name) == null)
            {
                ui = Resources.Load<GameObject>("UI/" + name);
                if (ui != null)
                {
                    ui = Instantiate(ui, transform);
                    ui.name = name;
                }
            }
            else
            {
                ui = transform.Find(name).gameObject;
            }
            if (ui != null)
            {
                loadedUI.Add(name, ui);
            }
            else
                return null;
        }
        // This returns null when the cached object has no AUIBase component, although the object
        // stays in loadedUI.
        return loadedUI[name].GetComponent<AUIBase>();
    }

    internal AUIBase GetUI(string name)
    {
        AUIBase ui = LoadUI(name);
        if (!loadedUI[name].activeInHierarchy)
        {
            loadedUI[name].SetActive(true);
        }
        loadedUI[name].transform.SetAsFirstSibling();
        return ui;
    }

    internal bool IsOpend(string name)
    {
        try
        {
            // A name that was never loaded makes the dictionary throw KeyNotFoundException, which
            // the catch turns into false.
            return loadedUI[name].activeInHierarchy;
        }
        catch
        {
            return false;
        }
    }

    internal AUIBase GetUI(string name, bool onTop)
    {
        AUIBase ui = GetUI(name);
        TextFit(ui);
        if (onTop)
        {
            loadedUI[name].transform.SetAsLastSibling();
        }
        return ui;
    }

    internal void CloseUI(string name)
    {
        if (loadedUI.ContainsKey(name))
        {
            loadedUI[name].GetComponent<AUIBase>().Close();
        }
    }
    #endregion
    #region 触摸检测

    internal bool TouchUI()
    {
        // The parameterless call checks the mouse pointer; each active touch is then tested by its
        // fingerId, and any single hit counts as over UI.
        bool isOverUI = EventSystem.current.IsPointerOverGameObject();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
            {
                isOverUI = true;
                break;
            }
        }
        return isOverUI;
    }

    internal bool IsTouchDownOutUI()
    {
        // A left-button press, or the first touch entering Began, counts as a press. It is outside
        // UI only when TouchUI finds no pointer over UI.
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            if (!TouchUI())
            { return true; }
        }
        return false;
    }
    internal bool IsTouchOutUI()
    {
        if (Input.GetMouseButton(0) || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)))
        {
            if (!TouchUI())
            { return true; }
        }
        return false;
    }
    internal bool IsTouchUpOutUI()
    {
        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && ((Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetTouch(0).phase == TouchPhase.Canceled))))
        {
            if (!TouchUI())
            { return true; }
        }
        return false;
    }
    #endregion
    private void TextFit(AUIBase ui)
    {
        Shadow[] shadows = ui.GetComponentsInChildren<Shadow>(true);
        Outline[] outlines = ui.GetComponentsInChildren<Outline>(true);
        // deviceName is matched by substring. A name containing iPhone gives shadows (0,-5) and
        // outlines (5,0); a name with neither word leaves the effect distances unchanged.
        if (SystemInfo.deviceName.Contains("iPhone"))
        {
            foreach (Shadow shadow in shadows)
            {
                shadow.effectDistance = new Vector2(0, -5);
            }
            foreach (Outline outline in outlines)
            {
                outline.effectDistance = new Vector2(5, 0);
            }
        }
        else if (SystemInfo.deviceName.Contains("iPad"))
        {
            foreach (Shadow shadow in shadows)
            {
                shadow.effectDistance = new Vector2(0, -2);
            }
            foreach (Outline outline in outlines)
            {
                outline.effectDistance = new Vector2(2, 0);
            }
        }
    }
}
