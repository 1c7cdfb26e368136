/*
 * A Unity ScriptableObject asset that holds global ad settings and zone configs. Encode writes
 * them into the given JsonData: a cf object with the version, the Umeng flag and the domain, and a
 * pf array that flattens every platform entry of every zone into one list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ZYAGGlobalConfig : ScriptableObject {

    public int configVersion;
    public int useUmeng;
    public string domainUrl;
    public string bannerRefreshInterval;

    public List<ZYAGAdZoneConfig> zoneConfigs;


    public void Encode(JsonData jsonData) {
        JsonData config = new JsonData();
        config.SetJsonType(JsonType.Object);
        config["vn"] = configVersion;
        config["uu"] = useUmeng;
        config["du"] = domainUrl;
        jsonData["cf"] = config;
        JsonData ptArrary = new JsonData();
        ptArrary.SetJsonType(JsonType.Array);
        // A zone with an empty platform list adds nothing, so pf has one element per platform, not
        // per zone; with two zones of three platforms each, pf holds six objects.
        foreach (var zoneConfig in zoneConfigs) {
            foreach (var platformConfig in zoneConfig.plaformConfigs) {
                // These copies have to come before platformConfig.Encode, which reads both fields,
                // and they change the platform objects held by this asset.
                platformConfig.zoneName = zoneConfig.zoneName;
                platformConfig.zoneType = zoneConfig.zoneType;
                JsonData ptData = new JsonData();
                ptData.SetJsonType(JsonType.Object);
                platformConfig.Encode(ptData);
                ptArrary.Add(ptData);
            }
        }
        jsonData["pf"] = ptArrary;
    }
}
