/*
 * Singleton that coordinates a match. Init, reached through NewGame or NextLevel, builds the
 * scene, spawns the player and a ring of AI balls, and registers them with the name tags, the
 * indicator and the analyzer. It also wires every ball's OnDeath to OnDestroyBall. GameStart then
 * enables enemy movement and hands out the controllers, and GameEnd takes them away again. Start
 * fills a table of 19 cumulative, rounded experience thresholds.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏流程管理与协调器
/// </summary>
class GameMain : MonoBehaviour
{
    /// <summary>
    /// Awake stores only the first instance, so any later GameMain never becomes Instance.
    /// </summary>
    private static GameMain instance;

    /// <summary>
    /// 经验配置表
    /// </summary>
    [SerializeField]
    private Config[] expConfigs;

    private Int32 gameDeadNum;
    /// <summary>
    /// 游戏进度结果
    /// </summary>
    private GameResult result;
    /// <summary>
    /// 玩家死亡时的游戏结束
    /// </summary>
    internal GameEvent gameOver;
    /// <summary>
    /// 玩家击杀数
    /// </summary>
    internal int playerKillCount;
    /// <summary>
    /// 人机列表
    /// </summary>
    public List<Ball> enemys = new List<Ball>();
    public List<Ball> allBall = new List<Ball>();
    /// <summary>
    /// 等级
    /// </summary>
    internal int level;
    /// <summary>
    /// 敌人数量
    /// </summary>
    internal int EnermyCount;
    /// <summary>
    /// 人机分数
    /// </summary>
    private float aiScore;
    public string PlayerName = "玩家";
    /// <summary>
    /// 场景管理者
    /// </summary>
    public SceneManager sceneManager;

    private Ball player;
    private bool ifAppear = true;
    private float radius = 50;
    private float angle;

    public GameMain()
    {
    }
    /// <summary>
    /// 单例
    /// </summary>
    public static GameMain Instance
    {
        get
        {
            return instance;
        }
    }
    internal Config[] ExpConfigs
    {
        get
        {
            return expConfigs;
        }
    }

    private void Start()
    {
        expConfigs = new Config[19];
        for (int i = 0; i < 19; i++)
        {
            expConfigs[i] = new Config();
            // Each threshold adds the rounded previous one; for example i=0 gives 20, and i=1
            // gives 28.28 + 20 = 48.28, which rounds to 50.
            float exp = 20 * Mathf.Pow(1.414f, i);
            if (i > 0)
                exp += expConfigs[i - 1].exp;
            // digits approximates the digit count of exp; it is used to keep only the two leading
            // significant digits.
            int digits = Mathf.RoundToInt(Mathf.Log10(exp) + 0.5f);
            // For example, exp 1234 gives digits 4, so it is rounded to the nearest hundred: 1200.
            // Values below 1000 are rounded to the nearest ten instead.
            if (digits > 2)
                exp = Mathf.RoundToInt(exp / Mathf.Pow(10, digits - 2)) * Mathf.Pow(10, digits - 2);
            else
                exp = Mathf.RoundToInt(exp / 10) * 10;
            // exp is already rounded, so converting it to an int keeps the same value.
            expConfigs[i].exp = Mathf.RoundToInt(exp);
        }
    }
    /// <summary>
    /// 游戏死亡人数
    /// </summary>
    internal Int32 GameDeadNum
    {
        get
        {
            return gameDeadNum;
        }
        set
        {
            gameDeadNum = value;
        }
    }

    internal Ball Player
    {
        get
        {
            return player;
        }
        set
        {

            // The outgoing player loses its controller before the reference is replaced; assigning
            // null through the setter does not call OnReset.
            if (player != null)
            {
                player.Movement.Controller = null;
            }
            player = value;


        }
    }
    public  float AllSocre
    {
        get { 
            return sceneManager.AllSocre;
        }
       
    }
    internal void OnreachedAchievementReward(Reward_Achievement reward_Achievement)
    {
    }
    public float AISocre
    {
        get
        {
            // Only the balls still in enemys are summed, since OnDestroyBall removes dead ones.
            float ai = 0f;
            foreach (Ball item in enemys)
            {
                ai += item.Score;
            }
                return ai;
        }

    }
    /// <summary>
    /// 获取或设置游戏关卡结局状态
    /// </summary>
    internal GameResult Result
    {
        get
        {
            return result;
        }
        set
        {
            result = value;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
     
    }

    public void Init()
    {
        // Name titles and the ball list are cleared before anything is spawned, so nothing from
        // the previous round stays registered.
        NameManager.Instance.NameList.Clear();
        allBall.Clear();
        GameDeadNum = 0;
        aiScore = 0f;
        playerKillCount = 0;
        Instance.NewScene();
        // The player spawns at (-30,0,-30), which is also the center of the enemy ring.
        Player = NewPlayer();
        Player.Init();
        Player.gameObject.SetActive(true);
        allBall.Add(Player);
        Player.OnDeath = new GameEvent<Ball>(OnDestroyBall);
        NameManager.Instance.AddNameTitle(Player);
        NewAI();
        // The analyzer receives allBall only after the enemies have been added, so it sees every
        // ball of the round.
        Analyzed.Instance().InitAIBall(allBall);
    }
    internal void NewScene()
    {
        sceneManager.NewScene(true);
    }
    internal Ball NewPlayer()
    {
        var player = PlayerManager.Instance.Creat(0, (Vector3.back + Vector3.left) * 30f, Vector3.zero);
        player.KillEnermy = new GameEvent<int>(PlayerKillEnermy);
        // The player's skin comes from the saved skin id.
        SkinChangeManager.Instance.ChangeSkin(player.gameObject, SkinChangeManager.Instance.GetSkin(GameSave.Instance.ChangeSkinId));
        return player;
    }
    private void PlayerDeath(Ball t)
    {
        Debug.Log("gameOver" + t);

        if (null != gameOver)
        {
            Debug.Log(gameOver);
            gameOver();
        }
      
    }
    /// <summary>
    /// 记录玩家击杀数
    /// </summary>
    private void PlayerKillEnermy(int killcount)
    {
        playerKillCount = killcount;
    }
    private void NewAI()
    {
        // Random.Range with integers excludes the maximum, so level 1 always gives 6 enemies and
        // level 3 gives 6 or 7; the count is capped at 25.
        EnermyCount = UnityEngine.Random.Range(6, 6 + level);
        EnermyCount = Mathf.Min(25, EnermyCount);
        Vector3 centerPoint = (Vector3.back + Vector3.left) * 30f;

        for (int i = 0; i < EnermyCount; i++)
        {
            //计算圆圈上点的位置
            float x = centerPoint.x + radius * Mathf.Cos(360 * i / EnermyCount * 3.14f / 180);
            // 360 * i / EnermyCount is integer division, so angles are truncated; for example with
            // 7 enemies, i = 1 gives 51 degrees, placed 50 units from the center.
            float z = centerPoint.z + radius * Mathf.Sin(360 * i / EnermyCount * 3.14f / 180);

            Ball Enemy = EnemyManager.Instance.Creat(0, new Vector3(x, 0, z), Vector3.zero);
            SkinChangeManager.Instance.ChangeSkin(Enemy.gameObject, SkinChangeManager.Instance.GetSkin(UnityEngine.Random.Range(0, SkinChangeManager.Instance.SkinCount)));
            enemys.Add(Enemy);
            allBall.Add(Enemy);
            // Enemy movement stays off until GameStart, so the AI balls wait in place.
            Enemy.Movement.enabled = false;
            Enemy.OnDeath = new GameEvent<Ball>(OnDestroyBall);
            Enemy.Score = 0;
            NameManager.Instance.AddNameTitle(Enemy);
            
        }
        //指示器开启
        ifAppear = MonsterIndicator.Instance.OnstartPlayer(Player.transform);
        foreach (var item in Instance.enemys)
        {
            MonsterIndicator.Instance.OnScreen(ifAppear, item);
        }
        //透明门显示
        Transparent.Instance.InitTransParent(allBall);
    }
    public void GameStart()
    {
        foreach (var item in enemys)
        {
            item.Movement.enabled = true;
            // Assigning the AIController calls its OnStart, which starts its decision coroutine.
            item.Movement.Controller = item.GetComponent<AIController>();
        }
        Player.Movement.Controller = Joystick.Instance;
    }
    void Update()
    {

    }
    private void OnDestroyBall(Ball ball)
    {
        this.allBall.Remove(ball);
        // Enemies just leave the lists; the player's death raises gameOver, then the controller
        // and the Player reference are cleared.
        if (ball != Player)
        {
            this.enemys.Remove(ball);

        }
        else
        {
            PlayerDeath(ball);
            //销毁限制
            Player.Movement.Controller = null;
            Player = null;
        }
    }

    public void NewGame()
    {
        level = 1;
        Init();
    }

    public void GameEnd()
    {
        foreach (var item in enemys)
        {
            item.Movement.enabled = false;
            (item.Movement.Controller as AIController).Enable = false;
            // Enemies are halted and their AI flag is cleared before the controller is detached.
            item.Movement.Controller = null;
        }
        ifAppear = false;
    }

    public void NextLevel()
    {
        // The previous round's balls are crushed first, with gameOver set aside so the player's
        // crash does not end the match; this takes their name tags and enemys entries with them.
        GameEvent over = gameOver;
        gameOver = null;
        EnemyManager.Instance.DestoryAll();
        PlayerManager.Instance.DestoryAll();
        gameOver = over;
        // level is raised before Init, so NewAI spawns enemies for the new level.
        level++;
        Init();
        // The camera is reset after the new player exists and before the controllers are handed
        // out.
        CameraMove.Instance.Reset();
        GameStart();
    }

    /// <summary>
    /// 关卡结局
    /// </summary>
    public enum GameResult
    {
        None,
        Win,
        Lose
    }

    /// <summary>
    /// 经验配置
    /// </summary>
    [System.Serializable]
    public class Config
    {
        /// <summary>
        /// The cumulative experience needed for this step, rounded to two significant digits (or to
        /// tens below 1000).
        /// </summary>
        public int exp;
    }
}
