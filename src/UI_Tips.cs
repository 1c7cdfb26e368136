/*
 * Queued pop-up messages. ShowText only appends to the queue, and Update opens the oldest message
 * whenever the panel is idle. Opening shows and removes that text and scales Root up. The button
 * scales Root down; when that finishes, the panel is idle again and hides itself if the queue is
 * empty.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 	UI层用于弹出提示
/// </summary>
internal class UI_Tips : AUIBase
{
	#region -- 参数 --

    GameEvent openUI;
    Text content;
    Button btn;
    RectTransform rect;
    private List<string> texts = new List<string>();
    /// <summary>
    /// False from opening a message until its close tween finishes, so only one message shows at a
    /// time.
    /// </summary>
    bool canOpen;
    #endregion

    #region -- 函数 --

    public void SetEvent(GameEvent open_ui)
    {
        openUI = open_ui;
    }

    private void OpenUI()
    {
        // A new tween is created on each open and close, and killed once it finishes.
        Tweener tweener = transform.Find("Root").DOScale(new Vector3(1, 1, 1), 0.5f)
            .SetAutoKill(true).Pause();
        tweener.SetEase(Ease.OutBack);
        tweener.OnStepComplete(OnOpenComplete);
        content.text = texts[0];
        // Removing from index 0 keeps the queue first in, first out.
        texts.RemoveAt(0);
        // Plays forward every tween targeting Root, including the paused one just built.
        transform.Find("Root").DOPlayForward();
        canOpen = false;
    }

    void Awake()
    {
        rect = transform.Find("Root") as RectTransform;
        content = transform.Find("Root/Frame/Content").GetComponent<Text>();
        btn = transform.Find("Root/Frame/Btn").GetComponent<Button>();
        btn.onClick.AddListener(Close_UI);
        canOpen = true;
    }

    void OnOpenComplete()
    {

    }

    /// <summary>
    /// 弹窗提示
    /// </summary>
    /// <param name="text"></param>
    public void ShowText(string text)
    {
        Debug.Log(text);
        texts.Add(text);
    }

    public void ShowText(string text,int taskId)
    {
        texts.Add(text);
    }


    void Update()
    {
        if (texts.Count>0&&canOpen)
        {
            OpenUI();
        }
    }

    /// <summary>
    /// 	关闭
    /// </summary>
    public void Close_UI()
    {
        Tweener tweener = transform.Find("Root").DOScale(new Vector3(0, 0, 0), 0.3f)
            .SetAutoKill(true).Pause();
        tweener.OnStepComplete(OnBackComplete);
        // The close tween is built paused and started here, the same way OpenUI starts its tween.
        transform.Find("Root").DOPlayForward();
    }

    void OnBackComplete()
    {
        if (canOpen==false)
        {
            canOpen = true;
        }
        if (texts.Count==0)
        {
            // Update stops while the object is inactive, so texts queued after this wait until the
            // panel is activated again.
            gameObject.SetActive(false);
        }
    }

    #endregion

}
