/*
 * Holds ad zone settings in Unity-serializable form and turns each platform entry into a LitJson
 * object with short keys, or back again. A zone owns a list of platform configs. The platform's
 * zoneName, zoneType and zonePosId are NonSerialized, so Unity does not store them;
 * ZYAGGlobalConfig.Encode copies the zone's name and type onto each platform before calling
 * Encode. Decode sets every field, falling back to an empty string or zero when a key is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static ZYAdAggregate;
using UnityEngine;

[Serializable]
public class ZYAGAdZoneConfig {

    public bool useDefaultConfigs;
    public string zoneName;
    public ZYAGAdZoneType zoneType;

    /// <summary>
    /// ZYAGGlobalConfig.Encode overwrites each entry's zoneName and zoneType from this zone before
    /// encoding it.
    /// </summary>
    public List<ZYAGAdPlatformConfig> plaformConfigs;
}


[Serializable]
public class ZYAGAdPlatformConfig
{
    [NonSerialized]
    public string zoneName;
    [NonSerialized]
    public ZYAGAdZoneType zoneType;
    public ZYAGAdPlatformType platfromId;
    public string appId;
    public string zoneId;
    public int percentage;
    public int priority;
    public bool enable;
    [NonSerialized]
    public int zonePosId;

    public void Encode(LitJson.JsonData jsonData) {
        jsonData["pn"] = this.zoneName;
        jsonData["pi"] = (int)this.platfromId;
        jsonData["pk"] = this.appId;
        jsonData["ppk"] = this.zoneId;
        jsonData["pe"] = this.percentage;
        jsonData["or"] = this.priority;
        jsonData["pti"] = (int)this.zoneType;
        jsonData["pd"] = this.zonePosId;
    }

    /// <summary>
    /// Each key is checked before it is read, so a missing pi or pti yields the enum member whose
    /// value is 0, and missing strings become string.Empty rather than null.
    /// </summary>
    public void Decode(LitJson.JsonData jsonData) {
        // JsonData is viewed as IDictionary so that Contains can test for a key.
        IDictionary data = jsonData;
        this.zoneName = data.Contains("pn") ? ((string)jsonData["pn"]) : string.Empty;
        this.platfromId = (ZYAGAdPlatformType)(data.Contains("pi") ? ((int)jsonData["pi"]) : 0);
        this.appId = data.Contains("pk") ? ((string)jsonData["pk"]) : string.Empty;
        this.zoneId = data.Contains("ppk") ? ((string)jsonData["ppk"]) : string.Empty;
        this.percentage = data.Contains("pe") ? ((int)jsonData["pe"]) : 0;
        this.priority = data.Contains("or") ? ((int)jsonData["or"]) : 0;
        this.zoneType = (ZYAGAdZoneType)(data.Contains("pti") ? ((int)jsonData["pti"]) : 0);
        this.zonePosId = data.Contains("pd") ? ((int)jsonData["pd"]) : 0;
    }
}
