/*
 * Queues elimination messages and shows them one at a time by fading a CanvasGroup. AddTip tracks,
 * for each killer, the time of the last kill and a streak count, builds the message text, and adds
 * it to the queue. Update shows the next message only when the tween is idle. The tween fades in
 * over one second, and its completion callback plays it backwards to fade out.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipManager : MonoBehaviour
{


    private static TipManager _instance;
    public static TipManager Instance
    {
        get
        {
            return _instance;
        }
    }
    [SerializeField]
    private CanvasGroup tipsOringnal;
    private Tweener tweener;
    private List<string> messageList = new List<string>();
    Dictionary<Ball, float> playersTimes = new Dictionary<Ball, float>();
    Dictionary<Ball, int> continuousCount = new Dictionary<Ball, int>(); //破碎数量

    TipManager Awake()
    {
        if (_instance == null)
            _instance = this;
        return _instance;
    }
    private void DoFinish()
    {
        tipsOringnal.DOPlayBackwards();
    }
    private void OnEnable()
    {
        // KillAll stops every DOTween tween in the game, not only this one; the queues and
        // counters are also reset on each enable.
        DOTween.KillAll();
        messageList.Clear();
        playersTimes.Clear();
        continuousCount.Clear();
        // Built paused with auto-kill off so the same tween can be replayed forward and backward
        // for every message.
        tweener = tipsOringnal.DOFade(1f, 1f).Pause().SetAutoKill(false).SetEase(Ease.InOutCirc).OnComplete(DoFinish);
    }

    public void AddTip(Ball killer, Ball victim)
    {
        string message = string.Empty;
        Ball knownKiller = null;
        // Iterates over a copy of the keys. When it reaches the killer, a previous kill at most 10
        // seconds ago adds one to the streak; an older one resets the streak to 1. Either way the
        // scan stops there.
        foreach (var player in new List<Ball>(playersTimes.Keys))
        {
            if (player == killer)
            {
                knownKiller = player;
            }
            if (knownKiller != null)
            {//碎了两次
                if (Time.time - playersTimes[player] <= 10)
                {
                    continuousCount[knownKiller]++;
                    break;
                }
            }
            if (knownKiller != null)
            {
                if (Time.time - playersTimes[player] > 10)
                {
                    continuousCount[knownKiller] = 1;
                }
                break;
            }

        }

        // A first-time killer starts at count 1; the -1 time is replaced on the next line.
        if (knownKiller == null)
        {//第一次碎
            continuousCount.Add(killer, 1);
            playersTimes.Add(killer, -1);
        }
        playersTimes[killer] = Time.time;
        int numTip = continuousCount[killer];
        // Capping at 9 keeps numTip - 1 inside 0..8. Example: a fourth quick kill uses
        // Kill_CONFIG[3].
        if (numTip > 9)
        {
            numTip = 9;
        }
        // A streak of two or more adds a header line; with no streak, a header appears only when
        // GameDeadNum is 1.
        if (numTip > 1)
        {//连续击杀两次及以上(-1打印在记录表上)
            if (SDKTool.Instance.IsTranslate())
                message = killer.Name + GameDefine.Kill_CONFIG[numTip - 1].TipEN;
            else
                message = killer.Name + GameDefine.Kill_CONFIG[numTip - 1].TipCN;
        }
        else if (GameMain.Instance.GameDeadNum == 1)
        {//第一次破碎
            if (SDKTool.Instance.IsTranslate())
                message = killer.Name + GameDefine.Kill_CONFIG[0].TipEN;
            else
                message = killer.Name + GameDefine.Kill_CONFIG[0].TipCN;
        }
        // Any header is separated from the kill line by a newline.
        if (message != string.Empty)
        {
            message += "\n";
        }
        message += killer.Name + "碾碎了" + victim.Name;

        AdMessageList(message);
    }
    private void AdMessageList(string message)
    {
        Debug.Log(message);
        messageList.Add(message);
        Debug.Log(messageList.Count);
    }
    void Start()
    {
    }

    void Update()
    {
        // Playing backwards also counts as playing, so the next message waits until the fade-out
        // has finished.
        if (messageList.Count == 0 || tweener.IsPlaying())
        {
            return;
        }
        Tween();
    }

    void Tween()
    {
        // Takes the oldest message first.
        tipsOringnal.GetComponentInChildren<Text>().text = messageList[0];
        messageList.RemoveAt(0);
        tipsOringnal.DOPlayForward();
    }
}
