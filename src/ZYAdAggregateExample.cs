/*
 * Runs an ad demo screen. Awake initialises zyTools with the Android key and attaches handlers to
 * it and to zyAd. Whichever parameter callback arrives, it asks zyAd to refresh the remote configs
 * for the banner, interstitial and video zones. Success or failure of that refresh both set up the
 * three zones by name. After that, zyAd's events drive the status text and switch the show buttons
 * on and off, and the public click handlers show or hide ads for the same zone names.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZYAdAggregateExample : MonoBehaviour
{
    public ZYAdAggregate zyAd;

    public ZYTools zyTools;

    public string zyKeyIOS;
    public string appIdIOS;

    public string zyKeyAndroid;



    public Text outputText;

    public Button showBannerButton;
    public Button hideBannerButton;

    public Button showInterstitialButton;

    public Button showVideoButton;


    public ZYAGGlobalConfig defaultConfigIOS;
    public ZYAGGlobalConfig defaultConfigAndroid;


    /// <summary>
    /// These names are passed to every zyAd call for their zone, so the same string identifies a
    /// zone from init through show and hide.
    /// </summary>
    public string bannnerZoneName = "banner";
    public string interstitialZoneName = "插屏";
    public string videoZoneName = "视频";

    void ZyAd_KAdClickEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = config.zoneName + "广告展示被点击";
    }

    // Use this for initialization
    void Awake()
    {
        // The Android key and a fixed channel string are used here, with an empty third argument.
        zyTools.Init(zyKeyAndroid, "baidu", string.Empty);

        zyTools.InitAdsdk();

        zyTools.kOnGetParamBack += OnGetParamSuccess;
        zyTools.kOnGetParamError += OnGetParamError;

        // Default Config
        zyAd.defaultGonfig = defaultConfigAndroid;

        // Every zyAd handler is attached before zyAd.Init() is called.
        zyAd.kRefreshRemoteConfigFailedEvent += ZyAd_KRefreshRemoteConfigFailedEvent;
        zyAd.kRefreshRemoteConfigSucccessEvent += ZyAd_KRefreshRemoteConfigSucccessEvent;


        zyAd.kAdDisplayEvent += ZyAd_KAdDisplayEvent;

        zyAd.kAdCompleteEvent += ZyAd_KAdCompleteEvent;

        zyAd.kAdRequestEvent += ZyAd_KAdRequestEvent;

        zyAd.kAdSkippedEvent += ZyAd_KAdSkippedEvent;

        zyAd.kAdReceivedEvent += ZyAd_KAdReceivedEvent;

        zyAd.kAdFailToReceiveEvent += ZyAd_KAdFailToReceiveEvent;

        zyAd.kAdClickEvent += ZyAd_KAdClickEvent;

        zyAd.Init();

        // All buttons start disabled; only ZyAd_KAdReceivedEvent enables them, once an ad for that
        // zone has arrived.
        showBannerButton.interactable = false;
        hideBannerButton.interactable = false;
        showInterstitialButton.interactable = false;
        showVideoButton.interactable = false;

        outputText.text = "正在初始化ZYSDK";
    }

    /// <summary>
    /// An error callback starts the same config refresh as success, so the screen moves forward
    /// either way.
    /// </summary>
    private void OnGetParamError(string errorMsg)
    {
        outputText.text = "正在获取聚合配置";
        zyAd.RefreshRemoteConfigs(new ZYAdAggregate.ZYAGAdZoneType[] { ZYAdAggregate.ZYAGAdZoneType.Banner
            , ZYAdAggregate.ZYAGAdZoneType.Interstitial, ZYAdAggregate.ZYAGAdZoneType.Video });
    }

    private void OnGetParamSuccess(string msg)
    {
        outputText.text = "正在获取聚合配置";
        zyAd.RefreshRemoteConfigs(new ZYAdAggregate.ZYAGAdZoneType[] { ZYAdAggregate.ZYAGAdZoneType.Banner
            , ZYAdAggregate.ZYAGAdZoneType.Interstitial, ZYAdAggregate.ZYAGAdZoneType.Video });
    }

    void ZyAd_KAdFailToReceiveEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = "获取" + config.zoneName + "广告失败";

        // A failed interstitial or video fetch disables its show button; a banner failure leaves
        // the banner buttons as they are.
        if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner)
        {
        }
        else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
        {
            showInterstitialButton.interactable = false;
        }
        else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
        {

            showVideoButton.interactable = false;
        }
    }

    void ZyAd_KAdReceivedEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = "获取" + config.zoneName + "广告成功";
        Debug.Log("config.zoneType = " + config.zoneType.ToString());

        // A banner enables both show and hide buttons, while interstitial and video enable only
        // their single show button.
        if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner)
        {
            showBannerButton.interactable = true;
            hideBannerButton.interactable = true;
        }
        else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
        {
            showInterstitialButton.interactable = true;
        }
        else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
        {

            showVideoButton.interactable = true;
        }
    }

    void ZyAd_KAdSkippedEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = config.zoneName + "广告展示被跳过";
    }

    void ZyAd_KAdRequestEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = "正在获取" + config.zoneName + "广告";
    }


    void ZyAd_KAdCompleteEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = config.zoneName + "广告展示完成";
    }

    void ZyAd_KAdDisplayEvent(ZYAGAdPlatformConfig config)
    {
        outputText.text = config.zoneName + "广告正在展示";

        // Shown interstitials and videos disable their button until the next received event
        // enables it again, so one loaded ad is shown only once.
        if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial)
        {
            showInterstitialButton.interactable = false;
        }
        else if (config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video)
        {
            showVideoButton.interactable = false;
        }
    }

    void ZyAd_KRefreshRemoteConfigSucccessEvent()
    {
        // The banner is hidden right after init, so it appears only when the show button is
        // pressed.
        zyAd.InitBanner(bannnerZoneName);
        zyAd.HideBanner(bannnerZoneName);
        zyAd.InitInterstitial(interstitialZoneName);
        zyAd.InitVideo(videoZoneName);

        outputText.text = "聚合配置获取成功";
    }

    void ZyAd_KRefreshRemoteConfigFailedEvent(string errorMessage)
    {
        // Failure runs the same zone setup as success, so the zones are initialised either way;
        // only the status text differs.
        zyAd.InitBanner(bannnerZoneName);
        zyAd.HideBanner(bannnerZoneName);
        zyAd.InitInterstitial(interstitialZoneName);
        zyAd.InitVideo(videoZoneName);

        outputText.text = "聚合配置获取失败";
    }

    public void OnShowBannerButtonClicked()
    {
        zyAd.ShowBanner(bannnerZoneName);
    }

    public void OnHideBannerButtonClicked()
    {
        zyAd.HideBanner(bannnerZoneName);
    }

    public void OnShowInterstitialButtonClicked()
    {
        zyAd.ShowInterstitial(interstitialZoneName);
    }
    public void OnShowVideoButtonClicked()
    {
        zyAd.ShowVideo(videoZoneName);
    }
}
