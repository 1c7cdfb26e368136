/*
 * End-of-match panel. Init stores the continuation callback, wires the restart and video buttons,
 * turns GameSave.TempRank into a gold reward, credits it to the save and labels, picks win or
 * game-over text, and reports five counters to Manager_Achieve. Restarting re-enables the Camera
 * under TempScene, then runs the stored callback; UIGameEndExit removes the restart listeners and
 * drops that callback. A successful video only relabels the experience text with the doubled
 * amount. The first instance to wake is exposed as current.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

internal class UI_GameEnd : AUIBase
{
    [SerializeField]
    private Button ReStart;
    [SerializeField]
    private Text currentScore;

    [SerializeField]
    private Text bestScore;
    [SerializeField]
    private Button Rate;
    [SerializeField]
    private Button Share;
    [SerializeField]
    private Button video;
    GameEvent goNext;

    [SerializeField]
    private Text GoldText;
    [SerializeField]
    private Text ExpText;
    [SerializeField]
    private Text WinText;
    [SerializeField]
    private Text OverText;
    [SerializeField]
    private Image Rangimage;

    [SerializeField]
    private Text RankText;
    [SerializeField]
    private Text BounsText;

    [SerializeField]
    private GameObject Root;
    [SerializeField]
    private GameObject Item;
    

    private int goldNum;

    internal static UI_GameEnd current;
    private Text title;
    private Text timeTitle;
    private Text resultTime;
    private Text faild;

    

    // Use this for initialization
    private void Awake()
    {
        if(current == null)
        {
            current = this;
        }
        timeTitle = transform.Find("Time/Text").GetComponent<Text>();
        resultTime = transform.Find("Time/Time").GetComponent<Text>();
    }

    void Start () {
        InitByLanguage();
    }
    
    public void Init(GameEvent gameEvent)
    {
        GameDefine.showPoint = false;
        goNext = gameEvent;
        ReStart.onClick.AddListener(ReStartButtonClick);
        video.onClick.AddListener(SeeVideo);

        // Ranks 1 to 3 get fixed rewards of 50, 25 and 10, and rank 1 also increments FirstCount.
        switch (GameSave.TempRank)
        {
            case 1:
                goldNum = 50;
                GameSave.Instance.FirstCount += 1;
                break;
            case 2:
                goldNum = 25;
                break;
            case 3:
                goldNum = 10;
                break;
            default:
                // Below third place the reward counts down from the last rank. With EnermyCount 9,
                // Last is 10, so rank 4 gets 10+1-4 = 7 and rank 10 gets 1.
                int Last = GameMain.Instance.EnermyCount + 1;
                goldNum = Last + 1 - GameSave.TempRank;
                break;
        }
        // Ranks below 4 load the sprite named after the rank itself, and ranks 4 and above share
        // "Rank/4".
        if (GameSave.TempRank < 4)
        {
            Rangimage.sprite = Resources.Load<Sprite>("Rank/" + GameSave.TempRank);
        }
        else
        {
            Rangimage.sprite = Resources.Load<Sprite>("Rank/4");
        }
        // BounsText shows the diamond count before this match's reward is added a few lines below.
        BounsText.text = GameSave.Instance.DiamondCount.ToString();
        GoldText.text = "+" + goldNum.ToString();
        ExpText.text = "+" + goldNum.ToString() + "经验";
        GoldMgr.Instance.CreatGold(goldNum);

        // The same goldNum is credited to both DiamondCount and Exp.
        GameSave.Instance.DiamondCount += goldNum;
        GameSave.Exp += goldNum;
        RankText.text = GameSave.TempRank.ToString();
        // Any result other than Win shows the game-over text.
        if (GameMain.Instance.Result != GameMain.GameResult.Win)
        {
            OverText.gameObject.SetActive(true);
            WinText.gameObject.SetActive(false);
        }
        else
        {
            OverText.gameObject.SetActive(false);
            WinText.gameObject.SetActive(true);
        }
        // Each goal pairs a saved counter with its event type; the login counter is reported under
        // TimeCount.
        Event_Goal killGoal = new Event_Goal(GameSave.Instance.KillCount, IEventType.KillCount);
        Event_Goal firstGoal = new Event_Goal(GameSave.Instance.FirstCount, IEventType.FirstCount);
        Event_Goal playGoal = new Event_Goal(GameSave.Instance.PlayeGameCOunt, IEventType.PlayeGameCOunt);
        Event_Goal levelGoal = new Event_Goal(GameSave.Instance.PlayerLevel, IEventType.PlayerLevel);
        Event_Goal loginGoal = new Event_Goal(GameSave.Instance.LoginCount, IEventType.TimeCount);
        Manager_Achieve.Instance().UpdateManagerTask(killGoal);
        Manager_Achieve.Instance().UpdateManagerTask(firstGoal);
        Manager_Achieve.Instance().UpdateManagerTask(playGoal);
        Manager_Achieve.Instance().UpdateManagerTask(levelGoal);
        Manager_Achieve.Instance().UpdateManagerTask(loginGoal);
    }
    /// <summary>
    /// Opens UI_Tips in front of the other panels and claims the achievement's reward through
    /// Manager_Achieve before showing its description.
    /// </summary>
    internal void SignCompleteAchievement(Achievement achievement)
    {
        string description = achievement.Description;
        UI_Tips ui_Tips = (UI_Tips)UIManager.Instance.GetUI("UI_Tips", true);
        Manager_Achieve.Instance().ReceiveReward(achievement.TaskId);
        ui_Tips.ShowText(description, achievement.TaskId);
    }
    public void UIGameEndExit()
    {
        ReStart.onClick.RemoveAllListeners();
        goNext = null;
        NameManager.Instance.DeletAll();
    }

    private void ReStartButtonClick()
    {
        // TempScene is looked up by name on every click, and its Camera child is re-enabled before
        // the callback runs.
        GameObject.Find("TempScene").transform.Find("Camera").gameObject.SetActive(true);
        if(goNext!=null)
        {
            goNext();
        }
    }
    
    void ShowCurrentScore(int score)
    {
        currentScore.text = score.ToString();
    }
    private void RePortCallBack(bool result)
    {

    }
    private void SeeVideo()
    {
        SDKTool.ShowVideo(VideoCallBack, VideoCancelBack);
    }
    private void VideoCallBack(bool result)
    {
        Debug.Log("UI_GameEnd VideoCallBack" + result);
        if (result)
        {
            // Only the label changes to twice goldNum; Init has already credited the save with the
            // single amount.
            ExpText.text = "+" + goldNum * 2+ "经验";
        }
    }
    private void VideoCancelBack()
    {
        Debug.Log("UI_GameEnd VideoCancelBack");
    }


    private void InitByLanguage()
    {
        if (SDKTool.Instance.IsTranslate())
        {
        }
        else
        {
        }
    }
}
