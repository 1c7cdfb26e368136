/*
 * A lazily created singleton holds car textures and color schemes keyed by id. ACarScheme parses
 * two lists of key_value pairs separated by '|' into body and roof dictionaries. The getters
 * return filtered copies of those dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinManager
{
    private static SkinManager _instance;
    Dictionary<int, ACarTexture> CarTextureDict = new Dictionary<int, ACarTexture>();
    Dictionary<int, ACarScheme> CarSchemeDict = new Dictionary<int, ACarScheme>();
    private SkinManager()
    {
    }
    public static SkinManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkinManager();
                _instance.Init();
            }
            return _instance;
        }
    }
    private void Init()
    {
    }
    /// <summary>
    /// Builds a new dictionary, so callers cannot change the stored scheme. Negative keys are
    /// dropped: a scheme parsed from "-1_3|2_5" returns {2: 5}. An unknown id throws
    /// KeyNotFoundException.
    /// </summary>
    internal Dictionary<int, int> GetBodyColorIdForId(int id)
    {
        Dictionary<int, int> res = new Dictionary<int, int>();
        foreach (int key in CarSchemeDict[id].bodyColorDict.Keys)
        {
            if (key >= 0)
            {
                res.Add(key, CarSchemeDict[id].bodyColorDict[key]);
            }
        }
        return res;
    }
    internal Dictionary<int, int> GetRoofColorIdForId(int id)
    {
        Dictionary<int, int> res = new Dictionary<int, int>();
        foreach (int key in CarSchemeDict[id].roofColorDict.Keys)
        {
            if (key >= 0)
            {
                res.Add(key, CarSchemeDict[id].roofColorDict[key]);
            }
        }
        return res;
    }
}
public class ACarScheme
{
    public Dictionary<int, int> bodyColorDict = new Dictionary<int, int>();
    public Dictionary<int, int> roofColorDict = new Dictionary<int, int>();
    /// <summary>
    /// Example: "1_4|2_7" gives {1: 4, 2: 7}. A repeated key makes Add throw, an item without '_'
    /// throws on pair[1], and a non-number throws in int.Parse.
    /// </summary>
    public ACarScheme(string bodyNumbers, string roofNumbers)
    {
        string[] bodyItems = bodyNumbers.Split('|');
        foreach (string item in bodyItems)
        {
            string[] pair = item.Split('_');
            bodyColorDict.Add(int.Parse(pair[0]), int.Parse(pair[1]));
        }
        string[] roofItems = roofNumbers.Split('|');
        foreach (string item in roofItems)
        {
            string[] pair = item.Split('_');
            roofColorDict.Add(int.Parse(pair[0]), int.Parse(pair[1]));
        }
    }
}
public class ACarTexture
{
    public Texture2D plicetexture;
    public Texture2D normaltexture;
    public ACarTexture(Texture2D _plicetexture, Texture2D _normaltexture)
    {
        plicetexture = _plicetexture;
        normaltexture = _normaltexture;
    }
}
