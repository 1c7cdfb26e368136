/*
 * Connects the game to an ad aggregation component and a tools component. It initialises both,
 * tracks which banner, interstitial and video zones have loaded, and shows ads or a rating prompt
 * while pausing the game. Awake subscribes to their events. A parameter reply then triggers a
 * remote config refresh, and either refresh outcome sets up the three zones. Received and failed
 * events then flip the per-zone availability flags. Showing a video or interstitial sets
 * HangUpGame, which freezes time, mutes the mixer and shows the continue button. Completion, skip
 * and rate events clear it and fire the one-shot callback stored for that request.
 */
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(ZYAdAggregate), typeof(ZYTools))]
public class SDKTool : MonoBehaviour
{
	private static SDKTool instance;

	/// <summary>
	/// Availability per zone, set by the received and failed ad events and checked before showing.
	/// </summary>
	private bool bannerAds = false;
	private bool interstitialAds = false;
	private bool videoAds = false;

	private bool bannerAdsShowing = false;
	private bool interstitialAdsShowing = false;
	private bool videoAdsShowing = false;

	private bool inited = false;

	[SerializeField]
	private ZYAdAggregate zyAd;
	[SerializeField]
	private ZYTools zyTools;
	[SerializeField]
	private string zyKey;

	[SerializeField]
	private string appId;
	public bool isTesting = true;
	public string AppId
	{
		get
		{
			return appId;
		}
	}

	private const string bannnerZoneName = "banner";
	private const string interstitialZoneName = "插屏";
	private const string videoZoneName = "视频";


	private int rateAskCount = 0;

	/// <summary>
	/// 评价成功
	/// </summary>
	public static bool Evaluated
	{
		get
		{
			return PlayerPrefs.GetInt("SDK_Evaluated", 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt("SDK_Evaluated", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// SDKTool.Instance
	/// </summary>
	public static SDKTool Instance
	{
		get
		{
			return instance;
		}
	}

	public ZYAdAggregate ZyAd
	{
		get
		{
			if (zyAd == null)
			{
				zyAd = GetComponent<ZYAdAggregate>();
			}
			return zyAd;
		}
	}


	public ZYTools ZyTools
	{
		get
		{
			if(zyTools==null)
			{
				zyTools=GetComponent<ZYTools>();
			}
			return zyTools;
		}
	}



	private void Awake()
	{
		// Only the first SDKTool becomes the static instance, but every one still subscribes and
		// initialises its own components.
		if (instance == null)
		{
			instance = this;
		}
		ZyTools.kOnGetParamBack += OnGetParamSuccess;
		zyTools.kOnGetParamError +=OnGetParamError;
		ZyAd.kRefreshRemoteConfigFailedEvent += ZyAd_KRefreshRemoteConfigFailedEvent;
		ZyAd.kRefreshRemoteConfigSucccessEvent += ZyAd_KRefreshRemoteConfigSucccessEvent;
		ZyAd.kAdDisplayEvent += ZyAd_KAdDisplayEvent;
		ZyAd.kAdCompleteEvent += ZyAd_KAdCompleteEvent;
		ZyAd.kAdRequestEvent += ZyAd_KAdRequestEvent;
		ZyAd.kAdSkippedEvent += ZyAd_KVideoAdSkippedEvent;
		ZyAd.kAdReceivedEvent += ZyAd_KAdReceivedEvent;
		ZyAd.kAdFailToReceiveEvent+= ZyAd_KAdFailToReceiveEvent;
		ZyTools.Init(zyKey, "iOS", appId); //appkey后台有分配。
		ZyTools.InitAdsdk(); //初始化SDK
		ZyTools.kOnRateBlock += OnRateSuccess;
		ZyTools.kOnRateTipCancelBlock = OnRateCancel;
		ZyTools.kOnBigPicClose += OnBigPicAdClose;
		ZyAd.Init();


		Debug.LogWarning("正在初始化ZYSDK");
	
		// The show methods refuse to act until this is set.
		this.inited = true;
		if (ui != null) {
			// The continue button resumes the game by clearing HangUpGame.
			ui.onClick.AddListener (OnContinueClick);
		}
	}

	void Application_Initiallise()
	{
	}

	bool isUpdate=false;
	private Application_parameter back;

	// Update is called once per frame
	void Update () 
	{
		// Once the callback has run, polling stops until SetZYInfCallBack resets the flag.
		if (isUpdate) {
			return;
		}
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// Polls every frame while a network is reachable; the callback runs on the first frame
			// the parameter comes back non-null.
			if (ZyTools.GetParamOf("ZYVersion") != null)
			{
				Application_Initiallise ();
				if (back != null) {
					back ();
				}
				isUpdate = true;
			}
		}
	}
	public delegate void  Application_parameter();
	public void SetZYInfCallBack (Application_parameter back)
	{
		isUpdate = false;
		// Stored on the static instance, which is the first SDKTool, not necessarily this one.
		instance.back = back;
	}

	private void OnGetParamError(string msg)
	{
		Debug.LogWarning("正在获取聚合配置");

		// Both the error and success replies request the same refresh, so the ad zones are
		// configured either way.
		ZyAd.RefreshRemoteConfigs(new ZYAdAggregate.ZYAGAdZoneType[]
			{
				ZYAdAggregate.ZYAGAdZoneType.Banner,
				ZYAdAggregate.ZYAGAdZoneType.Interstitial,
				ZYAdAggregate.ZYAGAdZoneType.Video
			});
	}

	private void OnGetParamSuccess(string msg)
	{
		Debug.LogWarning("正在获取聚合配置");

		ZyAd.RefreshRemoteConfigs(new ZYAdAggregate.ZYAGAdZoneType[]
			{
				ZYAdAggregate.ZYAGAdZoneType.Banner,
				ZYAdAggregate.ZYAGAdZoneType.Interstitial,
				ZYAdAggregate.ZYAGAdZoneType.Video
			});
	}

	private void OnBigPicAdClose()
	{
		Debug.Log("关闭启动大图广告");
	}


	private void OnApplicationPause(bool pause)
	{
	}
    


    public AudioMixer audioMixer;
    public string masterVolume=string.Empty;
	private float current_volume;

	static bool HangUpGame
	{
		get
		{
			return TimeScale.HangUp;
		}
		set{
			// The mixer is touched only on a real state change: hanging up saves the current level
			// and drops it to -80 dB, and resuming restores the saved level.
			if (TimeScale.HangUp != value) {
				if (Instance.audioMixer != null) {
					if (value) {
						if (Instance.audioMixer.GetFloat (Instance.masterVolume, out Instance.current_volume)) {
							Instance.audioMixer.SetFloat (Instance.masterVolume, -80);
						}
					} else {
						Instance.audioMixer.SetFloat (Instance.masterVolume, Instance.current_volume);
					}
				}
			}
			// Hang-up drives Time.timeScale to 0 through TimeScale, freezing scaled time.
			TimeScale.HangUp = value;

			if (Instance.ui != null) {
				// The continue button is visible exactly while the game is hung up.
				Instance.ui.gameObject.SetActive (value);
			}
		}
	}

	public UnityEngine.UI.Button ui;
	void OnContinueClick()
	{
		HangUpGame = false;
	}

    

	public static void ShowWelcomeAds()
    {
    }

	public static void ShowTriangleZYAds(bool show)
	{
	}

	public static void ShowRoundZYAds(bool show)
	{
	}

	/// <summary>
	/// 展示Banner广告
	/// </summary>
	public static void ShowBanner()
    {
        // A banner is shown only after initialisation and after a banner has been received.
        if (!Instance.inited || !Instance.bannerAds)
        {
            return;
        }
        Instance.ZyAd.ShowBanner(bannnerZoneName);
    }

	/// <summary>
	/// 隐藏banner广告
	/// </summary>
	public static void HideBanner()
    {
			Instance.ZyAd.HideBanner(bannnerZoneName);
    }

	public bool IsTranslate()
	{
		// Any system language whose name contains "Chinese", such as ChineseSimplified, returns
		// false; all others return true.
		if (Application.systemLanguage.ToString().Contains("Chinese"))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 网络是否连通
	/// </summary>
	/// <returns></returns>
	public static bool IsNetworking()
	{
		// Carrier data and local network both count as connected; every other state returns false.
		if (GetNetworkReachabilityType() == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Debug.Log("当前为运行商网络（2g、3g、4g）");
			return true;
		}
		if (GetNetworkReachabilityType() == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			Debug.Log("当前为Wifi网络");
			return true;
		}
		if (GetNetworkReachabilityType() == NetworkReachability.NotReachable)
		{
			Debug.Log("没有连接网络");
			return false;
		}
		return false;
	}

	public static NetworkReachability GetNetworkReachabilityType()
	{
		return Application.internetReachability;
	}

	/// <summary>
	/// 视频广告是否可以展示
	/// </summary>
	/// <returns></returns>
	public static bool VideoLoadSuccess()
	{
		return Instance.videoAds;
	}



	public static bool Rate(string reteOk,SDKGameEvent<bool> callback)
	{
		// While hung up, no prompt is shown and false is returned; otherwise the GameDefine texts
		// are used and true is returned.
		if ( HangUpGame)
		{
			return false;
		}
		Rate(GameDefine.RateTitle, GameDefine.RateMessage, GameDefine.Rateok, GameDefine.RateCancel, reteOk, callback);
		return true;
	}


    public static void Rate(string title,string text,string btnOk,string btnCanel,string reteOk,SDKGameEvent<bool> callback)
    {
        if (HangUpGame )
        {
			Debug.Log ("HangUpGame: "+HangUpGame+" , 评价跳过");
            return;
        }
        // One field holds the rate callback, so a later Rate replaces it; DoRateCallBack fires it
        // once.
        Instance.onRateSuccess = callback;
        Instance.ZyTools.RateWithTip(title, text, btnOk, btnCanel, reteOk);
    }

    /// <summary>
    /// 展示视频广告
    /// </summary>
    /// <param name="callback"></param>
    public static void ShowVideo(SDKGameEvent<bool> callback,SDKGameEvent VideoPass)
    {
        if (HangUpGame)
        {
			return;
		}
		Debug.LogWarning ("显示视频广告");
		if (Instance.inited)
        {
            // Both callbacks are stored before the availability check. When no video is ready,
            // callback gets false at once and the game is not paused; when not initialised,
            // neither is called.
            Instance.onVideoADFailed = VideoPass;
            Instance.onVideoADFinish = callback;
            if (Instance.videoAds && Instance.ZyAd.IsVideoAvaliable(videoZoneName))
			{
				// Hanging up before showing freezes the game during playback; the complete or skip
				// event resumes it.
				HangUpGame = true;
				Instance.ZyAd.ShowVideo(videoZoneName);
			}
			else
			{
				if (callback != null)
				{
					callback(false);
				}
			}
		}
    }
		
	public static void ShowInterstitial()
    {
		if (HangUpGame)
		{
			return;
		}
			Debug.Log ("显示插屏广告");
		if (Instance.inited && Instance.interstitialAds)
		{
			// The game stays frozen until the complete event for the interstitial resumes it.
			HangUpGame = true;
			Instance.ZyAd.ShowInterstitial(interstitialZoneName);
		}
	}

	public static void ShowInterstitial(SDKGameEvent onClose, SDKGameEvent onClick)
	{
		// While hung up, the callbacks are not stored and nothing is shown.
		if (HangUpGame)
		{
			return;
		}
		Instance.onInterstitialADClose = onClose;
		Instance.onInterstitialADClick = onClick;
		ShowInterstitial();
	}

	#region 各个监听器，可以在这里对广告展示回调进行统计

	private SDKGameEvent<bool> onVideoADFinish;
	private SDKGameEvent onVideoADFailed;
	private SDKGameEvent onInterstitialADClick;
	private SDKGameEvent onInterstitialADClose;
	private SDKGameEvent<bool> onRateSuccess;

	private void OnRateSuccess()
	{
		Evaluated = true;
		DoRateCallBack(true);
	}
	private void OnRateCancel()
	{
		DoRateCallBack(false);
	}
	private void DoRateCallBack(bool result)
	{
		if (onRateSuccess != null)
		{
			// Copy-and-clear makes the callback run at most once, even if it starts another Rate.
			SDKGameEvent<bool> temp = onRateSuccess;
			onRateSuccess = null;
			temp(result);
		}
		// Resumes the game after either outcome, even though Rate itself never sets the hang-up.
		HangUpGame = false;
	}
	#endregion

	#region 广告监听器
	private void ZyAd_KAdFailToReceiveEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning ("获取" + config.zoneName + "广告失败");
		// Each flag follows the latest event for its zone type, so a failure after an earlier
		// success disables that zone.
		if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner)
		{
			bannerAds = false;
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
		{
			interstitialAds = false;
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
		{
			videoAds = false;
		}
	}

	private void ZyAd_KAdReceivedEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning ("获取" + config.zoneName + "广告成功");
		Debug.Log ("config.zoneType = " + config.zoneType.ToString());
		if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner)
		{
			bannerAds = true;
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
		{
			interstitialAds = true;
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
		{
			videoAds = true;
		}
	}

	private void ZyAd_KAdRequestEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning ("正在获取" + config.zoneName + "广告");
	}

	private void ZyAd_KRefreshRemoteConfigSucccessEvent()
	{
		// The banner is hidden right after setup so it appears only after ShowBanner. The failure
		// handler runs the same setup.
		ZyAd.InitBanner(bannnerZoneName);
		ZyAd.HideBanner(bannnerZoneName);

		ZyAd.InitInterstitial(interstitialZoneName);

		ZyAd.InitVideo(videoZoneName);

		Debug.LogWarning ("聚合配置获取成功");
	}

	private void ZyAd_KRefreshRemoteConfigFailedEvent(string errorMessage)
	{
		ZyAd.InitBanner(bannnerZoneName);
		ZyAd.HideBanner(bannnerZoneName);

		ZyAd.InitInterstitial(interstitialZoneName);

		ZyAd.InitVideo(videoZoneName);

		Debug.LogWarning ("聚合配置获取失败");
	}

	private void ZyAd_KVideoAdSkippedEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning( config.zoneName+ "广告展示被跳过");

		HangUpGame = false;

		// Both video callbacks are cleared so a later completion cannot also report success for
		// this request.
		SDKGameEvent backFail = onVideoADFailed;
		onVideoADFinish = null;
		onVideoADFailed = null;
		if (backFail != null)
		{
			backFail();
		}
	}

	private void ZyAd_KAdCompleteEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning( config.zoneName+ "广告展示完成");

		// Resumes for every zone type, then fires the stored callback that matches the zone once.
		HangUpGame = false;

		if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
		{
			SDKGameEvent<bool> backResult = onVideoADFinish;
			onVideoADFinish = null;
			onVideoADFailed = null;
			if (backResult != null)
			{
				backResult(true);
			}
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
		{
			SDKGameEvent backClose = onInterstitialADClose;
			onInterstitialADClose = null;
			onInterstitialADClick = null;
			if (backClose != null)
			{
				backClose();
			}
		}
	}

	private void ZyAd_KAdDisplayEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning( config.zoneName+ "广告正在展示");
		if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
		{
		}
		else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
		{
		}
	}

	private void ZyAd_KAdClickEvent(ZYAGAdPlatformConfig config)
	{
		Debug.LogWarning( config.zoneName+ "广告展示被点击");
		// Cleared after firing so one click is reported once.
		SDKGameEvent backClose = onInterstitialADClick;
		onInterstitialADClick = null;
		if (backClose != null)
		{
			backClose();
		}
	}
    #endregion
}
