/*
 * Base for UI panels with three one-shot callbacks: GoNext, GoBack and Close each invoke theirs if
 * set and then clear it, and Close also deactivates the panel's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

class AUIBase : MonoBehaviour {
    public GameEvent onClose;
    public GameEvent onGoNext;
    public GameEvent onGoBack;

    /// <summary>
    /// 前往下一个界面
    /// </summary>
    protected void GoNext() {
        if(onGoNext != null) {
            onGoNext();
            onGoNext = null;
        }
    }

    /// <summary>
    /// 返回上一个界面
    /// </summary>
    protected void GoBack() {
        if(onGoBack != null) {
            onGoBack();
            onGoBack = null;
        }
    }

    internal void Close() {
        if(onClose != null) {
            onClose();
            onClose = null;
        }
        gameObject.SetActive(false);
    }
}
