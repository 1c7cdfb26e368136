/*
 * Settings panel whose voice and music switches are each a pair of buttons. Init shows the first
 * button of a pair while the saved flag is on and the second while it is off, and it runs each
 * time the panel is enabled. The rate button passes a localized thank-you to SDKTool.Rate and
 * opens the comments page for the app id when that call returns false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Events;

internal class UI_Setting : AUIBase
{
    #region -- 参数 --

    [SerializeField]
    Button exit;
    [SerializeField]
    Button rate;

    [SerializeField]
    Button[] voice = new Button[2];
    [SerializeField]
    Button[] music = new Button[2];
    [SerializeField]
    Button[] shock = new Button[2];
    #endregion

    /// <summary>
    /// On the first enable this runs before Start, so the right buttons show before the listeners
    /// are attached.
    /// </summary>
    void OnEnable()
    {
        Init();
    }

    void Start()
    {
        // The click changes the saved value, then swaps the visible button to match it.
        voice[0].onClick.AddListener(() => { GameSave.Instance.GameVoice = false; Init(); });
        voice[1].onClick.AddListener(() => { GameSave.Instance.GameVoice = true; Init(); });
        music[0].onClick.AddListener(() => { GameSave.Instance.GameMusic = false; Init(); });
        music[1].onClick.AddListener(() => { GameSave.Instance.GameMusic = true; Init(); });
        exit.onClick.AddListener(OnExit);
        rate.onClick.AddListener(OnRate);
        InternationalizationFit();
    }

    #region -- 函数 --

    void Init() {
       
        // With GameVoice true, voice[0] is visible. Clicking it stores false, which hides voice[0]
        // and shows voice[1].
        voice[0].gameObject.SetActive(GameSave.Instance.GameVoice);
        voice[1].gameObject.SetActive(!GameSave.Instance.GameVoice);

        music[0].gameObject.SetActive(GameSave.Instance.GameMusic);
        music[1].gameObject.SetActive(!GameSave.Instance.GameMusic);

    }

    void OnExit()
    {
        UIManager.Instance.CloseUI("UI_Setting");
    }

    void OnRate()
    {
        string content=string.Empty;
        if (SDKTool.Instance.IsTranslate())
        {//判断是否切换国际化
            content = "Thank you for your support!";
        }
        else
        {
            content = "感谢您的支持！";
        }

        // SDKTool.Rate returning false sends the player to the comments page instead.
        if (!SDKTool.Rate(content, Rate))
        {
            GALRALOR_Share.Instance.OpenComments(SDKTool.Instance.AppId);
        }
    }

    void Rate(bool result)
    {
       
    }

    // 多语言
    void InternationalizationFit()
    {//语言初始化
        // The title is found by child name on each call, so the panel must have a child named
        // Title.
        if (SDKTool.Instance.IsTranslate())
        {//判断是否切换国际化
            transform.Find("Title").GetComponent<Text>().text = "Settings";
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().text = "设置";
        }
      
    }
    #endregion

}
