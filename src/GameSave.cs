/*
 * Keeps settings and progress on the device through PlayerPrefs behind one lazily created
 * instance. Most getters read storage on every call, with the private fields only caching the last
 * read or write; most setters write and call PlayerPrefs.Save at once, and several skip the write
 * when the value is unchanged. Sound and music changes are announced through events, and setting
 * Exp also recomputes PlayerLevel.
 */
using System;
using System.Globalization;
using UnityEngine;

public class GameSave
{
    private static GameSave _instance;
    private GameSave()
    { }
    public static GameSave Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameSave();
            }
            return _instance;
        }
    }
    private int id;
    /// <summary>
    /// 上一次玩的坦克Id
    /// </summary>
    public int CurrentCarId
    {
        get
        {
            id = PlayerPrefs.GetInt("CurrentCarId", 0);
            return id;
        }
        set
        {
            id = value;
            PlayerPrefs.SetInt("CurrentCarId", value);
            PlayerPrefs.Save();
        }
    }

    private int diamonds;
    /// <summary>
    /// 可用钻石的个数
    /// </summary>
    public int DiamondCount
    {
        get
        {
            diamonds =PlayerPrefs.GetInt("DiamondCount", 0);
            return diamonds;
        }
        set
        {
            // Reads the stored count first, so the write happens only when the new value differs
            // from what is on disk.
            diamonds=DiamondCount;
            if (value != diamonds)
            {
                PlayerPrefs.SetInt("DiamondCount", value);
                PlayerPrefs.Save();
                diamonds = value;
            }
        }
    }

    private bool gameVoice;
    /// <summary>
    /// 游戏音效标记
    /// </summary>
    public bool GameVoice
    {
        get
        {
            // Booleans are stored as bool.ToString strings and read back with bool.Parse; a
            // missing key yields true.
            gameVoice = bool.Parse(PlayerPrefs.GetString("GameVoice", true.ToString()));
            return gameVoice;
        }
        set
        {
            // Compares with the stored flag and writes only on change, but always raises
            // OnVoiceChange with the resulting value, even when nothing changed.
            gameVoice = GameVoice;
            if (gameVoice != value)
            {
                PlayerPrefs.SetString("GameVoice", value.ToString());
                PlayerPrefs.Save();
                gameVoice = value;
            }
            if (OnVoiceChange != null)
            {
                OnVoiceChange(gameVoice);
            }
        }
    }
    internal GameEvent<bool> OnVoiceChange;
    private bool gameMusic;
    /// <summary>
    /// 游戏音乐标记
    /// </summary>
    public bool GameMusic
    {
        get
        {

            gameMusic = bool.Parse(PlayerPrefs.GetString("GameMusic", true.ToString()));
            return gameMusic;
        }
        set
        {
            // Same as GameVoice: write on change, then always notify OnMusicChange.
            gameMusic = GameMusic;
            if (gameMusic != value)
            {
                PlayerPrefs.SetString("GameMusic", value.ToString());
                PlayerPrefs.Save();
                gameMusic = value;
            }
            if (OnMusicChange != null)
            {
                OnMusicChange(gameMusic);
            }
        }
    }
    internal GameEvent<bool> OnMusicChange;

    private int rateCount;
    internal int RateCountForDay
    {
        get
        {
            rateCount = PlayerPrefs.GetInt("RateCountForDay",0);
            return rateCount;
        }
        set
        {
            // Refreshes from storage before comparing, so an equal value skips the write.
            rateCount = RateCountForDay;
            if (rateCount != value)
            {
                PlayerPrefs.SetInt("RateCountForDay", value);
                PlayerPrefs.Save();
                rateCount = value;
            }
        }
    }
    private DateTime nowDay;

    internal DateTime NowDays
    {
        get
        {
            // With nothing stored the default is two days ago, so the first set always counts as a
            // new day.
            nowDay = DateTime.Parse(PlayerPrefs.GetString("NowDays", DateTime.Now.AddDays(-2).ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            return nowDay;
        }
        set
        {
            // Writes only when stored and new times fall on different calendar days, in either
            // direction, and then also increments LoginCount; a stored 22:00 and a new 09:00 the
            // next morning count as a new day. Dates are written and read in the invariant
            // culture's format, so a change of the device's language keeps them readable.
            nowDay = NowDays;
            TimeSpan storedDay = new TimeSpan(nowDay.Date.Ticks);
            TimeSpan newDay = new TimeSpan(value.Date.Ticks);
            TimeSpan span = storedDay.Subtract(newDay).Duration();
            Debug.Log(span.Days);
            if (span.Days >= 1)
            {
                LoginCount++;
                PlayerPrefs.SetString("NowDays", value.ToString(CultureInfo.InvariantCulture));
                PlayerPrefs.Save();
                nowDay = value;
            }
        }
    }

    private DateTime rateShowTime;
    public DateTime RateShowTime
    {
        get
        {
            // Refreshes the cache only when the key exists; otherwise returns the cached value,
            // which starts as default(DateTime).
            if (PlayerPrefs.HasKey("RateShowTime"))
            {
                Instance.rateShowTime = DateTime.Parse(PlayerPrefs.GetString("RateShowTime"), CultureInfo.InvariantCulture);
            }
            return Instance.rateShowTime;
        }
        set
        {
            if (Instance.rateShowTime != value)
            {
                Instance.rateShowTime = value;
                PlayerPrefs.SetString("RateShowTime", Instance.rateShowTime.ToString(CultureInfo.InvariantCulture));
                PlayerPrefs.Save();
            }
        }
    }

    private string name;
    /// <summary>
    /// 用户昵称
    /// </summary>
    public string SaveName
    {
        get
        {
            // Falls back to the default name when none is stored.
            name = PlayerPrefs.GetString("Name", "玩家");
            return name;
        }
        set
        {
            name = value;
            PlayerPrefs.SetString("Name", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 上一把排名
    /// </summary>
    int tempRank = 500;
    /// <summary>
    /// Static, routed through the shared instance; the getter gives 0 when nothing is stored, and
    /// the setter writes on every call.
    /// </summary>
    public static int TempRank
    {
        get
        {
            Instance.tempRank = PlayerPrefs.GetInt("TempRank", 0);
            return Instance.tempRank;
        }
        set
        {
            if (Instance.tempRank != value)
            {
                Instance.tempRank = value;
            }
            PlayerPrefs.SetInt("TempRank", Instance.tempRank);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 经验
    /// </summary>
    int exp = 500;
    public static int Exp
    {
        get
        {
            Instance.exp = PlayerPrefs.GetInt("Exp", 0);
            return Instance.exp;
        }
        set
        {
            if (Instance.exp != value)
            {
                Instance.exp = value;
                PlayerPrefs.SetInt("Exp", Instance.exp);
                PlayerPrefs.Save();
                // PlayerLevel becomes the index of the first ExpConfigs entry whose exp exceeds
                // the new value: with thresholds 100, 300 and 600, an exp of 250 gives level 1. At
                // or above the last threshold, PlayerLevel keeps its old value.
                for (int i = 0; i < GameMain.Instance.ExpConfigs.Length; i++)
                {
                    if (Instance.exp < GameMain.Instance.ExpConfigs[i].exp)
                    {
                        Instance.PlayerLevel = i;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 可以变换的皮肤
    /// </summary>
    private int skinid;
    public int ChangeSkinId
    {
        get
        {
            skinid = PlayerPrefs.GetInt("ChangeSkinId", 0);
            return skinid;
        }
        set
        {
            skinid = value;
            PlayerPrefs.SetInt("ChangeSkinId", value);
            PlayerPrefs.Save();
        }
    }
    internal string CompeleteAchievement
    {
        get
        {
            if (PlayerPrefs.HasKey("CompeleteAchievement"))
            {
                return PlayerPrefs.GetString("CompeleteAchievement", string.Empty);
            }
            return string.Empty;
        }
        set
        {
            // Writes without PlayerPrefs.Save, so the value reaches disk at the next Save from
            // another setter or when Unity saves on quit.
            if (value != CompeleteAchievement)
            {
                PlayerPrefs.SetString("CompeleteAchievement", value);
            }
        }
    }

    /// <summary>
    /// 可领取的成就ID
    /// </summary>
    private int receivedRewardID;


    /// <summary>
    /// 玩游戏的次数
    /// </summary>
    private int playeGameCOunt;
    internal int PlayeGameCOunt
    {
        get
        {
            // Refreshes the cache only when the key exists, and the setter compares with that
            // cache, so a value equal to it is not written.
            if (PlayerPrefs.HasKey("PlayeGameCOunt"))
            {
                playeGameCOunt =PlayerPrefs.GetInt("PlayeGameCOunt",0);
            }
            return playeGameCOunt;
        }
        set
        {
            if (playeGameCOunt != value)
            {
                playeGameCOunt = value;
                PlayerPrefs.SetInt("PlayeGameCOunt", playeGameCOunt);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// 第一名的次数
    /// </summary>
    private int firstCount;
    internal int FirstCount
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstCount"))
            {
                firstCount = PlayerPrefs.GetInt("FirstCount", 0);
            }
            return firstCount;
        }
        set
        {
            if (firstCount != value)
            {
                firstCount = value;
                PlayerPrefs.SetInt("FirstCount", firstCount);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// 击杀次数
    /// </summary>
    private int killCount;
    internal int KillCount
    {
        get
        {
            killCount = PlayerPrefs.GetInt("KillCount", 0);
            return killCount;
        }
        set
        {
            // Compares with the field as last read or written; the getter refreshes it from
            // storage.
            if (killCount != value)
            {
                killCount = value;
                PlayerPrefs.SetInt("KillCount", killCount);
                PlayerPrefs.Save();
            }
        }
    }
    private int playerLevel;
    internal int PlayerLevel
    {
        get
        {
            playerLevel = PlayerPrefs.GetInt("PlayerLevel", 0);
            return playerLevel;
        }
        set
        {
            if (playerLevel != value)
            {
                playerLevel = value;
                PlayerPrefs.SetInt("PlayerLevel", playerLevel);
                PlayerPrefs.Save();
            }
        }
    }
    private int loginCount;
    internal int LoginCount
    {
        get
        {
            loginCount = PlayerPrefs.GetInt("LoginCount",0);
            return loginCount;
        }
        set
        {
            if (loginCount != value)
            {
                loginCount = value;
                PlayerPrefs.SetInt("LoginCount", loginCount);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// 购买的金色皮肤
    /// </summary>
    public string GotGoldSkin
    {
        get
        {
            if (PlayerPrefs.HasKey("GotGoldSkin"))
            {
                return PlayerPrefs.GetString("GotGoldSkin", string.Empty);
            }
            return string.Empty;
        }
        set
        {
            // Like CompeleteAchievement: written only when different from the stored string, with
            // no Save call.
            if (value != GotGoldSkin)
            {
                PlayerPrefs.SetString("GotGoldSkin", value);
            }
        }
    }
}
