/*
 * Chooses a move target for a computer-controlled ball. InitScene moves every food item out of the
 * scene cells into buckets keyed by score grade, and InitAIBall registers the balls to weigh; both
 * must run before Watched gives useful results. Watched sorts the balls and food within a given
 * distance into prey, threats and edible food, and Analyze rates each candidate by score
 * difference over distance and returns one AnalyzePoint. One shared instance holds the buckets and
 * ball list for every caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Analyzed
{
    private GameMain main;
    private static Analyzed _instance;
    /// <summary>
    /// Read from ApplicationMain once, when Instance() first builds the shared object; later
    /// changes to that setting do not reach the grading here.
    /// </summary>
    private float RadiusGradeScale=ApplicationMain.Instance.RadiusGradeScale;
    private Dictionary<int, List<Food>> asset = new Dictionary<int, List<Food>>();
    private List<Ball> AllBall = new List<Ball>();
    private Analyzed()
    {
    }
    public static Analyzed Instance()
    {
        if(_instance==null)
        {
            _instance=new Analyzed();
        }
        return _instance;
    }
    internal void InitScene(SceneCellPart[,] partMap)
    {
        // Only the first call fills the buckets; later calls, even with another map, return here
        // and keep the existing ones.
        if(asset.Count!=0)
        {
            return;
        }
        for (int i = 0; i < partMap.GetLength(0); i++)
        {
            for (int j = 0; j < partMap.GetLength(1); j++)
            {
               
                Debug.Log(partMap.Length);
                var ls = partMap[i, j].Foods;
                if(ls.Count>0)
                {
                    // Drains each cell's list from the front, so afterwards SceneCellPart.Foods is
                    // empty for every cell until that cell's Init refills it.
                    while(ls.Count>0)
                    {
                        float Score=ls[0].Score;
                        // Grades by score: with a grade scale of 2, a score of 5 lands in bucket
                        // ceil(2.5) = 3.
                        int grade=TranslateGrade(Score);
                        if(asset.ContainsKey(grade)==false)
                        {
                            asset.Add(grade, new List<Food>());
                        }
                        asset[grade].Add(ls[0]);
                        ls.RemoveAt(0);
                    }
                }
            }
        }
        foreach (var grade in asset.Keys)
        {
            Debug.Log(asset.Count + "////////////" + asset[grade].Count + "");
        }
    }
    internal void InitAIBall(List<Ball> aiBalls)
    {
        // Keeps the caller's list itself, so balls later added to or removed from it are seen by
        // Watched.
        AllBall = aiBalls;
    }
    /// <summary>
    /// The argument is a score; rounding up puts any positive score up to one grade scale in grade
    /// 1.
    /// </summary>
    private int TranslateGrade(float score)
    {
        return Mathf.CeilToInt(score / RadiusGradeScale);
    }
    public AnalyzePoint Watched(Ball ball,float distance)
    {
        // Bucket ceiling: π·(Radius × BallCrash_SizeDifference)³ minus 1/RadiusGradeScale,
        // floored; buckets whose key exceeds it are skipped whole.
        int maxGrade = Mathf.FloorToInt(Mathf.Pow(ball.Radius*GameDefine.BallCrash_SizeDifference, 3)*3.1415926f-1/RadiusGradeScale);
        List<Food> canEatFood=new List<Food>();
        List<Ball> dangerBall=new List<Ball>();
        List<Ball> canEatBall = new List<Ball>();
        foreach (var item in AllBall)
        {
            if(ball==item)
            {
                continue;
            }
            if((item.transform.position - ball.transform.position).magnitude > distance)
            {
                continue;
            }
            // Prey when this ball's scaled radius still exceeds the other's; otherwise a threat
            // only when the other's scaled radius exceeds this one, and a ball failing both tests
            // is ignored.
            if(ball.Radius * GameDefine.BallCrash_SizeDifference > item.Radius)
            {
                canEatBall.Add(item);
            }
            else if(ball.Radius<item.Radius* GameDefine.BallCrash_SizeDifference)
            {
                dangerBall.Add(item);
            }
        }
        foreach (var item in asset.Keys)
        {
            if (maxGrade < item)
            {
                continue;
            }
            foreach (var fo in asset[item])
            {
                // Eaten food can stay active while flagged used, so both tests are needed.
                if(!fo.gameObject.activeInHierarchy||fo.used)
                {
                    continue;
                }
                if ((fo.transform.position - ball.transform.position).magnitude > distance)
                {
                    continue;
                }
                // Per-item check on top of the bucket cutoff, since one bucket spans a range of
                // scores.
                if (ball.Radius * GameDefine.BallCrash_SizeDifference < fo.Radius)
                {
                    continue;
                }
                canEatFood.Add(fo);
            }
        }
        
        return Analyze(ball, canEatFood, dangerBall, canEatBall);
    }

    /// <summary>
    /// Level = |score difference| × radius weight ÷ (distance × distance weight); food uses its own
    /// weights, prey and threats share the ball weights. With score difference 10, both weights 1
    /// and distance 5, Level is 2. A target at zero distance gives an infinite Level, or NaN when
    /// the score difference is also zero.
    /// </summary>
    private AnalyzePoint Analyze(Ball ball, List<Food> canEatFood, List<Ball> dangerBall, List<Ball> canEatBall)
    {
        float distance = 0;
        float score=0;
        float ballScore = ball.Score;
        List<AnalyzePoint> advancePoint = new List<AnalyzePoint>();
        List<AnalyzePoint> preyPoint = new List<AnalyzePoint>();
        List<AnalyzePoint> runAwayPoint = new List<AnalyzePoint>();
        foreach (var item in canEatFood)
        {
            AnalyzePoint point = new AnalyzePoint(item);
            float PowerRedius = ApplicationMain.Instance.PowerFoodRedius;
            float PowerDistance = ApplicationMain.Instance.PowerFoodLength;
            score = Mathf.Abs(ballScore - item.Score);
            distance = Mathf.Abs((item.transform.position - ball.transform.position).magnitude);
            float powerscore = score * PowerRedius;
            float powerdistance = distance * PowerDistance;
            float res = powerscore / powerdistance;
            point.Level = res;
            point.State = AnalyzePoint.AnalyzedState.Advance;
            advancePoint.Add(point);
        }
        foreach (var item in canEatBall)
        {
            
            AnalyzePoint point = new AnalyzePoint(item);
            float PowerRedius = ApplicationMain.Instance.PowerRedius;
            float PowerDistance = ApplicationMain.Instance.PowerDistance;
            score = Mathf.Abs(ballScore - item.Score);
            distance = Mathf.Abs((item.transform.position - ball.transform.position).magnitude);
            float powerscore = score * PowerRedius;
            float powerdistance = distance * PowerDistance;
            float res = powerscore / powerdistance;
            point.Level = res;
            point.State = AnalyzePoint.AnalyzedState.Advance;
            preyPoint.Add(point);
        }
        foreach (var item in dangerBall)
        {
            AnalyzePoint point = new AnalyzePoint(item);
            float PowerRedius = ApplicationMain.Instance.PowerRedius;
            float PowerDistance = ApplicationMain.Instance.PowerDistance;
            score = Mathf.Abs(ballScore - item.Score);
            distance = Mathf.Abs((item.transform.position - ball.transform.position).magnitude);
            float powerscore = score * PowerRedius;
            float powerdistance = distance * PowerDistance;
            float res = powerscore / powerdistance;
            point.Level = res;
            point.State = AnalyzePoint.AnalyzedState.runAway;
            runAwayPoint.Add(point);
        }
        // Ascending sort then reverse, so index 0 of each list holds its highest Level.
        advancePoint.Sort(new AnalyzePointComparer());
        advancePoint.Reverse();
        preyPoint.Sort(new AnalyzePointComparer());
        preyPoint.Reverse();
        runAwayPoint.Sort(new AnalyzePointComparer());
        runAwayPoint.Reverse();
        // Gathers the top threat, top prey and top food, then returns whichever of those three has
        // the lowest Level.
        List<AnalyzePoint> bestPoints = new List<AnalyzePoint>();
        if(runAwayPoint.Count!=0)
            bestPoints.Add(runAwayPoint[0]);
        if(preyPoint.Count != 0)
            bestPoints.Add(preyPoint[0]);
        if(advancePoint.Count != 0)
            bestPoints.Add(advancePoint[0]);
        if(bestPoints.Count==0)
        {
            Debug.Log("无用"+ball.name+"  "+ball);
            // Default struct: Target null, Level 0 and State Advance (the first enum member), so
            // callers must test Target rather than State.
            return new AnalyzePoint();
        }
        bestPoints.Sort(new AnalyzePointComparer());
        return bestPoints[0];
    }
    public class AnalyzePointComparer : IComparer<AnalyzePoint>
    {
        public int Compare(AnalyzePoint x, AnalyzePoint y)
        {
            return x.Level.CompareTo(y.Level);
        }
    }
}
[Serializable]
public struct AnalyzePoint
{
    public float Level;
    public AnalyzedState State;
    public AEntity Target;

    /// <summary>
    /// Chains to the default constructor so every field starts zeroed, then marks the point unrated
    /// with Level -1 and State None.
    /// </summary>
    public AnalyzePoint(AEntity target) : this()
    {
        Target = target;
        State=AnalyzedState.None;
        Level = -1f;
    }
    public enum AnalyzedState
    {
        Advance,
        runAway,
        None,
        
    }
}
