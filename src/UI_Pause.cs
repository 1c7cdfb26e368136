/*
 * Pause panel. Awake finds the title and buttons by child name and wires their clicks, and Start
 * sets the texts for the current language. Init stores the lobby and restart callbacks, sets
 * TimeScale.Pasue, and makes ResetPause the close hook that clears it. Restart and return close
 * the panel only when their callback is set; continue just closes it, and the rate button opens
 * the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Events;

internal class UI_Pause : AUIBase
{
    #region -- 参数 --
    
    private GameEvent GoLobby;//返回大厅
    private GameEvent GoRestart;//重新
    Text title;
    Button restarBtn;
    Button returnBtn;
    Button continueBtn;
    Button rateBtn;
    Text rateText;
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

    public void Init(GameEvent goLobby,GameEvent goRestart)
    {
        this.GoLobby = goLobby;
        this.GoRestart = goRestart;
        // onClose is assigned rather than added to, so repeated Init calls leave a single close
        // hook.
        this.onClose = ResetPause;
        TimeScale.Pasue = true;
    }

    // 多语言
    void InitByLanguage()
    {//语言初始化
        if (SDKTool.Instance.IsTranslate())
        {//判断是否切换国际化
            title.text = "Pause";
            rateText.text = "Rate";
        }
        else
        {
            title.text = "游戏暂停";
            rateText.text = "评价我们";
        }
    }

    void RestartClick()
    {
        Debug.Log("重新开始");
        // Before Init the buttons do nothing, since both callbacks are still null.
        if (GoRestart!=null)
        {
            GoRestart();
            Close();
        }
    }

    void GoMianClick()
    {
        Debug.Log("返回主界面");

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
        TimeScale.Pasue = false;
    }
    #endregion


}
