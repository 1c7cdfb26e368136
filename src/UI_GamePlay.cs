/*
 * In-match HUD. Awake registers the instance, hooks the pause button and builds ten kill configs.
 * Init stores the lobby and restart callbacks, hides the score popups and the timer, and resets
 * the countdown to GameDefine.PlayerTime. AddScore reuses or clones a popup, places it over a
 * world point, then floats and fades it out. TimeCountText is called with each frame's delta to
 * count down and draw the clock, and pausing opens UI_Pause with the two stored callbacks.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

internal class UI_GamePlay : AUIBase
{
    public static UI_GamePlay instance;
    List<Transform> flowScores = new List<Transform>();
    private float screFlowTime = 1.5f;

    GameEvent GoLobby;
    GameEvent GoRestart;
    [SerializeField] GameObject time;
    [SerializeField] Text scores;
    [SerializeField]
    Transform addScore;
    [SerializeField] 
    GameObject tips;
    [SerializeField] Text killer;
    float timeTips;

    [Serializable]
    public class ConfigKill
    {
        public int exp;
        public string Tip;
    }

    [SerializeField]
    ConfigKill[] configs;
    float runningTime;
    float killTime = 3f;

    Button pauseBtn;

    private float callInterval;
    public float timeCount;

    private void Awake()
    {
        instance = this;
        pauseBtn = transform.Find("PauseBtn").GetComponent<Button>();
        pauseBtn.onClick.AddListener(OnUIPause);
        // The serialized popup template is the first pooled entry, so it is reused before any
        // clone is made.
        flowScores.Add(addScore);
        // Any configs set in the Inspector are discarded here and rebuilt from the first ten
        // Kill_CONFIG entries, copying Exp and TipCN.
        configs = new ConfigKill[10];
        for (int i = 0; i < 10; i++)
        {
            configs[i] = new ConfigKill();
            configs[i].exp = GameDefine.Kill_CONFIG[i].Exp;
            configs[i].Tip = GameDefine.Kill_CONFIG[i].TipCN;
        }
    }

  
    private void ClickAddTime()
    {
        Time.timeScale = 0;

    }
    private void AdClick(bool cuss)
    {
    }
    
    public void Init(GameEvent goLobby, GameEvent goRestart)
    {
        GameDefine.showPoint = true;
        RankManger.Instance.Creat();
        foreach (Transform item in flowScores)
        {
            item.gameObject.SetActive(false);
        }
        GoLobby = goLobby;
        GoRestart = goRestart;
        runningTime = 0;

        time.SetActive(false);
        timeCount = GameDefine.PlayerTime;
        killer.text = "0";
    }
    public void UIRoundingExit()
    {
        GetComponent<Joystick>().Exit();
    }
 

    private void Update()
    {
        // Alpha follows sqrt(timeTips/3): at 3 it is opaque and at 0.75 it is half (0.5). Once
        // timeTips reaches zero, every graphic under tips is forced fully transparent.
        if (timeTips > 0)
        {
            timeTips -= Time.deltaTime;
            foreach (var item in tips.GetComponentsInChildren<Graphic>(true))
            {
                item.color = Color.Lerp(new Color(item.color.r, item.color.g, item.color.b, 0), new Color(item.color.r, item.color.g, item.color.b, 1), Mathf.Pow(timeTips / 3, 0.5f));
                if (timeTips <= 0)
                {
                    item.color = new Color(item.color.r, item.color.g, item.color.b, 0);
                }
            }
        }
    }
    public void ShowScore(int score)
    {
        scores.text = score.ToString();
    }

    public void AddScore(float score, Vector3 worldPoint)
    {
        Transform popup = null;
        foreach (var item in flowScores)
        {
            if(item.gameObject.activeInHierarchy == false)
            {
                popup = item;
                break;
            }
        }
        // When every pooled popup is visible, the template is cloned and the clone is kept in the
        // pool for later calls.
        if(popup == null)
        {
             popup = Instantiate(addScore, transform);
            flowScores.Add(popup);
        }
        popup.gameObject.SetActive(true);
        popup.SetAsLastSibling();

        var camera = GameObject.Find("UICamera").GetComponent<Camera>();
        Vector2 anchoredPosition;
        // The world point is projected with the main camera, then converted into this panel's
        // local space using the UICamera that renders the canvas.
        Vector2 screenPoint = Camera.main.WorldToScreenPoint(worldPoint);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, screenPoint, camera, out anchoredPosition);

        RectTransform popupRect = popup as RectTransform;
        popupRect.anchoredPosition = new Vector2(anchoredPosition.x, anchoredPosition.y);


        var flowText = popup.GetComponentInChildren<Text>();
      flowText.color = Color.white;
        flowText.text = "+" + score.ToString("0.000") + "米";
        // The popup drifts up and to the right by a random 80 to 99 units on each axis, because
        // int Random.Range excludes its maximum.
        Vector2 endPosition = anchoredPosition + (Vector2.up + Vector2.right) * UnityEngine.Random.Range(80, 100);

        var moveTween = ShortcutExtensions46.DOAnchorPos(popupRect, endPosition, 1f);
        moveTween.SetAutoKill(true);
        moveTween.Pause();
        var fadeTween = ShortcutExtensions46.DOFade(flowText, 0, 1.2f);
        fadeTween.SetAutoKill(true);
        fadeTween.Pause();
        // Hiding the popup when the 1.2 s fade ends returns it to the pool; the 1 s move has
        // finished by then.
        fadeTween.OnStepComplete(() => {
            popup.gameObject.SetActive(false);
        });
        // Both tweens are created paused, then started by their targets, and killed once they
        // finish, so each call's pair goes with it.
        flowText.DOPlay();
        popup.DOPlay();
    }
    private void OnCompeleteAddScore()
    {
    }

    private void OnUIPause()
    {
        UI_Pause ui_Pause = UIManager.Instance.GetUI("UI_Pause", true) as UI_Pause;
        ui_Pause.Init(GoLobby,GoRestart);
    }

    /// <summary>
    /// Subtracts deltaTime and formats the rest as mm:ss. For example, 125.7 gives minute 2 and
    /// second 5, shown as "02:05".
    /// </summary>
    public float TimeCountText(float deltaTime)
    {
        if (!time.activeInHierarchy)
        {
            time.SetActive(true);
        }
            timeCount -= deltaTime;
        int minnute = (int)timeCount / 60;
        int second = (int)(timeCount - (minnute * 60));
        int preSecond = (int)((timeCount - (minnute * 60) - second) / 0.01f);
        time.GetComponentInChildren<Text>().text = string.Format("{0:D2}:{1:D2}", minnute, second);

        // The colour swings between red and white with sin(timeCount·π), one cycle every 2
        // seconds. Color.Lerp clamps t, so the negative half of each cycle stays red.
        time.GetComponentInChildren<Text>().color = Color.Lerp(Color.red, Color.white, Mathf.Sin(timeCount * Mathf.PI));
        return timeCount;
    }
  
    public void Killtip(int killcount)
    {
        killer.text = killcount.ToString();
    }
}
