using System;
using System.Collections.Generic;
using UnityEngine;
#if UNITY_ANDROID
using Umeng;
#endif
internal class GameDefine
{
    internal class Layer
    {
        internal const string DEFAULT = "Default";
        internal const string EATTING = "Eatting";
        internal const string FOOD    = "Food";
        internal const string HOLE    = "Hole";
    }

    public struct HoleGrowConfigs
    {
        private float size;
        private float radius;
        public HoleGrowConfigs(float _size, float _radius)
        {
            size = _size;
            radius = _radius;
        }

        public float Size
        {
            get
            {
                return size;
            }
        }

        public float Radius
        {
            get
            {
                return radius;
            }
        }
    }

    public struct KillConfigs
    {
        private int exp;
        private string tipCn;
        private string tipEn;
        public KillConfigs(int _exp, string _tipCn, string _tipEn)
        {
            exp = _exp;
            tipCn = _tipCn;
            tipEn = _tipEn;
        }

        public int Exp
        {
            get
            {
                return exp;
            }
        }

        public string TipCN
        {
            get
            {
                return tipCn;
            }
        }

        public string TipEN
        {
            get
            {
                return tipEn;
            }
        }
    }
    
    public static int currentLv;
    public static int currentLvExp;
    internal static Dictionary<int, int> SignConfig = new Dictionary<int, int>()
    {
        {1,40 },{2,60 },{3,100 },{4,150 },{5,200 },{6,250 }
    };

    #region game层
    internal static int ComboForwardSecond = 2;  //进一步连杀重置时间;
    internal static int ComboBackSecond = 10;  //退一步连杀重置时间;
    internal static int Car_PayCountRate = 1; //关卡内彩带系数
    internal static int Corlor_PayCountRate = 1; //关卡内配色方案系数
    #region 撞击伤害参数
    internal static float Damage_Impulse = 15f; //撞击伤害衰减上限
    internal static int DAMAGE_POINT = 50;
    internal static int HEAL_POINT = 25;
    internal static float Score_Probe_Size = 1.5f;
    internal static int PLAYER_MAX_HP = 100;
    internal static int ENEMY_MAX_HP = 60;
    #endregion
    public static float BallCrash_SizeDifference = 1f;
    public static bool showPoint = false;
    internal static int CheckpointCount = 30; //自动寻路父点数量设置
    /// <summary>
    /// 道具生成
    /// </summary>
    internal static float R1_size = 12;
    internal static float R1_radius = 2;
    internal static float R2_size = 15;
    internal static float R2_radius = 3;
    internal static float R3_size = 380;
    internal static float R3_radius = 4;
    internal static float R4_size = 400;
    internal static float R4_radius = 8;
    internal static float R5_size = 2400;
    internal static float R5_radius = 16;
    internal static float R6_size = 12800;
    internal static float R6_radius = 32;
    internal static float R7_size = 64000;
    internal static float R7_radius = 64;

    internal static HoleGrowConfigs[] HOLE_GROW_CONFIG =
    {
        new HoleGrowConfigs(R1_size,R1_radius),
        new HoleGrowConfigs(R2_size,R2_radius),
        new HoleGrowConfigs(R3_size,R3_radius),
        new HoleGrowConfigs(R4_size,R4_radius),
        new HoleGrowConfigs(R5_size,R5_radius),
        new HoleGrowConfigs(R6_size,R6_radius),
        new HoleGrowConfigs(R7_size,R7_radius),
    };
    internal static float ENEMY_SPAWN_AHEAD_RATE = 3f;  //敌方生成广播比率;
    public static float AIholeMinSize = 2;
    public static float AIholeMinSizeMultiple = 1;
    public static float AIholeMaxSize = 100;
    public static float AIholeMaxSizeMultiple = 50;

    internal static float HoleGrowRate = 0.6f; //大小影响增速
    internal static float HoleSpeedRate = 1.75f; //玩家时速相对于黑洞
    internal static float PlayerTime = 30; //玩家时间为30s;
    internal static float Score_Best = 0.25f;  //最小倍数奖励;
    internal static float Score_Rate = 0.05f; //每0.05倍奖励比例
    internal static float PlayerRadius = 1.5f;  //初始玩家半径

    #endregion
    #region 击杀奖励配置
    internal static int BonusExp = 5;
    internal static int K1_Exp = 10;
    internal static string K1_TipCn = "已经获得了第一滴血";
    internal static string K1_TipEn = "First_Blood";
    internal static int K2_Exp = 10;
    internal static string K2_TipCn = "已经达成了双杀";
    internal static string K2_TipEn = "Double_Kill";
    internal static int K3_Exp = 10;
    internal static string K3_TipCn = "已经达成了三杀";
    internal static string K3_TipEn = "Triple_Kill";
    internal static int K4_Exp = 10;
    internal static string K4_TipCn = "已经主宰比赛了";
    internal static string K4_TipEn = "Dominating";
    internal static int K5_Exp = 10;
    internal static string K5_TipCn = "已经杀人如麻";
    internal static string K5_TipEn = "Mega_Kill";
    internal static int K6_Exp = 10;
    internal static string K6_TipCn = "已经无人能档";
    internal static string K6_TipEn = "Unstoppable";
    internal static int K7_Exp = 10;
    internal static string K7_TipCn = "已经变态杀戮";
    internal static string K7_TipEn = "Wicked_Sick";
    internal static int K8_Exp = 10;
    internal static string K8_TipCn = "已经妖怪杀戮";
    internal static string K8_TipEn = "Monster_Kill";
    internal static int K9_Exp = 10;
    internal static string K9_TipCn = "像神一般的杀戮";
    internal static string K9_TipEn = "God_like";
    internal static int K10_Exp = 10;
    internal static string K10_TipCn = "已经超神了";
    internal static string K10_TipEn = "Holy_Shit";

    internal static KillConfigs[] Kill_CONFIG =
    {
        new KillConfigs(K1_Exp,K1_TipCn,K1_TipEn),
        new KillConfigs(K2_Exp,K2_TipCn,K2_TipEn),
        new KillConfigs(K3_Exp,K3_TipCn,K3_TipEn),
        new KillConfigs(K4_Exp,K4_TipCn,K4_TipEn),
        new KillConfigs(K5_Exp,K5_TipCn,K5_TipEn),
        new KillConfigs(K6_Exp,K6_TipCn,K6_TipEn),
        new KillConfigs(K7_Exp,K7_TipCn,K7_TipEn),
        new KillConfigs(K8_Exp,K8_TipCn,K8_TipEn),
        new KillConfigs(K9_Exp,K9_TipCn,K9_TipEn),
        new KillConfigs(K10_Exp,K10_TipCn,K10_TipEn),
    };
    #endregion

    public static int IsShowVideo = 1;
    public static int IsShowInterstitial = 1;
    public static int IsShowbanner = 0;
    public static int IsShowVideoCount = 4;
    public static int IsShowInterstitialCount = 2;
    public static int RateCount = 3;

    private static string rateTitle = "RATE US!|喜欢黑洞大作战吗?";
    private static string rateMessage = "Please give us a review.|请提出您的意见或建议，评价一下，我们会认真采纳！";
    private static string rateok = "Ok|去评价！";
    internal static string rateCancel = "No|以后再说";
    private static string rateBackStr = "Thank you for support!|感谢您的支持~比心~";

    internal static string RateTitle
    {
        get
        {
            string[] tmp = rateTitle.Split('|');
            if (SDKTool.Instance.IsTranslate())
            {
                return tmp[0];
            }
            else
            {
                return tmp[1];
            }
        }

        set
        {
            rateTitle = value;
        }
    }

    internal static string RateMessage
    {
        get
        {
            string[] tmp = rateMessage.Split('|');
            if (SDKTool.Instance.IsTranslate())
            {
                return tmp[0];
            }
            else
            {
                return tmp[1];
            }
        }

        set
        {
            rateMessage = value;
        }
    }

    internal static string Rateok
    {
        get
        {
            string[] tmp = rateok.Split('|');
            if (SDKTool.Instance.IsTranslate())
            {
                return tmp[0];
            }
            else
            {
                return tmp[1];
            }
        }

        set
        {
            rateok = value;
        }
    }

    internal static string RateCancel
    {
        get
        {
            string[] tmp = rateCancel.Split('|');
            if (SDKTool.Instance.IsTranslate())
            {
                return tmp[0];
            }
            else
            {
                return tmp[1];
            }
        }

        set
        {
            rateCancel = value;
        }
    }

    internal static string RateBackStr
    {
        get
        {
            string[] tmp = rateBackStr.Split('|');
            if (SDKTool.Instance.IsTranslate())
            {
                return tmp[0];
            }
            else
            {
                return tmp[1];
            }
        }

        set
        {
            rateBackStr = value;
        }
    }

    public static void ResultRate()
    {
    }

    public static void RateBack(bool isSuccess)
    {
        if (isSuccess)
        {
#if UNITY_ANDROID
            Analytics.Event("RateCount");
#endif
        }
    }
    public static int AppearFoodCount = 20;

    public static void Showbanner()
    {
        if (IsShowbanner == 1)
        {
            SDKTool.ShowBanner();
        }
    }

    public static void HideBanner()
    {
        if (IsShowbanner == 1)
        {
            SDKTool.HideBanner();
        }
    }

    public static void ShowInterstitial()
    {
        if (IsShowInterstitial == 1)
        {
            SDKTool.ShowInterstitial();
        }
    }

    public static void ShowVideo()
    {
        if (IsShowVideo == 1)
        {
            SDKTool.ShowVideo(Vido, ReficerVideo);
        }
    }

    static void Vido(bool ok)
    {
    }

    static void ReficerVideo()
    {
    }
    #region 视频角标显示
    internal static bool IsFocus = false;
#endregion
}
