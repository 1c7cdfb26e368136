/*
 * Exercises the game's SDK wrappers under xUnit, on a host that writes each platform call it
 * receives to the console. The areas covered are the ad-config JSON, the Android bridge and its
 * play timer, ZYTools' editor answers and messages, SDKTool's ad zones and rate hold, the purchase
 * manager, screenshot sharing, the Umeng JSON object and the two demo screens. Bridge traffic is
 * read by capturing Console output with Kit.Capture, and the engine is stepped with Host.Frame.
 * Non-public fields, events and constructors are reached by reflection. Kit.FreshSave points
 * persistent data at a new temp folder before tests that depend on saved values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static ZYAdAggregate;

public class SdkTests
{
    [Fact]
    public void AdConfigRoundTripsThroughItsShortKeys()
    {
        // zoneName and zoneType are left unset here; the zone supplies them when the platform is
        // encoded.
        var platform = new ZYAGAdPlatformConfig { platfromId = ZYAGAdPlatformType.None, appId = "app", zoneId = "zone7", percentage = 40, priority = 2, enable = true };
        var global = new ZYAGGlobalConfig
        {
            configVersion = 3,
            useUmeng = 1,
            domainUrl = "http://localhost",
            zoneConfigs = new List<ZYAGAdZoneConfig> { new ZYAGAdZoneConfig { zoneName = "视频", zoneType = ZYAGAdZoneType.Video, plaformConfigs = new List<ZYAGAdPlatformConfig> { platform } } },
        };
        // Encode writes its keys into the JsonData it is given, so the root is typed as an object
        // first.
        var json = new JsonData();
        json.SetJsonType(JsonType.Object);
        global.Encode(json);

        // Parsing the written text back means the asserts read what a reader of the JSON would
        // see. The global fields sit under "cf" with the short keys vn, uu and du.
        JsonData parsed = JsonMapper.ToObject(json.ToJson());
        Assert.Equal(3, (int)parsed["cf"]["vn"]);
        Assert.Equal(1, (int)parsed["cf"]["uu"]);
        Assert.Equal("http://localhost", (string)parsed["cf"]["du"]);
        var decoded = new ZYAGAdPlatformConfig();
        // The platform list is written under "pf". Its first entry decodes with the zone's name
        // and type as well as its own fields, so encoding copies each zone's name and type into
        // its platforms.
        decoded.Decode(parsed["pf"][0]);
        Assert.Equal(("视频", ZYAGAdZoneType.Video, "app", "zone7", 40, 2), (decoded.zoneName, decoded.zoneType, decoded.appId, decoded.zoneId, decoded.percentage, decoded.priority));

        var empty = new ZYAGAdPlatformConfig();
        // An empty object decodes to appId "" and percentage 0: missing keys fall back to defaults
        // instead of failing.
        empty.Decode(JsonMapper.ToObject("{}"));
        Assert.Equal((string.Empty, 0), (empty.appId, empty.percentage));
    }

    [Fact]
    public void AndroidSdkReachesTheBridgeAndAnswersJava()
    {
        // A new save folder, so the timer sees a first launch.
        Kit.FreshSave();
        var sdk = new GameObject("AndroidSDK").AddComponent<AndroidSDK>();
        // The first launch starts the timer, and the resume sent after Awake keeps it on.
        Assert.True(sdk.if_timing);
        // Prefix the host logs for calls made on the current activity.
        string activity = "Android com.unity3d.player.UnityPlayer.currentActivity.";
        string paid = null;
        string log = Kit.Capture(() =>
        {
            // The four strings are forwarded in order as Pay's arguments. The callback is held
            // until PayCallBack, below, hands it the result.
            sdk.Call_Pay("6", "code", "p1", "100", s => paid = s);
            sdk.ShowToast("hi");
#pragma warning disable CS0618
            // The dictionary becomes a java.util.HashMap with one put per entry, and that map is
            // passed to GA_Event.
            sdk.GA_Event("win", new Dictionary<string, string> { { "level", "3" } });
#pragma warning restore CS0618
            sdk.CAll_ShowBannerAd();
        });
        Assert.Contains(activity + "Pay(6, code, p1, 100)", log);
        Assert.Contains(activity + "ShowToast(hi)", log);
        Assert.Contains("Android java.util.HashMap.put(level, 3)", log);
        Assert.Contains(activity + "GA_Event(win, ", log);
        Assert.DoesNotContain("ShowBannerAd", log);
        sdk.PayCallBack("ok");
        Assert.Equal("ok", paid);

        // The flags are static and shared with other tests, so they are saved here and restored
        // after the ad checks.
        string[] flags = { AndroidSDK.BANNER, AndroidSDK.INTERSTITIAL, AndroidSDK.VIDEO };
        // "1" switches each ad kind on, so the four ad calls below reach the activity.
        AndroidSDK.BANNER = AndroidSDK.INTERSTITIAL = AndroidSDK.VIDEO = "1";
        var answers = new List<string>();
        log = Kit.Capture(() =>
        {
            sdk.CAll_ShowBannerAd();
            sdk.CAll_DestroyBannerAd();
            sdk.CAll_ShowInterstitialAd(b => answers.Add("click " + b));
            sdk.CAll_ShowVideoAd(b => answers.Add("video " + b));
        });
        foreach (string call in new[] { "ShowBannerAd()", "DestroyBannerAd()", "ShowInterstitialAd()", "ShowVideoAd()" })
        {
            Assert.Contains(activity + call, log);
        }
        // A click restores Time.timeScale to 1 even when it was 0.
        Time.timeScale = 0;
        sdk.OnInterstitialAdClick("1");
        Assert.Equal(1f, Time.timeScale);
        // A second click adds no answer: the interstitial callback is answered once, with True.
        sdk.OnInterstitialAdClick("1");
        sdk.VideoInitSucc("1");
        Assert.True(sdk.videoLoadAd);
        // The first video result ("0") answers False and clears videoLoadAd. The later "1" finds
        // no callback left, so answers holds one video entry.
        sdk.OnVideoAdCallBack("0");
        sdk.OnVideoAdCallBack("1");
        Assert.Equal(new[] { "click True", "video False" }, answers);
        Assert.False(sdk.videoLoadAd);
        // With video switched off, a successful init no longer marks a video as loaded.
        AndroidSDK.VIDEO = "0";
        sdk.VideoInitSucc("1");
        Assert.False(sdk.videoLoadAd);
        (AndroidSDK.BANNER, AndroidSDK.INTERSTITIAL, AndroidSDK.VIDEO) = (flags[0], flags[1], flags[2]);

        // Resuming reads the saved timing of 2 and shows it as 00:02, then counts down as
        // Update_ThreeMinutes runs.
        PlayerPrefs.SetInt("timing", 2);
        PlayerPrefs.SetInt("if_timing", 1);
        sdk.starttime = 125;
        sdk.gameObject.SendMessage("OnApplicationPause", false);
        Assert.Equal("00:02", sdk.ShowTime());
        int frames = 0;
        // The 100-frame cap stops the loop if the timer never switches off.
        while (sdk.if_timing && frames < 100)
        {
            Host.Frame();
            sdk.Update_ThreeMinutes();
            frames++;
            if (frames == 40)
            {
                Assert.Equal("00:01", sdk.ShowTime());
            }
        }
        // When timing ends, ShowTime shows starttime 125 seconds as 2 minutes 5 seconds, "02:05".
        Assert.InRange(frames, 60, 66);
        Assert.Equal("02:05", sdk.ShowTime());

        Assert.True(sdk.IsNetworking());
        string lang = Environment.GetEnvironmentVariable("LC_ALL");
        // IsTranslate follows the LC_ALL locale: true for zh_CN, false for en_US. The old value is
        // put back so later tests keep their locale.
        Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
        Assert.True(sdk.IsTranslate());
        Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
        Assert.False(sdk.IsTranslate());
        Environment.SetEnvironmentVariable("LC_ALL", lang);
#pragma warning disable CS0618
        // JudgeVersion answers true for "2.0" and false for "1.1.0".
        Assert.True(sdk.JudgeVersion("2.0"));
        Assert.False(sdk.JudgeVersion("1.1.0"));
#pragma warning restore CS0618
        UnityEngine.Object.DestroyImmediate(sdk.gameObject);
    }

    [Fact]
    public void ZYToolsAnswersInTheEditorAndRaisesItsMessages()
    {
        // Outside Android none of these calls reaches the bridge. GetParamOf answers "", IsCanRate
        // answers false and the second-review check answers false.
        var tools = new GameObject("ZYTools").AddComponent<ZYTools>();
        var heard = new List<string>();
        tools.kOnGetParamBack += m => heard.Add("param " + m);
        tools.kOnGetParamError += m => heard.Add("error " + m);
        tools.kOnGetAdGift += m => heard.Add("gift " + m);
        tools.kOnRateBlock += () => heard.Add("rate");
        tools.kOnRateTipOkBlock += () => heard.Add("ok");
        tools.kOnRateTipCancelBlock += () => heard.Add("cancel");
        tools.kOnBigPicOpen += () => heard.Add("open");
        tools.kOnBigPicClose += () => heard.Add("close");
        bool? review = null;
        string log = Kit.Capture(() =>
        {
            tools.Init("key", "android", "app");
            tools.RateWithTip("t", "m", "y", "n", "s");
            Assert.Equal(string.Empty, tools.GetParamOf("Banner"));
            Assert.False(tools.IsCanRate());
            tools.CheckSecondReviewStatus(b => review = b);
        });
        Assert.DoesNotContain("Android", log);
        Assert.False(review);

        // SendMessage calls the handlers by name, as the native side would. Each handler raises
        // the matching event and passes on its string, if it has one.
        GameObject go = tools.gameObject;
        go.SendMessage("GetParamBack", "x");
        go.SendMessage("GetParamError", "e");
        go.SendMessage("GetAdGift", "g");
        foreach (string message in new[] { "RateBlock", "RateTipOkBlock", "RateTipCancelBlock", "BigPicOpen", "BigPicClose" })
        {
            go.SendMessage(message);
        }
        Assert.Equal(new[] { "param x", "error e", "gift g", "rate", "ok", "cancel", "open", "close" }, heard);
        UnityEngine.Object.DestroyImmediate(go);
    }

    [Fact]
    public void SdkToolSetsUpZonesWithoutFillAndHoldsRatesDuringAds()
    {
        Kit.FreshSave();
        SDKTool tool = null;
        // Adding SDKTool also adds ZYTools and ZYAdAggregate to the same object, sets Instance and
        // starts the aggregate.
        string log = Kit.Capture(() => tool = new GameObject("SDK").AddComponent<SDKTool>());
        Assert.NotNull(tool.GetComponent<ZYTools>());
        Assert.NotNull(tool.GetComponent<ZYAdAggregate>());
        Assert.Same(tool, SDKTool.Instance);
        Assert.Contains("ZYAdAggregate.Init", log);

        // A failed parameter fetch still refreshes the Banner, Interstitial and Video configs. The
        // log expects a start and a failure warning for each of the three zones.
        log = Kit.Capture(() => tool.gameObject.SendMessage("GetParamError", "offline"));
        Assert.Contains("ZYAdAggregate.RefreshRemoteConfigs Banner,Interstitial,Video", log);
        Assert.Contains("聚合配置获取失败", log);
        foreach (string zone in new[] { "banner", "插屏", "视频" })
        {
            Assert.Contains("Warning: 正在获取" + zone + "广告", log);
            Assert.Contains("Warning: 获取" + zone + "广告失败", log);
        }
        // With no fill, no video is loaded and ShowBanner is not forwarded.
        Assert.False(SDKTool.VideoLoadSuccess());
        log = Kit.Capture(SDKTool.ShowBanner);
        Assert.DoesNotContain("ShowBanner", log);

        var answers = new List<bool>();
        // With no video ready, ShowVideo answers false at once.
        SDKTool.ShowVideo(answers.Add, null);
        Assert.Equal(new[] { false }, answers);
        // Rate returns true and holds its callback until RateBlock arrives, which then answers
        // true and sets Evaluated.
        Assert.True(SDKTool.Rate("ok", answers.Add));
        tool.gameObject.SendMessage("RateBlock");
        Assert.Equal(new[] { false, true }, answers);
        Assert.True(SDKTool.Evaluated);
        // While TimeScale.HangUp is set, Rate returns false, ShowVideo adds no answer and
        // RateBlock answers nothing, so the count stays at 2.
        TimeScale.HangUp = true;
        Assert.False(SDKTool.Rate("ok", answers.Add));
        SDKTool.ShowVideo(answers.Add, null);
        tool.gameObject.SendMessage("RateBlock");
        Assert.Equal(2, answers.Count);
        TimeScale.HangUp = false;

        // IsShowbanner 1 lets HideBanner reach the aggregate. ShowVideo only warns, and
        // ShowInterstitial is not forwarded before an interstitial has arrived.
        GameDefine.IsShowbanner = 1;
        log = Kit.Capture(() => { GameDefine.HideBanner(); GameDefine.ShowVideo(); GameDefine.ShowInterstitial(); });
        Assert.Contains("ZYAdAggregate.HideBanner banner", log);
        Assert.Contains("Warning: 显示视频广告", log);
        Assert.DoesNotContain("ZYAdAggregate.ShowInterstitial", log);
        var interstitial = new ZYAGAdPlatformConfig { zoneName = "插屏", zoneType = ZYAGAdZoneType.Interstitial };
        // Raising the received event marks the interstitial zone as ready.
        Raise(tool.ZyAd, "kAdReceivedEvent", interstitial);
        int closed = 0;
        // Showing the ad sets HangUp. The complete event calls the close callback once and clears
        // HangUp.
        log = Kit.Capture(() => SDKTool.ShowInterstitial(() => closed++, null));
        Assert.Contains("ZYAdAggregate.ShowInterstitial 插屏", log);
        Assert.True(TimeScale.HangUp);
        Raise(tool.ZyAd, "kAdCompleteEvent", interstitial);
        Assert.Equal((1, false), (closed, TimeScale.HangUp));
        UnityEngine.Object.DestroyImmediate(tool.gameObject);
    }

    [Fact]
    public void PurchaseManagerInitialisesDeclinesAndProcessesPurchases()
    {
        var go = new GameObject("Store");
        // The object stays inactive until idList and removeadsId are set, so initialisation sees
        // them.
        go.SetActive(false);
        var store = go.AddComponent<PurchaseManager>();
        store.idList = new[] { "gold100", "gold500" };
        store.removeadsId = "123";
        PurchaseManager.InternetAvailable = false;
        string log = Kit.Capture(() => go.SetActive(true));
        Assert.Contains("IAP初始化成功", log);
        Assert.True(PurchaseManager.InternetAvailable);
        // The products handed to the store controller are read by reflection. The test expects the
        // idList entries as consumables, in order, then removeadsId as a non-consumable.
        object controller = typeof(PurchaseManager).GetField("m_Controller", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var products = (IEnumerable<ProductDefinition>)controller.GetType().GetField("products", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
        Assert.Equal(new[] { ("gold100", ProductType.Consumable), ("gold500", ProductType.Consumable), ("123", ProductType.NonConsumable) }, products.Select(p => (p.id, p.type)));

        var bought = new List<string>();
        int failed = 0;
        store.success = bought.Add;
        store.failed = () => failed++;
        // This purchase is answered at once through failed, with nothing bought.
        store.OnPurchaseClicked("gold100");
        Assert.Equal((1, 0), (failed, bought.Count));

        store.isRestore = true;
        // Each processed purchase returns Complete and passes its id to success. isRestore stays
        // on for gold500 but is cleared by "123", the removeadsId.
        Assert.Equal(PurchaseProcessingResult.Complete, store.ProcessPurchase(Paid("gold500")));
        Assert.True(store.isRestore);
        store.ProcessPurchase(Paid("123"));
        Assert.False(store.isRestore);
        Assert.Equal(new[] { "gold500", "123" }, bought);

        // On this editor platform, restore logs that it is not supported and clears isRestore.
        log = Kit.Capture(store.OnRestore);
        Assert.Contains("触发恢复", log);
        Assert.Contains("恢复购买失败. 不支持这个平台. 当前平台 = LinuxEditor", log);
        Assert.False(store.isRestore);
        UnityEngine.Object.DestroyImmediate(go);
    }

    /// <summary>
    /// Raises one of the ad SDK's events as the SDK would when an ad arrives or ends.
    /// </summary>
    private static void Raise(ZYAdAggregate ad, string name, ZYAGAdPlatformConfig config)
    {
        ((AdEvent)typeof(ZYAdAggregate).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ad))(config);
    }

    /// <summary>
    /// A paid purchase, which only the store can make: built through its non-public constructors.
    /// </summary>
    private static PurchaseEventArgs Paid(string id)
    {
        // NonPublic | Instance lets Activator find the store's internal constructors. The product
        // is built from a consumable definition with the given id.
        object Make(Type type, params object[] args) => Activator.CreateInstance(type, BindingFlags.NonPublic | BindingFlags.Instance, null, args, null);
        object product = Make(typeof(Product), Make(typeof(ProductDefinition), id, ProductType.Consumable));
        return (PurchaseEventArgs)Make(typeof(PurchaseEventArgs), product);
    }

    [Fact]
    public void ShareWritesItsShotAndAnswersTheShareOnce()
    {
        Kit.FreshSave();
        // Two outputs: the shot in the temporary cache and Screenshot.png in persistent data.
        string shot = Path.Combine(Application.temporaryCachePath, "lastss.png");
        string screen = Application.persistentDataPath + "/Screenshot.png";
        var go = new GameObject("Share");
        // The serialized fields are filled before the object is enabled, as the Inspector would
        // have them.
        go.SetActive(false);
        var share = go.AddComponent<GALRALOR_Share>();
        Kit.Set(share, "targettexture", new RenderTexture(64, 32, 0));
        Kit.Set(share, "noShootShare", new Texture2D(8, 8));
        go.SetActive(true);
        Host.Frame();

        // OnShareImage writes Screenshot.png at 1080 by 1920.
        share.OnShareImage();
        Assert.Equal((1080, 1920), Kit.PngSize(screen));
        File.Delete(screen);
        // The same instance does not write the file again after it has been deleted. A new,
        // never-enabled instance writes it on its first OnShareUrl.
        share.OnShareUrl();
        Assert.False(File.Exists(screen));
        var fresh = new GameObject("Share2");
        fresh.SetActive(false);
        fresh.AddComponent<GALRALOR_Share>().OnShareUrl();
        Assert.True(File.Exists(screen));

        var calls = new List<string>();
        // The shot callback arrives within five frames, and the shot is saved at the render
        // texture's size, 64 by 32.
        share.StartShotScreen(() => calls.Add("ok"), () => calls.Add("fail"), () => calls.Add("shot"));
        for (int i = 0; i < 5 && calls.Count == 0; i++)
        {
            Host.Frame();
        }
        Assert.Equal(new[] { "shot" }, calls);
        Assert.Equal((64, 32), Kit.PngSize(shot));
        // After the first "Success" a repeated one adds nothing, while "Cancel" still answers
        // fail. Each callback is answered at most once per share.
        share.ShareCallBack("Success");
        share.ShareCallBack("Success");
        share.ShareCallBack("Cancel");
        Assert.Equal(new[] { "shot", "ok", "fail" }, calls);

        share.StartShotScreen(() => calls.Add("ok"), () => calls.Add("fail"), null);
        // Any result other than "Success", such as lowercase "cancel", answers fail.
        share.ShareCallBack("cancel");
        share.ShareCallBack("Success");
        Assert.Equal(new[] { "shot", "ok", "fail", "fail", "ok" }, calls);
        // A share without a shot writes the fallback picture; a later shot still fills its own
        // buffer.
        share.StartShotScreen(null, null);
        for (int i = 0; i < 3; i++)
        {
            Host.Frame();
        }
        // The fallback picture is 8 by 8.
        Assert.Equal((8, 8), Kit.PngSize(shot));
        share.StartShotScreen(null, null, () => calls.Add("shot"));
        for (int i = 0; i < 5 && calls.Count < 6; i++)
        {
            Host.Frame();
        }
        Assert.Equal((64, 32), Kit.PngSize(shot));
        // OpenComments opens a store address that ends in the id it is given.
        Assert.Contains("Application.OpenURL itms-apps://itunes.apple.com/app/id42", Kit.Capture(() => share.OpenComments("42")));
        UnityEngine.Object.DestroyImmediate(go);
        UnityEngine.Object.DestroyImmediate(fresh);
    }

    [Fact]
    public void UmengJsonObjectIsReadEditedPrintedAndSerialized()
    {
        // A node is indexed either by key or by position: obj[2] is "c". A position past the end
        // gives null, while a missing key gives a node tagged NullValue.
        var obj = Assert.IsType<Umeng.JSONObject>(Umeng.JSON.Parse("{\"a\":1,\"b\":\"x\",\"c\":{\"d\":true}}"));
        Assert.Equal("x", obj["b"].Value);
        Assert.Equal("true", obj[2]["d"].Value);
        Assert.Null(obj[3]);
        Assert.Equal(Umeng.JSONNodeType.NullValue, obj["missing"].Tag);
        Assert.Equal(3, obj.Count);
        // ToString separates entries with ", ".
        Assert.Equal("{\"a\":1, \"b\":\"x\", \"c\":{\"d\":true}}", obj.ToString());

        // Adding an existing key replaces its value. Adding a null key appends a fourth entry,
        // which prints as "null", and obj[1] replaces "b" by position.
        obj.Add("a", new Umeng.JSONData("2", Umeng.JSONNodeType.Number));
        obj.Add(null, null);
        obj[1] = new Umeng.JSONData("y", Umeng.JSONNodeType.String);
        Assert.Equal(4, obj.Count);
        Assert.Equal("2", obj["a"].Value);
        Assert.Equal("null", obj[3].ToString());
        // Remove by key, by index or by node returns the removed node, or null when nothing
        // matches. Only the null entry is left.
        Assert.Equal("y", obj.Remove("b").Value);
        Assert.Equal("2", obj.Remove(0).Value);
        Umeng.JSONNode c = obj["c"];
        Assert.Same(c, obj.Remove(c));
        Assert.Null(obj.Remove("b"));
        Assert.Null(obj.Remove(5));
        Assert.Null(obj.Remove(c));
        Assert.Equal(Umeng.JSONNodeType.NullValue, obj[0].Tag);
        Assert.Equal(1, obj.Count);

        var stream = new MemoryStream();
        // The asserts expect the binary form to open with byte 2, the entry count 1 and key "k",
        // followed by bytes 3 and 3 and value "v".
        Umeng.JSON.Parse("{\"k\":\"v\"}").Serialize(new BinaryWriter(stream));
        var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
        Assert.Equal((2, 1, "k"), ((int)reader.ReadByte(), reader.ReadInt32(), reader.ReadString()));
        Assert.Equal((3, 3, "v"), ((int)reader.ReadByte(), (int)reader.ReadByte(), reader.ReadString()));
    }

    [Fact]
    public void SdkDemoScreensFollowTheirEvents()
    {
        var adDemo = new GameObject("AdDemo");
        // Components and references are wired while inactive, so the demo starts with them set.
        adDemo.SetActive(false);
        var tools = adDemo.AddComponent<ZYTools>();
        var example = adDemo.AddComponent<ZYAdAggregateExample>();
        example.zyTools = tools;
        example.zyAd = adDemo.AddComponent<ZYAdAggregate>();
        example.outputText = new GameObject("Output").AddComponent<UnityEngine.UI.Text>();
        example.showBannerButton = new GameObject("Banner").AddComponent<UnityEngine.UI.Button>();
        example.hideBannerButton = new GameObject("Hide").AddComponent<UnityEngine.UI.Button>();
        example.showInterstitialButton = new GameObject("Interstitial").AddComponent<UnityEngine.UI.Button>();
        example.showVideoButton = new GameObject("Video").AddComponent<UnityEngine.UI.Button>();
        adDemo.SetActive(true);
        // The demo starts with its initialising text and its ad buttons disabled.
        Assert.Equal("正在初始化ZYSDK", example.outputText.text);
        Assert.False(example.showBannerButton.interactable || example.showVideoButton.interactable);
        var noFill = new List<string>();
        example.zyAd.kAdFailToReceiveEvent += config => noFill.Add(config.zoneName);
        // Parameters arriving trigger a refresh of all three zones. With no fill, each zone raises
        // kAdFailToReceiveEvent, the output shows the fetch failure and the video button stays
        // off.
        string log = Kit.Capture(() => adDemo.SendMessage("GetParamBack", "ok"));
        Assert.Contains("ZYAdAggregate.RefreshRemoteConfigs Banner,Interstitial,Video", log);
        Assert.Equal(new[] { "banner", "插屏", "视频" }, noFill);
        Assert.Equal("聚合配置获取失败", example.outputText.text);
        Assert.False(example.showVideoButton.interactable);

        var sdkDemo = new GameObject("SdkDemo");
        sdkDemo.SetActive(false);
        var demo = sdkDemo.AddComponent<ZYSDKExample>();
        demo.zyTools = sdkDemo.AddComponent<ZYTools>();
        // The output text is shared with the ad demo, so each check below reads the latest
        // message.
        demo.outputText = example.outputText;
        sdkDemo.SetActive(true);
        log = Kit.Capture(() =>
        {
            // In the editor these clicks do not reach the bridge.
            demo.OnZYSDKShowBigPicButtonClicked();
            demo.OnZYSDKRateButtonClicked();
        });
        Assert.DoesNotContain("Android", log);
        // Each message from the SDK replaces the output text with its own line.
        demo.OnZYSDKCheckSecondReviewButtonClicked();
        Assert.Equal("当前不处于复查状态", demo.outputText.text);
        sdkDemo.SendMessage("RateBlock");
        Assert.Equal("评论成功", demo.outputText.text);
        sdkDemo.SendMessage("BigPicClose");
        Assert.Equal("开屏广告已关闭", demo.outputText.text);
        sdkDemo.SendMessage("GetParamError", "down");
        Assert.Equal("在线参数错误", demo.outputText.text);
        UnityEngine.Object.DestroyImmediate(adDemo);
        UnityEngine.Object.DestroyImmediate(sdkDemo);
    }
}

/// <summary>
/// What several tests share: a save of their own, the console, Inspector fields and PNG sizes.
/// </summary>
static class Kit
{
    public static void FreshSave()
    {
        // Each call makes a new GUID-named folder under the temp directory, so the test gets
        // persistent data of its own.
        Host.SetPersistentDataPath(Path.Combine(Path.GetTempPath(), "ballgame-tests", Guid.NewGuid().ToString("N")));
    }

    public static string Capture(Action action)
    {
        // Console.Out is put back in finally, so a failing action does not leave later output
        // captured. The text written meanwhile is returned.
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    /// <summary>
    /// Sets a serialized field as the Inspector would.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        // The field is looked up on the runtime type, public or not, as a serialized private field
        // would be.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
    }

    /// <summary>
    /// The object at a path below the parent, made where missing.
    /// </summary>
    public static GameObject Child(GameObject parent, string path)
    {
        // Walks the slash-separated path one name at a time. A missing name is created and
        // parented with worldPositionStays false, so it sits at the parent's origin.
        Transform at = parent.transform;
        foreach (string name in path.Split('/'))
        {
            Transform next = at.Find(name);
            if (next == null)
            {
                next = new GameObject(name).transform;
                next.SetParent(at, false);
            }
            at = next;
        }
        return at.gameObject;
    }

    /// <summary>
    /// A ball of that score at that place, asleep (no messages), as the AI weighs it.
    /// </summary>
    public static Ball Ball(float score, Vector3 position)
    {
        var go = new GameObject("Ball");
        // The object is inactive before its components are added, so their messages do not run.
        go.SetActive(false);
        go.AddComponent<BallMovement>();
        Ball ball = go.AddComponent<Ball>();
        ball.Score = score;
        go.transform.position = position;
        return ball;
    }

    public static (int, int) PngSize(string path)
    {
        byte[] png = File.ReadAllBytes(path);
        // The first four bytes must be the PNG signature.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Width and height are big-endian ints at offsets 16 and 20, inside the IHDR chunk. A
        // width of 64, for example, reads as bytes 0, 0, 0, 64.
        int Read(int at) => (png[at] << 24) | (png[at + 1] << 16) | (png[at + 2] << 8) | png[at + 3];
        return (Read(16), Read(20));
    }
}
