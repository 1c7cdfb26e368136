/*
 * Loads item tables from text assets under Resources into one dictionary per table, keyed by row
 * ID. TableManager.Load must run before Instance is used. It reads each table file, skips lines
 * that start with '#', and builds one row object per line, keeping the first row for each ID.
 * HoleTable and MarkerTable split a row on commas, load the prefab it names, and keep a hidden
 * instance under a static root object.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ATableBase
{
    protected int _ID;
    public int ID
    {
        get
        {
            return _ID;
        }
    }
}
public class HoleTable : ATableBase
{
    /// <summary>
    /// Each class has its own static root, so HoleTable and MarkerTable create two separate objects
    /// that share the same name.
    /// </summary>
    private static GameObject root;
    private GameObject model;


    /// <summary>
    /// Example row "3,Ball3" gives ID 3 and loads "Prefab/Ball3".
    /// </summary>
    public HoleTable(string config)
    {
        string[] info = config.Split(',');
        _ID = int.Parse(info[0]);
        GameObject origianlSkin = Resources.Load<GameObject>("Prefab/" + info[1]);
        model = GameObject.Instantiate<GameObject>(origianlSkin, Root.transform);
        // The instance is kept inactive and serves as a hidden model for callers to read.
        model.SetActive(false);
    }
    public static GameObject Root
    {
        get
        {
            if (root == null)
            {
                root = new GameObject("CarTable");
            }
            return root;
        }
    }
    public GameObject Model
    {
        get
        {
            return model;
        }
    }
}
public class MarkerTable : ATableBase
{
    private static GameObject root;
    private GameObject model;


    /// <summary>
    /// Reads the third column, so the row "3,Ball3,Mark3" loads "UI/Mark3"; rows need at least
    /// three columns here.
    /// </summary>
    public MarkerTable(string config)
    {
        string[] info = config.Split(',');
        _ID = int.Parse(info[0]);
        GameObject origianlSkin = Resources.Load<GameObject>("UI/"+info[2]);
        model = GameObject.Instantiate<GameObject>(origianlSkin, Root.transform);
        model.SetActive(false);
    }
    public static GameObject Root
    {
        get
        {
            if (root == null)
            {
                root = new GameObject("CarTable");
            }
            return root;
        }
    }
    public GameObject Model
    {
        get
        {
            return model;
        }
    }
}

class TableManager
{
    static TableManager instance;
    Dictionary<Tables, Dictionary<int, ATableBase>> tableDict = new Dictionary<Tables, Dictionary<int, ATableBase>>();
    private TableManager()
    {
        // Both tables are loaded eagerly and parsed from their files.
        tableDict.Add(Tables.ball,LoadTabel(Tables.ball));
        tableDict.Add(Tables.Marker, LoadTabel(Tables.Marker));
    }
    /// <summary>
    /// A table that was never loaded gives an empty array, not null.
    /// </summary>
    public int[] GetTableIDs(Tables table)
    {
        List<int> res = new List<int>();
        if (tableDict.ContainsKey(table))
        {
            res.AddRange(tableDict[table].Keys);
        }
        return res.ToArray();
    }
    public ATableBase GetTableItem(Tables table, int ID)
    {
        ATableBase res = null;
        if (tableDict.ContainsKey(table) && tableDict[table].ContainsKey(ID))
        {
            res = tableDict[table][ID];
        }
        return res;
    }
    public static TableManager Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Running it again does nothing; Instance is null until the first call.
    /// </summary>
    public static void Load()
    {
        if (instance == null)
        {
            instance = new TableManager();
        }
    }
    /// <summary>
    /// Both tables read the same file and differ only in the columns they use; an unknown table
    /// gives an empty path.
    /// </summary>
    private string GetPath(Tables table)
    {
        switch (table)
        {
            case Tables.ball:
                return "Text/CarsFile";
            case Tables.Marker:
                return "Text/CarsFile";
        }
        return string.Empty;
    }

    private Dictionary<int, ATableBase> LoadTabel(Tables table)
    {
        Dictionary<int, ATableBase> res = new Dictionary<int, ATableBase>();

        TextAsset textAsset = Resources.Load<TextAsset>(GetPath(table));
        // Splitting on both CR and LF with RemoveEmptyEntries handles either line ending and drops
        // blank lines.
        string[] lines = textAsset.text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (var line in lines)
        {
            // Only a '#' as the very first character marks a comment; a line with leading spaces
            // is still parsed.
            if (line.IndexOf("#") == 0) continue;
            ATableBase _base = LoadConfig(table, line);
            // A duplicate ID keeps the first row; the later row's constructor has still run and
            // created its hidden model.
            if (_base != null && !res.ContainsKey(_base.ID))
            {//表格的唯一标签
                res.Add(_base.ID, _base);
            }
        }
        return res;
    }


    private ATableBase LoadConfig(Tables table, string config)
    {
        switch (table)
        {
            case Tables.ball:
                return new HoleTable(config);
            case Tables.Marker:
                return new MarkerTable(config);
        }
        return null;
    }
}
