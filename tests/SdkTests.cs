using System.Collections.Generic;
using LitJson;
using Xunit;
using static ZYAdAggregate;

public class SdkTests
{
    [Fact]
    public void AdConfigRoundTripsThroughItsShortKeys()
    {
        var platform = new ZYAGAdPlatformConfig { platfromId = ZYAGAdPlatformType.None, appId = "app", zoneId = "zone7", percentage = 40, priority = 2, enable = true };
        var global = new ZYAGGlobalConfig
        {
            configVersion = 3,
            useUmeng = 1,
            domainUrl = "http://localhost",
            zoneConfigs = new List<ZYAGAdZoneConfig> { new ZYAGAdZoneConfig { zoneName = "视频", zoneType = ZYAGAdZoneType.Video, plaformConfigs = new List<ZYAGAdPlatformConfig> { platform } } },
        };
        var json = new JsonData();
        json.SetJsonType(JsonType.Object);
        global.Encode(json);

        JsonData parsed = JsonMapper.ToObject(json.ToJson());
        Assert.Equal(3, (int)parsed["cf"]["vn"]);
        Assert.Equal(1, (int)parsed["cf"]["uu"]);
        Assert.Equal("http://localhost", (string)parsed["cf"]["du"]);
        var decoded = new ZYAGAdPlatformConfig();
        decoded.Decode(parsed["pf"][0]);
        Assert.Equal(("视频", ZYAGAdZoneType.Video, "app", "zone7", 40, 2), (decoded.zoneName, decoded.zoneType, decoded.appId, decoded.zoneId, decoded.percentage, decoded.priority));

        var empty = new ZYAGAdPlatformConfig();
        empty.Decode(JsonMapper.ToObject("{}"));
        Assert.Equal((string.Empty, 0), (empty.appId, empty.percentage));
    }
}
