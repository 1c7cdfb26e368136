/*
 * Connects the game to Java methods on Unity's current Android activity for payment, login,
 * quitting, ads, toasts and analytics events, and receives results through public methods that
 * take one string argument, such as PayCallBack and OnVideoAdCallBack. Static string settings
 * decide whether ads are shown and when the rating dialog appears; GetParam overwrites them with
 * non-empty online values after ZYTools raises kOnGetParamBack. Awake must run first, because it
 * sets the static instance that the PlayerPrefs-backed static properties dereference, and it also
 * initializes ZYTools and subscribes the handlers. Each pending callback sits in a single field,
 * so a non-null new callback replaces the earlier one, and the ad and rating callbacks are cleared
 * after they fire once. Total play minutes and a countdown timer are saved to PlayerPrefs on pause
 * and quit and restored on resume.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The attribute makes sure a ZYTools sits on the same GameObject, so Awake's GetComponent fallback
/// finds one when the field is unassigned.
/// </summary>
[RequireComponent(typeof(ZYTools))]
public class AndroidSDK : MonoBehaviour
{
    public static string RateTitleCN = "玩的开心吗？";//评价界面——中文标题
    public static string RateTextCN = "给我们一个评价吧，祝你好运！\n";//评价界面——中文正文
    public static string RateYesButCN = "现在就去";//评价界面——中文评价按钮
    public static string RateNoButCN = "以后再说";//评价界面——中文不评价按钮
    public static string RateSuccButCN = "感谢您的评价";//评价界面——中文评价后提示
    public static string RateTitleEN = "RATE US！";//评价界面——英文标题
    public static string RateTextEN = "Please give us a review.And good luck！\n";//评价界面——英文正文
    public static string RateYesButEN = "GO";//评价界面——英文评价按钮
    public static string RateNoButEN = "No";//评价界面——英文不评价按钮
    public static string RateSuccButEN = "Thank you for your comment.";//评价界面——英文评价后提示
    /// <summary>
    /// Read by CommentWhether as whole minutes since FirstStartTime; a value that is not a number
    /// falls back to 30.
    /// </summary>
    public static string TIME_INTERVAL = "30";//评价控制——距离玩家第一次使用游戏的时间差
    /// <summary>
    /// Compared with rateCountOnDay, which lives only in memory and starts at 0 on every launch; a
    /// value that is not a number falls back to 3.
    /// </summary>
    public static string RateNumber = "3";//评价控制——玩家当天被询问次数；
    /// <summary>
    /// Banner calls go out only when this is exactly "1"; any other value, "0" included, leaves
    /// CAll_ShowBannerAd and CAll_DestroyBannerAd doing nothing.
    /// </summary>
    public static string BANNER = "0";//是否展示横幅广告
    public static string INTERSTITIAL = "0";//是否展示插屏广告
    public static string VIDEO = "0";//是否展示视频广告
    /// <summary>
    /// Read by JudgeTimeRange as '|'-separated "start-end" hour pairs with both ends inclusive, so
    /// "0-24" matches every hour from 0 to 23.
    /// </summary>
    public static string TIME_RANGE = "0-24";//广告展示时间范围
    /// <summary>
    /// Parsed by InterstitialIfShow: negative or not a number means never, "0" means every time,
    /// and n means whenever TheGameSession is a multiple of n+1.
    /// </summary>
    public static string InterstitialNumber = "-1";//游戏进行几次以后展示一次广告——玩家单次进入游戏为一次

    /// <summary>
    /// Set in Awake; until then Instance is null and the static properties below would throw.
    /// </summary>
    private static AndroidSDK _instance;

    public static AndroidSDK Instance
    {
        get { return _instance; }
    }

    public ZYTools zyTools;

    public string zyKey;

    //支付结果回调
    public AndroidSDKGameEvent<string> PayEvent;

    //插屏广告回调
    public AndroidSDKGameEvent<bool> onAdByCallBack;

    //激励视频广告是否显示的回调
    public AndroidSDKGameEvent<bool> onVideoAdCallBack;
    //评价成功或失败的回调
    public AndroidSDKGameEvent<bool> onRateSuccess;

    /// <summary>
    /// Marks when the current foreground stretch began; it is reset on each resume, and the minutes
    /// since it are added to RunTime on pause and on quit.
    /// </summary>
    private DateTime start;

    public AndroidSDKGameEvent AddParamCallBack;

    /// <summary>
    /// InterstitialIfShow reads this count modulo InterstitialNumber+1.
    /// </summary>
    public static int TheGameSession = 0;
    /// <summary>
    /// The attribute applies to videoLoadAd below: VideoInitSucc sets it, a failed video clears it,
    /// and while it is true Call_InitVideoAd sends no InitVideoAd request.
    /// </summary>
    [NonSerialized]
    /// <summary>
    /// 判断视频是否还可以继续拉取视频--备用
    /// </summary>
    public bool videoLoadAd = false;

    /// <summary>
    /// Turns the countdown in Update_ThreeMinutes on or off; the FirstStartTime setter turns it on
    /// during the very first launch, and it is saved and restored under the "if_timing" key.
    /// </summary>
    [NonSerialized]
    public bool if_timing;
    /// <summary>
    /// Collects Time.deltaTime until at least one second has passed, then is reset to 0 as timing
    /// drops by one.
    /// </summary>
    private float nexttime;
    /// <summary>
    /// The value the countdown returns to when it reaches zero, and the default GetTiming uses when
    /// no "timing" key is saved.
    /// </summary>
    [NonSerialized]
    public int starttime;
    /// <summary>
    /// Remaining countdown in seconds; ShowTime formats it as mm:ss.
    /// </summary>
    private int timing;
    /// <summary>
    /// Set by BannerSuccessShow to true only for the string "1".
    /// </summary>
    private bool banner_succ;
    private float bannertime;
    /// <summary>
    /// Default of 10 is replaced by the BannerIntervalTime online parameter when that value parses
    /// as a float.
    /// </summary>
    private float bannernexttime = 10f;

    void OnDestroy()
    {
        //移除在线参数监听
        zyTools.kOnGetParamBack -= OnGetParamSuccess;
        //移除好评监听
        zyTools.kOnRateBlock -= OnRateSuccess;
    }

    #region 在线参数

    /// <summary>
    /// Only logs; the static settings keep whatever values they already hold.
    /// </summary>
    private void OnGetParamError(string errorMessage)
    {
        Debug.Log("在线参数错误：" + errorMessage);
    }

    /// <summary>
    /// Fires when ZYTools has online parameters ready; GetParam then copies each non-empty one into
    /// the static fields.
    /// </summary>
    private void OnGetParamSuccess(string msg)
    {
        Debug.Log("在线参数：" + msg);
        GetParam();
    }

    #endregion 在线参数

    /// <summary>
    /// ZYTools' rate event leads here, and RateSuccess then records IsRated and notifies any
    /// pending callback.
    /// </summary>
    private void OnRateSuccess()
    {
        RateSuccess();
    }

    void Awake()
    {
        // Must come before FirstStartTime is touched, because that property's setter dereferences
        // Instance.
        _instance = this;
        // The setter writes only when no "FirstStartTime" key exists yet, so later launches keep
        // the first launch's time and leave if_timing unchanged.
        FirstStartTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);//第一次开启游戏时间

        if (zyTools == null)
        {
            zyTools = GetComponent<ZYTools>();
        }
        // ZYTools is initialized with the serialized zyKey and the platform string "android".
        zyTools.Init(zyKey, "android", string.Empty);

        zyTools.InitAdsdk();

        zyTools.kOnGetParamBack += OnGetParamSuccess;//监听在线参数成功事件
        zyTools.kOnRateBlock += OnRateSuccess;//监听好评回调
        zyTools.kOnGetParamError += OnGetParamError;//监听获取在线参数失败事件
    }

    /// <summary>
    /// Starts Umeng analytics and then asks the Android activity to log the player in.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.Start();
        Instance.CAll_Login();
    }

    void Update()
    {
        // ClickBack is true on the frame Escape goes down, which is the Android back button, and
        // CAll_AppQuit then hands the exit to the activity's AppQuit method.
        if (ClickBack())
        {
            CAll_AppQuit();
        }
    }

    void OnApplicationPause(bool pause)
    {
        // pause is true when the app goes to the background and false when it comes back.
        if (pause)
        {
            // TotalMinutes counts whole minutes, so a session of 1 hour 5 minutes adds 65.
            RunTime += (int)(DateTime.Now - start).TotalMinutes;
            // SetTiming saves timing and if_timing together, so the countdown state survives the
            // app being killed in the background.
            SetTiming(timing);
        }
        else
        {
            // Read again on every resume because SetTiming on pause saved it; a missing key keeps
            // the flag as it is, so the first launch's timer set in Awake stays on.
            if_timing = PlayerPrefs.HasKey("if_timing") ? PlayerPrefs.GetInt("if_timing") == 1 : if_timing;
            // GetTiming falls back to starttime when no "timing" key has been saved.
            timing = GetTiming();
            start = DateTime.Now;
        }
    }

    void OnApplicationQuit()
    {
        // The same bookkeeping as on pause, so minutes played since the last resume are not lost
        // when the app quits while in the foreground.
        RunTime += (int)(DateTime.Now - start).TotalMinutes;
        SetTiming(timing);
    }

    #region Runtime Interface

    /*
    *支付功能。支付分类：支付宝、微信、话费
    *(支付宝--100；微信--200；话费--300)
    *money--下单金额
    *verification--验证码
    *productid--产品编号
    *paytype--支付类型
    */
    public void Call_Pay(string money, string verification, string productid, string paytype,
        AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            // A null callback keeps the earlier PayEvent; PayCallBack invokes it when the result
            // comes back.
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            // UnityPlayer.currentActivity is the running Android activity; its Pay method receives
            // all four strings.
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("Pay", money, verification, productid, paytype);
        }
        catch (Exception e)
        {
            // Any exception from the JNI call is only logged, and no pay result is delivered for
            // this attempt.
            Debug.LogError(e);
        }
    }

    /*
    *支付功能。产品编号没有填写时，默认为id+1, 支付默认为支付宝
    *money--下单金额
    *verification--验证码
    *productid--产品编号
    */
    public void Call_Pay(string money, string verification, string productid,
        AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            // This overload passes three strings to the same Java Pay method name.
            currentActivity.Call("Pay", money, verification, productid);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /*
    *支付功能。默认支付为支付宝
    *money--下单金额
    *verification--验证码
    *PayCallBack--支付回调
    */
    public void Call_Pay(string money, string verification, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            // This overload passes only money and verification to Pay.
            currentActivity.Call("Pay", money, verification);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /*
    *玩家登录
    */
    void CAll_Login()
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("Login");
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /*
    *退出游戏
    */
    public void CAll_AppQuit()
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            // The activity's AppQuit method decides how the app closes; AppQuit(string) below
            // calls Application.Quit.
            currentActivity.Call("AppQuit");
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// 展示底部横幅--默认为底部右对齐
    /// </summary>
    public void CAll_ShowBannerAd()
    {
        try
        {
            // Example: with BANNER set to "0" by the online parameter, the banner request never
            // reaches Java and no error is logged.
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("ShowBannerAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// 隐藏底部横幅
    /// </summary>
    public void CAll_DestroyBannerAd()
    {
        try
        {
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("DestroyBannerAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// 加载展示插屏广告--回调中返回的值，是否需要在回调方法hanbanner中做操作
    /// </summary>
    public void CAll_ShowInterstitialAd(AndroidSDKGameEvent<bool> interstitialAdByCallBack)
    {
        try
        {
            // The callback is stored even when INTERSTITIAL is not "1"; in that case no ad is
            // requested, and the callback waits until OnInterstitialAdClick runs.
            if (interstitialAdByCallBack != null)
            {
                onAdByCallBack = interstitialAdByCallBack;
            }
            if (INTERSTITIAL.Equals("1"))
            {
                AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("ShowInterstitialAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// 展示视频广告
    /// </summary>
    public void CAll_ShowVideoAd(AndroidSDKGameEvent<bool> videoAdByCallBack)
    {
        try
        {
            // The callback is stored whether or not VIDEO is "1", in the same way as for the
            // interstitial.
            if (videoAdByCallBack != null)
            {
                onVideoAdCallBack = videoAdByCallBack;
            }
            if (VIDEO.Equals("1"))
            {
                AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("ShowVideoAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    private void Call_InitVideoAd()
    {
        try
        {
            // The request is skipped once VideoInitSucc("1") has set videoLoadAd and resumes after
            // OnVideoAdCallBack reports a failure.
            if (VIDEO.Equals("1") && !videoLoadAd)
            {
                AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("InitVideoAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// 显示吐司的方法
    /// </summary>
    /// <param name="text"></param>
    public void ShowToast(string text)
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("ShowToast", text);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }
    #endregion Runtime Interface

    #region Event Interface

    /// <summary>
    /// java调用关闭游戏
    /// </summary>
    /// <param name="str"></param>
    public void AppQuit(string str)
    {
        Application.Quit();
    }

    /// <summary>
    /// 支付完成回调方法
    /// </summary>
    public void PayCallBack(string succ)
    {
        // PayEvent is not cleared here, so the same handler receives every later pay result until
        // a new non-null callback replaces it.
        if (PayEvent != null)
        {
            PayEvent(succ);
        }
    }

    /// <summary>
    /// 插屏广告点击回调方法
    /// </summary>
    /// <param name="click">1点击广告，0取消广告</param>
    public void OnInterstitialAdClick(string click)
    {
        // The time scale is restored to 1 even when no callback is waiting.
        Time.timeScale = 1;
        if (onAdByCallBack != null)
        {
            // Only the exact string "1" counts as a click; any other value, null included, reports
            // false.
            if ("1".Equals(click))
            {
                onAdByCallBack(true);
            }
            else
            {
                onAdByCallBack(false);
            }
            onAdByCallBack = null;
        }
    }

    /// <summary>
    /// 视频广告关闭时的回调--奖励发放判断依据
    /// </summary>
    /// <param name="show"></param>
    public void OnVideoAdCallBack(string show)
    {
        Time.timeScale = 1;
        if (onVideoAdCallBack != null)
        {
            if ("1".Equals(show))
            {
                onVideoAdCallBack(true);
            }
            else
            {
                // A video that was not shown clears videoLoadAd so Call_InitVideoAd can request a
                // new one.
                videoLoadAd = false;
                onVideoAdCallBack(false);
            }
            onVideoAdCallBack = null;
        }
    }

    /// <summary>
    /// 视频微信sdk初始化成功的回调
    /// </summary>
    public void VideoInitSucc(string succ)
    {
        // Ignored unless VIDEO is "1"; with VIDEO on, any value other than "1" marks the video as
        // not loaded.
        if (VIDEO.Equals("1"))
        {
            videoLoadAd = ("1".Equals(succ));
        }
    }

    /// <summary>
    /// 只有当玩家符合评价条件时弹出评价窗口
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="proactive">玩家是否主动评价</param>
    public void Rate(AndroidSDKGameEvent<bool> callback, bool proactive)
    {
        try
        {
            // A proactive request short-circuits the check, so CommentWhether neither runs nor
            // counts it in rateCountOnDay.
            if (!proactive && !CommentWhether())
            {
                if (InterstitialIfShow())
                {
                    //展示结束界面插屏广告
                    CAll_ShowInterstitialAd(null);
                }
                // On this path the callback is neither stored nor called.
                return;//满足条件的情况下才弹出展示评价对话框
            }
        
            // Any of the three Chinese system languages selects the CN texts; every other language
            // gets the EN texts.
            if (IsTranslate())
            {
                zyTools.RateWithTip(RateTitleCN, RateTextCN, RateYesButCN, RateNoButCN, RateSuccButCN);
            }
            else
            {
                zyTools.RateWithTip(RateTitleEN, RateTextEN, RateYesButEN, RateNoButEN, RateSuccButEN);
            }

            // The callback is stored only after RateWithTip returns, and RateSuccess calls it
            // once.
            if (callback != null)
            {
                onRateSuccess = callback;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 评价结果的回调
    /// </summary>
    public void RateSuccess()
    {
        // Saved whether or not a callback is pending.
        IsRated = true;
        // The callback receives true and is cleared, so a second rate event finds nothing to
        // notify.
        if (onRateSuccess != null)
        {
            onRateSuccess(true);
            onRateSuccess = null;
        }
    }

    /// <summary>
    /// Units TDOA can return.
    /// </summary>
    public enum _time
    {
        days, housrs, minutes, seconds
    }

    /// <summary>
    /// 时间差计算
    /// </summary>
    /// <param name="starttime"></param>
    /// <param name="endtime"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    private int TDOA(DateTime starttime, DateTime endtime, _time time)
    {
        DateTime bt = starttime;
        DateTime et = endtime;
        TimeSpan ts1 = new TimeSpan(bt.Ticks);
        TimeSpan ts2 = new TimeSpan(et.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        switch (time)
        {
            case _time.days:
                return ts.Days;//天
            case _time.housrs:
                return ts.Hours;//小时
            case _time.minutes:
                return (int)ts.TotalMinutes;//分钟
            case _time.seconds:
                return ts.Seconds;//秒
        }
        return -1;//走默认
    }

    /// <summary>
    /// 是否符合游戏评价
    /// </summary>
    /// <returns></returns>
    private bool CommentWhether()
    {
        // IsRated reads PlayerPrefs, so a rating from an earlier launch blocks the dialog for
        // good.
        if (IsRated)
        {
            Debug.Log("评价不能展示");
            return false;//玩家已评价
        }
        // FirstStartTime is stored and read in the invariant culture's format, so a change of the
        // device's language between runs keeps it readable.
        int timedifference = TDOA(Convert.ToDateTime(FirstStartTime, CultureInfo.InvariantCulture), DateTime.Now, _time.minutes);//安装（第一次开启）后游戏时间--分钟

        // This local name hides UnityEngine.Time inside the method; when TryParse fails it is left
        // at 0, but the ternary then picks the default.
        int Time = 0;//初始化的值，输出值为int
        int timeInterval = int.TryParse(TIME_INTERVAL, out Time) ? Time : 30;//游戏安装后建议玩家评价的时间间隔--玩家游戏时间为50分钟时，玩家点击确认转评价界面
        int rateNumberOnDay = int.TryParse(RateNumber, out Time) ? Time : 3;//玩家在一天内评价窗口出现的次数

        // Example with the defaults "30" and "3": at 45 minutes after the first start, the first
        // three calls in a run return true and the fourth returns false; at 20 minutes every call
        // returns false.
        if (timedifference != -1 && rateCountOnDay < rateNumberOnDay && timedifference >= timeInterval)//游戏时间差不是默认值&&分享间隔大于评价间隔时间--当前时间-始库--评价时间间隔
        {
            rateCountOnDay++;
            return true;
        }
        Debug.Log("评价不能展示");
        return false;
    }
    //获取参数值

    void GetParam()
    {
        // An exception on any key skips the keys after it, which keep their earlier values.
        try
        {
            // Each key is read twice; an empty string means not set, so the local default stays, as
            // it does for a banner interval that is not a number.
            if (zyTools.GetParamOf("BannerIntervalTime") != string.Empty)
            {
                bannernexttime = float.TryParse(zyTools.GetParamOf("BannerIntervalTime"), out float interval) ? interval : bannernexttime;
            }
            if (zyTools.GetParamOf("InterstitialNumber") != string.Empty)
            {
                // Kept as a string; InterstitialIfShow parses it each time it is used.
                InterstitialNumber = zyTools.GetParamOf("InterstitialNumber");
            }
            if (zyTools.GetParamOf("RateTitleCN") != string.Empty)
            {
                RateTitleCN = zyTools.GetParamOf("RateTitleCN");
            }
            if (zyTools.GetParamOf("RateTextCN") != string.Empty)
            {
                RateTextCN = zyTools.GetParamOf("RateTextCN");
            }
            if (zyTools.GetParamOf("RateYesButCN") != string.Empty)
            {
                RateYesButCN = zyTools.GetParamOf("RateYesButCN");
            }
            if (zyTools.GetParamOf("RateNoButCN") != string.Empty)
            {
                RateNoButCN = zyTools.GetParamOf("RateNoButCN");
            }
            if (zyTools.GetParamOf("RateSuccButCN") != string.Empty)
            {
                RateSuccButCN = zyTools.GetParamOf("RateSuccButCN");
            }
            if (zyTools.GetParamOf("RateTitleEN") != string.Empty)
            {
                RateTitleEN = zyTools.GetParamOf("RateTitleEN");
            }
            if (zyTools.GetParamOf("RateTextEN") != string.Empty)
            {
                RateTextEN = zyTools.GetParamOf("RateTextEN");
            }
            if (zyTools.GetParamOf("RateYesButEN") != string.Empty)
            {
                RateYesButEN = zyTools.GetParamOf("RateYesButEN");
            }
            if (zyTools.GetParamOf("RateNoButEN") != string.Empty)
            {
                RateNoButEN = zyTools.GetParamOf("RateNoButEN");
            }
            if (zyTools.GetParamOf("RateSuccButEN") != string.Empty)
            {
                RateSuccButEN = zyTools.GetParamOf("RateSuccButEN");
            }
            // The online key is "TimeInterval", while the field it fills is TIME_INTERVAL.
            if (zyTools.GetParamOf("TimeInterval") != string.Empty)
            {
                TIME_INTERVAL = zyTools.GetParamOf("TimeInterval");
            }
            if (zyTools.GetParamOf("RateNumber") != string.Empty)
            {
                RateNumber = zyTools.GetParamOf("RateNumber");
            }
            if (zyTools.GetParamOf("Banner") != string.Empty)
            {
                BANNER = zyTools.GetParamOf("Banner");
            }
            if (zyTools.GetParamOf("Interstitial") != string.Empty)
            {
                INTERSTITIAL = zyTools.GetParamOf("Interstitial");
            }
            if (zyTools.GetParamOf("Video") != string.Empty)
            {
                VIDEO = zyTools.GetParamOf("Video");
            }
            if (zyTools.GetParamOf("TimeRange") != string.Empty)
            {
                TIME_RANGE = zyTools.GetParamOf("TimeRange");
            }
        }
        catch (Exception)
        {
        }
    }

    /*
    *方案变更增加参数，点击次数
    */
    public void AddParam(AndroidSDKGameEvent addParam)
    {
        // A null argument keeps the earlier AddParamCallBack.
        if (addParam != null)
        {
            AddParamCallBack = addParam;
        }
    }



    #endregion Event Interface

    #region 持久化

    /// <summary>
    /// 获取计时的时间
    /// </summary>
    /// <returns></returns>
    private int GetTiming()
    { 
        // Also writes the timing field, not only the return value.
        if (PlayerPrefs.HasKey("timing"))
        {
            timing = PlayerPrefs.GetInt("timing");
        }
        else
        {
            timing = starttime;
        }
        return timing;
    }

    /// <summary>
    /// 设置计时
    /// </summary>
    /// <param name="time"></param>
    private void SetTiming(int time)
    {
        timing = time;
        // Save flushes PlayerPrefs right away, so the values survive the process being killed in
        // the background.
        PlayerPrefs.SetInt("timing", time);
        PlayerPrefs.SetInt("if_timing", if_timing ? 1 : 0);
        PlayerPrefs.Save();
    }

    private string firstStartTime;
    /// <summary>
    /// The getter prefers the stored value, and the setter writes only once ever; that first write
    /// also starts the countdown by setting if_timing.
    /// </summary>
    private static string FirstStartTime
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = PlayerPrefs.GetString("FirstStartTime");
            }
            return Instance.firstStartTime;
        }
        set
        {
            if (!PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = value;
                PlayerPrefs.SetString("FirstStartTime", Instance.firstStartTime);
                PlayerPrefs.Save();
                Instance.if_timing = true;
            }
        }
    }

    private int runTime;
    /// <summary>
    /// The getter reloads from PlayerPrefs, so "RunTime +=" adds to the total stored across
    /// launches. Example: a stored 120 plus a 15-minute session saves 135.
    /// </summary>
    private static int RunTime
    {
        get
        {
            if (PlayerPrefs.HasKey("RunTime"))
            {
                Instance.runTime = PlayerPrefs.GetInt("RunTime");
            }
            return Instance.runTime;
        }
        set
        {
            Instance.runTime = value;
            PlayerPrefs.SetInt("RunTime", Instance.runTime);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Counts rating prompts in this run only; it is not persisted.
    /// </summary>
    private int rateCountOnDay = 0;
    private bool isRated = false;

    /// <summary>
    /// Stored as the text of bool.ToString and read back with Boolean.Parse.
    /// </summary>
    private static bool IsRated
    {
        get
        {
            if (PlayerPrefs.HasKey("IsRated"))
            {
                Instance.isRated = Boolean.Parse(PlayerPrefs.GetString("IsRated"));
            }
            return Instance.isRated;
        }
        set
        {
            // Once the field is true it stays true; assigning false afterwards still saves "True".
            if (!Instance.isRated)
            {
                Instance.isRated = value;
            }
            PlayerPrefs.SetString("IsRated", Instance.isRated.ToString());
            Debug.Log(Instance.isRated.ToString());
            PlayerPrefs.Save();
        }
    }

    #endregion 持久化

    #region 友盟统计

    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic,int du)
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            // A null dictionary becomes a null map argument.
            AndroidJavaObject keyValueMap = DicToMap(dic);
            // Exceptions are swallowed silently, so a failed event leaves no log.
            currentActivity.Call("GA_Event", name, keyValueMap,du);
        }
        catch (Exception)
        {
        }
    }

    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic)
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject keyValueMap = DicToMap(dic);
            currentActivity.Call("GA_Event", name, keyValueMap);
        }
        catch (Exception)
        {
        }
    }

    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name)
    {
        try
        {
            AndroidJavaClass ajObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = ajObject.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("GA_Event", name);
        }
        catch (Exception)
        {
        }
    }

    #endregion

    #region Java 转换

    /// <summary>
    /// Dictionary转为JAVA的map
    /// </summary>
    private AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
    {
        // Each pair is put into a new java.util.HashMap; put returns the previous value, which is
        // why it is called as Call<string>.
        if (dictionary == null)
        {
            return null;
        }
        AndroidJavaObject ajoHashMap = new AndroidJavaObject("java.util.HashMap");
        foreach (KeyValuePair<string, string> item in dictionary)
        {
            ajoHashMap.Call<string>("put", item.Key, item.Value);
        }
        return ajoHashMap;
    }

    //点击安卓按键的返回按钮，退出应用

    public bool ClickBack()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        // This check alone returns true on any platform, so Escape in the editor or a desktop
        // build also calls CAll_AppQuit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家系统是否是中文
    /// </summary>
    /// <returns></returns>
    public bool IsTranslate()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家网络是否连接
    /// </summary>
    /// <returns></returns>
    public bool IsNetworking()
    {
        // Carrier data and LAN/Wi-Fi both count as connected; everything else returns false.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("当前为运行商网络（2g、3g、4g）");
            return true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("没有连接网络");
            return false;
        }
        return false;
    }

    #endregion Java 转换

    #region 加载Banner

    /* 
	  设置横幅计时
	*/

    public string ShowTime()
    {
        // timing in seconds becomes zero-padded mm:ss. Example: 125 gives "02:05" and 6000 gives
        // "100:00".
        int min = timing / 60;
        int sec = timing % 60;
        string mincomsection = min >= 10 ? min.ToString() : "0" + min;
        string seccomsection = sec >= 10 ? sec.ToString() : "0" + sec;
        return mincomsection + ":" + seccomsection;
    }

    /// <summary>
    /// 判断时间范围内是否施加广告
    /// </summary>
    /// <returns></returns>
    public bool JudgeTimeRange()
    {
        int nowHour = DateTime.Now.Hour;//获取当前时间--24小时制
        string adtime = TIME_RANGE;
        try//200-19|19-20
        {
            string[] rangllist = adtime.Split('|');
            for (int i = 0; i < rangllist.Length; i++)
            {
                string[] singlRangl = rangllist[i].Split('-');
                // Both bounds are inclusive, and a range matches only when start ≤ end. Example:
                // "0-8|20-24" at hour 21 fails the first pair and matches the second.
                if (nowHour - int.Parse(singlRangl[0]) >= 0 && nowHour - int.Parse(singlRangl[1]) <= 0)
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
            // A malformed pair, such as one with no '-' or with a part that is not a number,
            // returns false even when a later pair would have matched.
            return false;
        }
        return false;
    }

    /// <summary>
    /// 每隔3分钟更新
    /// </summary>
    public void Update_ThreeMinutes()
    {   
        // Meant to run once per frame: each full second of deltaTime takes one off timing, and on
        // reaching zero the countdown stops and timing is reset to starttime.
        if (if_timing)
        {
            if (timing > 0)
            {
                if (nexttime >= 1.0f)
                {
                    timing--;
                    // The fraction over one second is dropped, so each tick lasts a little more
                    // than a second.
                    nexttime = 0;
                }
                else
                {
                    nexttime += Time.deltaTime;
                }
            }
            else
            {
                if_timing = false;
                timing = starttime;
            }
        }
    }

    /// <summary>
    /// 监听banner是否展示成功--当此横幅广告没有加载出来，自动刷新并加载
    /// </summary>
    /// <param name="str"></param>
    public void BannerSuccessShow(string str)
    {
        // Only the exact string "1" marks the banner as shown.
        banner_succ = "1".Equals(str);
    }

    /// <summary>
    /// 每隔0.25秒更新
    /// </summary>
    public void Update_BannerIsShow()
    {
        try
        {
        }
        catch (Exception)
        {
            Debug.LogError("实时更新横幅广告加载错误");
        }
    }

    #endregion 加载Banner

    #region GameSession

    /// <summary>
    /// 判断每经过几次游戏的session之后加载插屏
    /// </summary>
    /// <returns></returns>
    public bool InterstitialIfShow()
    {
        int number;//次数
        // A value that is not a number becomes -1, which falls under "never".
        number = int.TryParse(InterstitialNumber, out number) ? number : -1;

        if (number < 0)//默认设置不展示插页广告
        {
            return false;
        }
        else if (number == 0)//每次结束都展示插页广告
        {
            return true;
        }

        // Example: with InterstitialNumber "2", sessions 0, 3 and 6 return true and all others
        // return false.
        if (AndroidSDK.TheGameSession % (number + 1) == 0)
        {
            return true;//有效次数内
        }
        return false;//无效次数内
    }

    #endregion GameSession

    #region 版本控制--现在没有用处

    /// <summary>
    /// 判断版本是否刷新--服务器版本的为手机返回的正确格式的版本号——这里没有都置为五位数字的版本号
    /// </summary>
    /// <param name="version"></param>
    /// <returns></returns>
    [Obsolete("It's no use!Please")]
    public bool JudgeVersion(string version)
    {
        string[] clientversion = Application.version.Split('.');
        string[] serverversion = version.Split('.');
        // A server string with exactly two parts returns true at once; otherwise the result is
        // true only when every client part is greater than the matching server part. Example:
        // client "2.3.4" against server "1.3.0" returns false, since 3 ≤ 3.
        if (serverversion.Length != 2)//不是三位版本的格式
        {
            for (int i = 0; i < clientversion.Length; i++)
            {
                if (int.Parse(clientversion[i]) <= int.Parse(serverversion[i]))
                {
                    return false;
                }
            }
        }
        return true;
    }

    #endregion 版本控制--现在没有用处
}
