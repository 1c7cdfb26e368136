/*
 * Builds a square grid of map pieces centred on the world origin: an inner sceneSize by sceneSize
 * block of interior pieces, surrounded by sceneEdge layers of border pieces. Start wraps every
 * prefab in an EntityManager, keying interior prefabs by array index and border prefabs by
 * direction. NewScene(true) destroys any old grid, builds a new one and hands it to Analyzed.
 * GetPosInTitle turns a world coordinate into a grid index, and GetFood uses that index to search
 * the ball's cell and its neighbours. AllSocre and CellSocre add up the per-cell scores over the
 * whole grid, border included.
 */
using System.Collections.Generic;
using UnityEngine;

class SceneManager : MonoBehaviour
{
    /// <summary>
    /// Index 0 is reserved for the piece at the origin cell; interior cells otherwise draw randomly
    /// from index 1 upward, so at least two entries are needed.
    /// </summary>
    public SceneCellPart[] assets;
    /// <summary>
    /// Stays null until NewScene(true) runs; it is indexed [x, z] and each side is sceneSize + 2 *
    /// sceneEdge long.
    /// </summary>
    SceneCellPart[,] partMap = null;
    private int mapSizeX;
    private int mapSizeZ;
    //每一块地图的大小
    [SerializeField]
    int sceneSize = 10;
    [SerializeField]
    int sceneEdge = 5;
    /// <summary>
    /// World spacing between neighbouring pieces along x (partW) and z (partH).
    /// </summary>
    public float partW = 60;
    public float partH = 60;
    Dictionary<int, EntityManager> assetMangers = new Dictionary<int, EntityManager>();
    /// <summary>
    /// Keyed by border direction, with each axis -1, 0 or +1; cells beyond the first ring use
    /// Vector3Int.zero, so edgeParts needs an entry for zero and for each direction used.
    /// </summary>
    Dictionary<Vector3Int, EntityManager> edgeAssetMangers = new Dictionary<Vector3Int, EntityManager>();
    [SerializeField]
    EdgePart[] edgeParts = null;
    /// <summary>
    /// Loops over the full padded grid with the same length on both axes, which matches the square
    /// grid NewScene builds.
    /// </summary>
    public float AllSocre
    {
        get
        {
            float total = 0;
            if (partMap != null)
            {
                for (int i = 0; i < sceneSize + sceneEdge * 2; i++)
                {
                    for (int j = 0; j < sceneSize + sceneEdge * 2; j++)
                    {
                        total += partMap[i, j].AllSocre;
                    }
                }
            }
            return total;
        }
    }
    /// <summary>
    /// Example: with sceneSize 10 and a total of 500, the result is 500 / 10 / 10 = 5.
    /// </summary>
    public float CellSocre
    {
        get
        {
            float cellScore = AllSocre;
            cellScore /= sceneSize;//这个面积大了一层
            cellScore /= sceneSize;
            return cellScore;
        }
    }
    /// <summary>
    /// Example: with partW 60, partH 40 and sceneSize 10, the result is 60 * 10 = 600.
    /// </summary>
    public float MaxHoleSize
    {
        get
        {//最大碰撞格子的大小
            return Mathf.Max(partW, partH) * (sceneSize);
        }
    }
    public float CellSize
    {
        get
        {//最大碰撞格子的大小
            return Mathf.Max(partW, partH);
        }
    }
    // Use this for initialization
    void Start()
    {
        // The keys are the array positions, which is how CreatPart selects a prefab by index.
        for (int i = 0; i < assets.Length; i++)
        {
            if (!assetMangers.ContainsKey(i))
            {
                assetMangers.Add(i, new EntityManager(assets[i]));
            }
        }
        // Dictionary.Add throws if two edgeParts entries share the same dir.
        foreach (var item in edgeParts)
        {
            edgeAssetMangers.Add(item.dir, new EntityManager(item.part));
        }
        // Passing false only clears; no grid exists until NewScene(true) is called.
        NewScene(false);
        Debug.LogWarning("场景加载");
    }

    /// <summary>
    /// 主要用于生成地图，初始化使用
    /// </summary>
    SceneCellPart[,] CreatPart(int sizeX, int sizeZ)
    {//生成地图
        SceneCellPart[,] parts = new SceneCellPart[sizeX + sceneEdge * 2, sizeZ + sceneEdge * 2];
        // Maps grid index 0 to world cell -floor(size/2) - sceneEdge. Example: size 10 and
        // sceneEdge 5 give baseX -10, so index 10 lands at world x = 0.
        int baseX = -Mathf.FloorToInt(sizeX / 2) - sceneEdge;
        int baseZ = -Mathf.FloorToInt(sizeZ / 2) - sceneEdge;
        for (int a = 0; a < sizeX + sceneEdge * 2; a++)
        {
            for (int b = 0; b < sizeZ + sceneEdge * 2; b++)
            {
                Vector3 pos = new Vector3((a + baseX) * partW, 0, (b + baseZ) * partH);
                // The interior spans indices sceneEdge to sceneEdge + size - 1 on both axes; every
                // other cell is border.
                if (a >= sceneEdge && a < sizeX + sceneEdge && b >= sceneEdge && b < sizeZ + sceneEdge)
                {//内部区域
                    // The integer Random.Range excludes its upper bound and starts at 1, so asset
                    // 0 is never picked here.
                    int index = UnityEngine.Random.Range(1, assets.Length);
                    // The cell at world (0, 0) always gets asset 0.
                    if (a + baseX == 0 && b + baseZ == 0)
                    {
                        index = 0;//主角旁边就没有排斥物了
                    }
                    parts[a, b] = (SceneCellPart)assetMangers[index].Creat(transform, pos, Vector3.zero);
                }
                else
                {//边缘
                    // Only the ring directly outside the interior gets a non-zero direction, and
                    // corners get both axes. Example: sceneEdge 5 and size 10 give a = 4 → x -1, a
                    // = 15 → x +1, and (4, 4) → (-1, 0, -1).
                    Vector3Int dir = Vector3Int.zero;
                    if (b >= sceneEdge - 1 && b <= sceneEdge + sizeZ)
                    {
                        if (a == sceneEdge - 1)
                        {
                            dir.x--;
                        }
                        else if (a == sceneEdge + sizeX)
                        {
                            dir.x++;
                        }
                    }
                    if (a >= sceneEdge - 1 && a <= sceneEdge + sizeX)
                    {
                        if (b == sceneEdge - 1)
                        {
                            dir.z--;
                        }
                        else if (b == sceneEdge + sizeZ)
                        {

                            dir.z++;
                        }
                    }
                    parts[a, b] = (SceneCellPart)edgeAssetMangers[dir].Creat(transform, pos, Vector3.zero);
                }
                // Names each piece by its grid indices so it can be told apart in the hierarchy.
                parts[a, b].gameObject.name = "X:" + a + "  Z:" + b;
            }
        }
        return parts;
    }
    /// <summary>
    /// Always destroys the existing pieces first; only loadScene true builds a new grid and
    /// publishes it.
    /// </summary>
    public void NewScene(bool loadScene)
    {
        Debug.LogWarning("场景新建");
        if (partMap != null)
        {
            foreach (var part in partMap)
            {
                part.DestroyEntity();
            }
        }
        if (loadScene)
        {
            partMap = CreatPart(sceneSize, sceneSize);
            Debug.Log(partMap.Length);
            mapSizeX = sceneSize;
            mapSizeZ = sceneSize;
            // Analyzed receives the grid only after every cell has been created.
            Analyzed.Instance().InitScene(partMap);
        }
        else
        {
        }
    }
    //计算值在地图项目的中的哪一个 point:坐标 apertilr 格子的大小(生成地图只有一种大小，所以是否有偏移无所谓)
    internal int GetPosInTitle(float point, float cellSize)
    {
        //除了向0取整，还需要进行一道过滤，向负侧移动
        int baseP = Mathf.FloorToInt(sceneSize / 2) + sceneEdge;
        // Floor gives the world cell, offset by baseP as in CreatPart. Example: point 70, cellSize
        // 60, sceneSize 10, sceneEdge 5 → floor 1 → 10 + 1 = 11, and point -65 → floor -2 → 8, the
        // same indices CreatPart gives world cells 1 and -2.
        return baseP + Mathf.FloorToInt(point / cellSize);
    }
    //返回更合适的食物
    public Food GetFood(Ball ball)
    {
        var posx = GetPosInTitle(ball.transform.position.x, partW);
        var posz = GetPosInTitle(ball.transform.position.z, partH);
        // Any exception during the lookup, such as an index outside the grid, makes the method
        // return null.
        try
        {
            Food selfPoint = partMap[posx, posz].GetFood(ball.Radius);
            // Neighbours are searched only when the own cell has no food or its food is below 80%
            // of the ball radius. Example: radius 5 gives a threshold of 4.
            if(selfPoint == null || selfPoint.Radius < ball.Radius * 0.8f)
            {
                // Scans the 3x3 block, own cell included, and returns the first food larger than
                // the own cell's food (or any food if there was none), not the largest.
                for(int i = -1; i <= 1; i++)
                {
                    for(int j = -1; j <= 1; j++)
                    {
                        int xx = posx + i;
                        int zz = posz + j;
                        // An index at or past the upper grid bound leaves the inner loop.
                        if(xx>=sceneSize + 2 * sceneEdge || zz >= sceneSize + 2 * sceneEdge)
                        {
                            break;
                        }
                        Food point = partMap[xx, zz].GetFood(ball.Radius);
                        if(point != null)
                        {
                            if(selfPoint == null || point.Radius > selfPoint.Radius)
                            {
                                return point;
                            }
                        }
                        
                    }
                }
            }
            return selfPoint;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// Pairs a border direction with its prefab so both can be set in the inspector.
    /// </summary>
    [System.Serializable]
    public class EdgePart
    {
        public Vector3Int dir;
        public SceneCellPart part;
    }
}
