/*
 * Holds a lazily built singleton that reads the "Name/NameFiles" text resource once and sorts its
 * records into four region lists. GenerateChineseWord picks a random entry from the list for the
 * requested region. Each entry is an AreaPerson holding an id, a region and a name.
 */
using System.Collections.Generic;
using UnityEngine;

public struct AreaPerson
{
    public int mId;
    public AreaCountry mArea;
    public string mName;
    public AreaPerson(int id, AreaCountry area, string name)
    {
        mId = id;
        mArea = area;
        mName = name;
    }
}

public class GenerateChineseWords
{
    static GenerateChineseWords _instance;

    List<AreaPerson> china = new List<AreaPerson>();
    List<AreaPerson> Korea = new List<AreaPerson>();
    List<AreaPerson> japan = new List<AreaPerson>();
    List<AreaPerson> west = new List<AreaPerson>();
    GenerateChineseWords()
    {
    }

    public static GenerateChineseWords Instance()
    {
        if (_instance == null)
        {
            _instance = new GenerateChineseWords();
            // LoadAsset runs only when the instance is first created, so the resource is parsed
            // once.
            _instance.LoadAsset();
        }
        return _instance;
    }

    void LoadAsset()
    {
        string str = Resources.Load<TextAsset>("Name/NameFiles").text;
        // Records are separated by '|' and fields by ','. For example, "1,China,A|2,Japan,B"
        // yields two records. Empty entries are dropped, so a trailing '|' adds no record.
        string[] records = str.Split(new string[] { "|" }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in records)
        {
            string[] fields = s.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            AreaPerson temp;
            // fields[0] is parsed as the id and fields[2] is the name. The area starts as None and
            // is set by the switch.
            temp = new AreaPerson(int.Parse(fields[0]), AreaCountry.None, fields[2]);
            switch (fields[1])
            {
                case ("China"):
                    // AreaPerson is a struct, so mArea must be set before Add, because the list
                    // stores a copy.
                    temp.mArea = AreaCountry.china;
                    china.Add(temp);
                    break;
                case ("Japan"):
                    temp.mArea = AreaCountry.japan;
                    japan.Add(temp);
                    break;
                case ("Korea"):
                    temp.mArea = AreaCountry.south_Korea;
                    Korea.Add(temp);
                    break;
                case ("Americia"):
                    temp.mArea = AreaCountry.west_Country;
                    west.Add(temp);
                    break;
                // Any record whose region label is not one of the four listed is skipped and
                // stored nowhere.
                default:
                    break;
            }
        }
    }

    //创建字符串
    public AreaPerson GenerateChineseWord(AreaCountry area)
    {
        AreaPerson temp;
        List<AreaPerson> _list;
        switch (area)
        {
            case AreaCountry.china:
                _list = china;
                break;
            case AreaCountry.japan:
                _list = japan;
                break;
            case AreaCountry.south_Korea:
                _list = Korea;
                break;
            // Any other area, including None and west_Country, draws from the west list.
            default:
                _list = west;
                break;
        }
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1.
        temp = _list[UnityEngine.Random.Range(0, _list.Count)];

        Debug.Log(temp.mArea + "/" + temp.mName);
        return temp;
    }
}
