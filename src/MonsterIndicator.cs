/*
 * Shows pointers toward opponent balls that are off screen. OnScreen(true, ball) registers an
 * IndicatorMonster for the ball, takes a free pointer from a pool and attaches a
 * VisibleOrInvisible to the ball's body. OnScreen(false) or Dispose removes that entry again.
 * Opponents are keyed by the integer parsed from their transform name, and a pointer named "-1"
 * counts as free. Update drives every registered IndicatorMonster each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonsterIndicator : MonoBehaviour
{
    public Transform player;
    public Camera uiCam;
    RectTransform canvasRect;
    private static MonsterIndicator _instance;
    public int disFromPlayer = 10;
    Dictionary<int, VisibleOrInvisible> visibleOrs = new Dictionary<int, VisibleOrInvisible>();
    public static MonsterIndicator Instance
    {
        get
        {
            return _instance;
        }
    }
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            // Looks up objects named "Canvas" and "UICamera", then creates one hidden pointer from
            // Resources "UI/Pointer" to serve as the pool's first element.
            canvasRect = GameObject.Find("Canvas").GetComponent<RectTransform>();
            uiCam = GameObject.Find("UICamera").GetComponent<Camera>();
            GameObject Indicator = Resources.Load<GameObject>("UI/Pointer");
            var target = GameObject.Instantiate<GameObject>(Indicator, transform);
            target.SetActive(false);
            indicatorList.Add(target.transform);
        }
    }
    [SerializeField]
    List<Transform> indicatorList = new List<Transform>();
    /// <summary>
    /// 在外面的怪物
    /// </summary>
    [SerializeField]
    public Dictionary<int, IndicatorMonster> outScreenMonsters = new Dictionary<int, IndicatorMonster>();

    internal bool OnstartPlayer(Transform mplayer)
    {
        player = mplayer;
        return true;
    }
    /// <summary>
    /// 删除怪物
    /// </summary>
    /// <param name="enermy"></param>
    internal void Dispose(Ball enermy)
    {
        // The ball's transform name must parse as an integer, or int.Parse throws.
        int Id = int.Parse(enermy.transform.name);
        if (outScreenMonsters.ContainsKey(Id))
        {
            // Destroys the VisibleOrInvisible component attached to the ball's body.
            Destroy(visibleOrs[Id]);
            visibleOrs.Remove(Id);
            outScreenMonsters[Id].Dispose();
            outScreenMonsters.Remove(Id);
        }
    }
    /// <summary>
    /// 自己更新不用动
    /// </summary>
    private void Update()
    {
        foreach (var item in outScreenMonsters)
        {
            item.Value.Update();
        }
    }

    /// <summary>
    /// Scans the pool linearly for a pointer named "-1"; if none is found, it clones the first
    /// pointer into the same parent.
    /// </summary>
    private int GetNoUseIndicator(Ball ball)
    {
        //获取没有使用的物体（-1表示没有使用）
        for(int i=0; i < indicatorList.Count ; i++)
        {
            if(indicatorList[i].name.CompareTo("-1") == 0)
            {
                return i;
            }
        }
        //没有找到可用G的物体
        var target = Instantiate<Transform>(indicatorList[0]);
        target.SetParent(indicatorList[0].parent);
        // SetParent keeps the world scale by default, so the local scale is reset to one.
        target.localScale = Vector3.one;
        target.name = "-1";   
        indicatorList.Add(target);
        return indicatorList.Count - 1;
    }
    /// <summary>
    /// 添加怪物
    /// </summary>
    /// <param name="outScreen"></param>
    /// <param name="enermy"></param>
    internal void OnScreen(bool outScreen, Ball ball)
    {
        Transform enermy = ball.transform;
        int id = int.Parse(enermy.name);
        if (outScreen)
        {
            // An opponent already registered is ignored, so repeated calls do not add a second
            // pointer.
            if (!outScreenMonsters.ContainsKey(id))
            {
                IndicatorMonster monster = new IndicatorMonster();//一个怪物的ui
                monster.monst = enermy;
                //从剩余的标点中获取一个没有测定的点
                var target = indicatorList[GetNoUseIndicator(ball)];
                target.name = id.ToString();
                target.gameObject.SetActive(true);
                target.GetComponentInChildren<Text>().text = NameManager.Instance.GetName(ball);
                monster.indicator = target;
                monster.player = player;
                monster.uiCam = uiCam;
                // The canvas size and distance are copied into the entry when it is registered.
                monster.width = canvasRect.sizeDelta.x;
                monster.height = canvasRect.sizeDelta.y;
                monster.parent = this.transform as RectTransform;
                monster.disFromPlayer = disFromPlayer;
                outScreenMonsters.Add(id, monster);
                // Gives the ball's body a reference to its pointer so the renderer visibility
                // callbacks can hide or show it.
                var visible = ball.GetBody().AddComponent<VisibleOrInvisible>();
                visible.Mark = target;
                visibleOrs.Add(id, visible);
            }
        }
        else
        {
            Dispose(ball);
        }
    }
}
