// Stand-in for the ZY ad aggregation SDK's Unity component, written for this game and compiled with
// it; there is no ad service. Refreshing the remote configs fails, a zone that is set up asks for an
// ad and gets none (no fill), no video is ever available, and showing or hiding is only logged.
using System.Linq;
using UnityEngine;

public class ZYAdAggregate : MonoBehaviour
{
    public enum ZYAGAdZoneType
    {
        Banner = 0,
        Interstitial = 1,
        Video = 2,
    }

    public enum ZYAGAdPlatformType
    {
        None = 0,
    }

    public delegate void RefreshRemoteConfigFailedEvent(string errorMessage);
    public delegate void RefreshRemoteConfigSucccessEvent();
    public delegate void AdEvent(ZYAGAdPlatformConfig config);

    public ZYAGGlobalConfig defaultGonfig;

    public event RefreshRemoteConfigFailedEvent kRefreshRemoteConfigFailedEvent;
    public event RefreshRemoteConfigSucccessEvent kRefreshRemoteConfigSucccessEvent;
    public event AdEvent kAdDisplayEvent;
    public event AdEvent kAdCompleteEvent;
    public event AdEvent kAdRequestEvent;
    public event AdEvent kAdSkippedEvent;
    public event AdEvent kAdReceivedEvent;
    public event AdEvent kAdFailToReceiveEvent;
    public event AdEvent kAdClickEvent;

    public void Init()
    {
        Debug.Log("ZYAdAggregate.Init");
    }

    public void RefreshRemoteConfigs(ZYAGAdZoneType[] zoneTypes)
    {
        Debug.Log("ZYAdAggregate.RefreshRemoteConfigs " + string.Join(",", zoneTypes));
        if (kRefreshRemoteConfigFailedEvent != null)
        {
            kRefreshRemoteConfigFailedEvent("no ad service");
        }
    }

    /// <summary>
    /// The zone's platform entry: the default config's entry for that zone name when it has one,
    /// else a bare entry of the given type.
    /// </summary>
    private ZYAGAdPlatformConfig Zone(string zoneName, ZYAGAdZoneType zoneType)
    {
        var zone = defaultGonfig == null || defaultGonfig.zoneConfigs == null ? null : defaultGonfig.zoneConfigs.FirstOrDefault(z => z.zoneName == zoneName);
        var config = zone != null && zone.plaformConfigs != null && zone.plaformConfigs.Count > 0 ? zone.plaformConfigs[0] : new ZYAGAdPlatformConfig();
        config.zoneName = zoneName;
        config.zoneType = zone != null ? zone.zoneType : zoneType;
        return config;
    }

    private void RequestWithoutFill(string zoneName, ZYAGAdZoneType zoneType)
    {
        ZYAGAdPlatformConfig config = Zone(zoneName, zoneType);
        if (kAdRequestEvent != null)
        {
            kAdRequestEvent(config);
        }
        if (kAdFailToReceiveEvent != null)
        {
            kAdFailToReceiveEvent(config);
        }
    }

    public void InitBanner(string zoneName)
    {
        RequestWithoutFill(zoneName, ZYAGAdZoneType.Banner);
    }

    public void InitInterstitial(string zoneName)
    {
        RequestWithoutFill(zoneName, ZYAGAdZoneType.Interstitial);
    }

    public void InitVideo(string zoneName)
    {
        RequestWithoutFill(zoneName, ZYAGAdZoneType.Video);
    }

    public bool IsVideoAvaliable(string zoneName)
    {
        return false;
    }

    public void ShowBanner(string zoneName)
    {
        Debug.Log("ZYAdAggregate.ShowBanner " + zoneName);
    }

    public void HideBanner(string zoneName)
    {
        Debug.Log("ZYAdAggregate.HideBanner " + zoneName);
    }

    public void ShowInterstitial(string zoneName)
    {
        Debug.Log("ZYAdAggregate.ShowInterstitial " + zoneName);
    }

    public void ShowVideo(string zoneName)
    {
        Debug.Log("ZYAdAggregate.ShowVideo " + zoneName);
    }
}
