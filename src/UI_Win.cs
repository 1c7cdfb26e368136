/*
 * Level-clear panel built like the pause panel. Awake finds and wires the same named children, and
 * Start localizes the title and rate label. Init pauses time, registers ResetPause and the given
 * event as close hooks, and fills in the bonus tip and the current and next level labels.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Win : AUIBase {

    #region -- 参数 --
    
    private GameEvent GoLobby;//返回大厅
    private GameEvent GoRestart;//重新
    Text title;
    Button restarBtn;
    Button returnBtn;
    Button continueBtn;
    Button rateBtn;
    Text rateText;

    [SerializeField]
    private Text Tip;
    [SerializeField]
    private Text First;
    [SerializeField]
    private Text Last;
    int i=0;
    #endregion

    void Awake()
    {
        title = transform.Find("Title").GetComponent<Text>();
        restarBtn= transform.Find("RestartBtn").GetComponent<Button>();
        returnBtn = transform.Find("ReturnBtn").GetComponent<Button>();
        continueBtn = transform.Find("ContinueBtn").GetComponent<Button>();
        rateBtn = transform.Find("RateBtn").GetComponent<Button>();
        rateText = transform.Find("RateBtn/Text").GetComponent<Text>();
        restarBtn.onClick.AddListener(RestartClick);
        returnBtn.onClick.AddListener(GoMianClick);
        continueBtn.onClick.AddListener(ContinueClick);
        rateBtn.onClick.AddListener(StarRate);
    }
    void Start()
    {
        InitByLanguage();
    }

    void Update()
    {
      
    }

    void OnEnable()
    {

    }

    #region -- 函数 --

    public void Init(GameEvent gameEvent)
    {
        this.onClose =  ResetPause;
        // A combined delegate calls its targets in the order added, so when onClose is invoked,
        // ResetPause clears the pause before the given event runs.
        this.onClose += gameEvent;
        TimeScale.Pasue = true;
        Tip.text = "时间+90s";
        // With level 3, the labels read Lv3 and Lv4.
        First.text ="Lv"+ GameMain.Instance.level;
        Last.text = "Lv" + (GameMain.Instance.level + 1);
    }

    // 多语言
    void InitByLanguage()
    {//语言初始化
        if (SDKTool.Instance.IsTranslate())
        {//判断是否切换国际化
            title.text = "Win";
            rateText.text = "Rate";
        }
        else
        {
            title.text = "恭喜过关";
            rateText.text = "评价我们";
        }
    }

    void RestartClick()
    {
        Debug.Log("重新开始");
        // The panel closes only when GoRestart is set.
        if (GoRestart!=null)
        {
            GoRestart();
            Close();
        }
    }

    void GoMianClick()
    {
        Debug.Log("返回主界面");

        // The panel closes only when GoLobby is set.
        if (GoLobby!=null)
        {
            GoLobby();
            Close();
        }
    }

    void ContinueClick()
    {
        Close();
    }

    void StarRate()
    {//点击评价
        GameCenterManager.Instance.ShowLeaderboardUI();
    }

    void ResetPause()
    {
        Debug.Log("dddd");
        // Clears the pause flag that Init set.
        TimeScale.Pasue = false;
    }
    #endregion

}
