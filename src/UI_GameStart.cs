/*
 * Drives the start screen. When enabled, it builds paused, reusable tweens that slide the top and
 * bottom panels into view, open the settings area and fade its canvas group. It then plays the
 * panel slide and fills in the level, experience, gem count and the ball's saved skin. The play
 * and skin buttons reverse the panel slide and, once it ends, either continue through GoNext or
 * swap this screen for UI_Skin. The settings button plays the sound, background and fade tweens
 * forward or backward, tracked by openSetting, while Update keeps the task arrow moving.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;

class UI_GameStart : AUIBase
{
    
    [SerializeField]
    private RectTransform up;
    [SerializeField]
    private RectTransform down;
    /// <summary>
    /// Tweens built in OnEnable are held here with auto-kill off so DOTween's target-based
    /// DOPlayForward and DOPlayBackwards calls can replay them in either direction.
    /// </summary>
    private Tweener tweenerUp;
    private Tweener tweenerDown;
    private Tweener tweenerSound;
    private Tweener tweenerRank;
    private Tweener tweenerAD;
    private Tweener tweenerReset;
    private Tweener tweenerBG;
    private Tweener tweenerAlpha;
   

    //按钮
    [SerializeField]
    private Button nextButton;
    [SerializeField]
    private Button settingButton;
    [SerializeField]
    private Button openSkin;
    [SerializeField]
    private Image Expimage;
    [SerializeField]
    private RectTransform openReport;
    [SerializeField]
    private RectTransform Sound;
    [SerializeField]
    private RectTransform AD;
    [SerializeField]
    private RectTransform recover;
    [SerializeField]
    private RectTransform BG;
    [SerializeField]
    private Text Expinfo;
    [SerializeField]
    private Text LVinfo;
    [SerializeField]
    private Text Goldinfo;
    [SerializeField]
    private CanvasGroup canvasGroup;
    //当前任务箭头
    [SerializeField]
    private Transform hand;
    //开始动画
    [SerializeField]
    private Text startText;

    /// <summary>
    /// While true, finishing the exit slide skips GoNext; Init resets it to false.
    /// </summary>
    private bool isUpdatingTask;
    private float taskChangeTime;

    private void OnEnable()
    {
        // The tweens built on the last enable go before new ones are built.
        up.DOKill();
        down.DOKill();
        Sound.DOKill();
        BG.DOKill();
        canvasGroup.DOKill();
        // Panels move to y -480 and 480 over 0.5 s; every tween is paused right after creation, so
        // nothing moves until a play call on its target.
        tweenerUp = up.DOAnchorPos3D(new Vector3(0, -480, 0), 0.5f);
        tweenerDown = down.DOAnchorPos3D(new Vector3(0, 480, 0), 0.5f);
        tweenerSound = Sound.DOAnchorPos3D(new Vector3(0, -140, 0), 0.2f);
     
        tweenerBG = BG.DOSizeDelta(new Vector2(135.5f, 260), 0.4f);
        


        tweenerAlpha = canvasGroup.DOFade(1, 0.2f);

        // Without auto-kill a finished tween would be destroyed and the later backward plays would
        // find nothing to reverse.
        tweenerSound.SetAutoKill(false);
      
        tweenerBG.SetAutoKill(false);
        tweenerUp.SetAutoKill(false);
        tweenerDown.SetAutoKill(false);

        tweenerAlpha.SetAutoKill(false);
        tweenerAlpha.Pause();
        
        tweenerSound.Pause();
       
        tweenerBG.Pause();
        tweenerUp.Pause();
        tweenerDown.Pause();

        // DOPlayForward on a target plays every tween with that target, here the panel slides
        // created above.
        up.DOPlayForward();
        down.DOPlayForward();

        InitEXP();
        InitGold();

        OnUpdateButtonImage();
        // Reset so the first settings click opens the panel rather than closing it.
        openSetting = false;
        //替换皮肤
        GameObject ball = GameObject.Find("TempScene/Ball");
        SkinChangeManager.Instance.ChangeSkin(ball, SkinChangeManager
            .Instance.GetSkin(GameSave.Instance.ChangeSkinId));

    }

    //设置等级
    public int SetLv()
    {
        // Shows the saved level and logs the experience needed for it and the next level, so
        // ExpConfigs must hold an entry at lv + 1.
        int lv = GameSave.Instance.PlayerLevel;
        
        LVinfo.text = lv + string.Empty;
        int lvExp = GameMain.Instance.ExpConfigs[lv].exp;
        Debug.Log( lv + string.Empty +lvExp+ string.Empty +GameMain.Instance.ExpConfigs[lv + 1].exp);
        return lv;
    }
    //添加按钮点击事件
    private void Start()
    {

        // Listeners are added in Start, which runs once, not in OnEnable, so reopening the screen
        // does not stack duplicate handlers.
        nextButton.onClick.AddListener(OnGoNextButtonClick);
        settingButton.onClick.AddListener(ShowSettingBtn);
        openSkin.onClick.AddListener(OpenSkin);

        Sound.GetComponent<Button>().onClick.AddListener(Music);

        InternationalizationFit();
    }
    //开始游戏，执行开始动画
    public void Init(GameEvent gonextstate)
    {
        onGoNext = gonextstate;
        // Cleared so the next exit slide continues into GoNext.
        isUpdatingTask = false;
        taskChangeTime = 0.0f;
    }

    //开始游戏按钮的点击事件
    void OnGoNextButtonClick()
    {
        // The callback runs once the up tween finishes its step, here the backward slide started
        // below; it removes itself so it fires only once, then pauses both slides.
        tweenerUp.OnStepComplete(() =>
        {
            if (isUpdatingTask == false)
            {
                GoNext();
            }

            tweenerUp.OnStepComplete(null);
            tweenerUp.Pause();
            tweenerDown.Pause();
            
        });
        up.DOPlayBackwards();
        down.DOPlayBackwards();
        
    }

    //装扮按钮点击事件
    void OpenSkin()
    {
        tweenerUp.OnStepComplete(() =>
        {
            // The skin screen is opened before this one is closed.
            UIManager.Instance.GetUI("UI_Skin", true);
            UIManager.Instance.CloseUI("UI_GameStart");
            tweenerUp.OnStepComplete(null);
            tweenerUp.Pause();
            tweenerDown.Pause();
           
        });
        up.DOPlayBackwards();
        down.DOPlayBackwards();
    }
    

    internal void Exit()
    {

    }


    bool openSetting;
    void OnSettingButtonClick()
    {
        ShowSettingBtn();
    }

    //点击音乐按钮
    void Music()
    {
        GameSave.Instance.GameMusic = !GameSave.Instance.GameMusic;
        OnUpdateButtonImage();
    }

    //更改按钮图像
    void OnUpdateButtonImage()
    {

        // One sprite is loaded from Resources when music is on and the other when off, so the icon
        // follows the saved setting.
        if (GameSave.Instance.GameMusic == true)
        {
            Sound.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/shengyin");

        }
        else
        {
            Sound.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/jingyin");

        }

    }


    //适配
    void InternationalizationFit()
    {
        
    }

    //打开报告按钮点击事件
    void OpenReportBtnClick()
    {
   
    }

    private void HandMove()
    {
        // On a 1080-wide screen x swings ±216 with a period of about 4.2 s, while y moves at twice
        // that rate, tracing a figure-eight.
        float dx = Screen.width * 0.20f * Mathf.Sin(Time.time * 1.5f);
        float dy = Screen.height * 0.03f * Mathf.Sin(Time.time * 3.0f);
        hand.localPosition = new Vector3(dx, dy);
    }

    // Update is called once per frame
    void Update()
    {

        HandMove();
    }

    //初始化金币
    public void InitGold()
    {
        Goldinfo.text = GameSave.Instance.DiamondCount.ToString();
    }

    //初始化EXP
    public void InitEXP()
    {
        int level = SetLv();
        // With Exp 30 and 100 required the label reads "30 /100" and the bar fills to 0.3; the
        // requirement is also stored in GameDefine.currentLvExp.
        Expinfo.text = GameSave.Exp.ToString() + " /" + GameMain.Instance.ExpConfigs[level].exp.ToString();
        GameDefine.currentLvExp = GameMain.Instance.ExpConfigs[level].exp;
        SetExpItem(GameSave.Exp, GameMain.Instance.ExpConfigs[level].exp);
    }
    //设置EXP进度条的值
    public void SetExpItem(int exp, int lvExp)
    {
        // Multiplying by 1.0f forces float division; integer 30 / 100 would give 0.
        Expimage.fillAmount = (1.0f * exp) / (1.0f * lvExp);
    }

    //音乐控制
    void SoundConlse()
    {
        GameSave.Instance.GameMusic = !GameSave.Instance.GameMusic;
    }

    void ShowSettingBtn()
    {
        // Each click flips openSetting, playing the sound button, background and fade forward to
        // open or backward to close.
        if (openSetting == false)
        {
            
            canvasGroup.DOPlayForward();
            Sound.DOPlayForward();
            BG.DOPlayForward();
            openSetting = true;
        }
        else
        {
            canvasGroup.DOPlayBackwards();
            Sound.DOPlayBackwards();
            BG.DOPlayBackwards();
            openSetting = false;
        }
        

    }

}
