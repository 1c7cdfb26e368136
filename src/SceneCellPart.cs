/*
 * Groups the food under one scene cell: Init gathers every child Food, including inactive ones,
 * sorts them by score and resets and shows each, and GetFood picks from that list.
 * Analyzed.InitScene drains the list into its own buckets, so GetFood finds nothing after that
 * until Init runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景单元块
/// </summary>
class SceneCellPart : AEntity, IComparer<Food>
{
    [SerializeField]
    private float allScore = 0;

    public float AllSocre
    {
        get { return allScore; }
    }
    [SerializeField]
    private List<Food> foods=new List<Food>();


    [ContextMenu("Setup")]
    public void Setup()
    {
        Food[] fs= transform.GetComponentsInChildren<Food>(true);
        foreach (var item in fs)
        {
            item.Setup();
        }
    }

    internal List<Food> Foods
    {
        get
        {
            return foods;
        }
    }

    /// <summary>
    /// 初始化食物
    /// </summary>
    internal override void Init()
    {
        allScore = 0;
        foods.Clear();
        foods.AddRange(this.GetComponentsInChildren<Food>(true));
        // Ascending by score; since Radius grows with score, this is also ascending by size.
        foods.Sort(this);
        foreach (var item in Foods)
        {
            item.Init();
            item.gameObject.SetActive(true);
            allScore += item.Score;
        }
    }
    /// <summary>
    /// 根据球的半径拿一个小于球的食物
    /// </summary>
    /// <param name="Radius"></param>
    /// <returns></returns>
    internal Food GetFood(float Radius)
    {
        // Picks the largest active, unused food strictly smaller than Radius, keeping the earliest
        // on ties; with radii 0.5, 1.2 and 2 and a limit of 1.5 it returns the 1.2 one, and null
        // when none qualify.
        int bestIndex = -1;
        for (int i = 0; i < foods.Count; i++)
        {
            if (Foods[i].gameObject.activeInHierarchy && !Foods[i].used && Foods[i].Radius < Radius)
            {
                if (bestIndex >= 0)
                {
                    if (foods[i].Radius > foods[bestIndex].Radius)
                    {
                        bestIndex = i;
                    }
                }
                else
                {
                    bestIndex = i;
                }
            }
        }
        if (bestIndex >= 0)
        {
            return foods[bestIndex];
        }
        else
        {
            return null;
        }
    }
    internal void UpdatePosition()
    {
    }

    int IComparer<Food>.Compare(Food x, Food y)
    {
        return x.Score.CompareTo(y.Score);
    }
}
