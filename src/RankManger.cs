/*
 * Keeps a live leaderboard of all balls sorted by score. Creat hides the rows and takes the ball
 * list. From then on, Update re-sorts every frame, fills the rows with name and radius, and turns
 * on the leader marker of the first ball.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class RankManger : MonoBehaviour
{
    private static RankManger instance;

    private List<int> Rang = new List<int>();
    internal List<Ball> Ball_Name = new List<Ball>();

    [SerializeField]
    private List<GameObject> RankList;
    [SerializeField]
    private GameObject item;


    internal static RankManger Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    internal void Creat()
    {
        Ball_Name = new List<Ball>();
        for (int i = 0; i < RankList.Count; i++)
        {
            RankList[i].gameObject.SetActive(false);
        }
        ScoreUp();
    }
    public void ScoreUp()
    {
        // Takes GameMain's list itself, not a copy, so sorting here reorders allBall too. An
        // ascending sort by Score followed by Reverse puts the highest score first.
        Ball_Name = GameMain.Instance.allBall;
        Ball_Name.Sort(new ScoreComparer());
        Ball_Name.Reverse();//倒序
    }
    //获取玩家排名
    public int PlayerRank()
    {
        // Returns the player's 1-based position and also stores it in GameSave.TempRank. A result
        // of 0 means the player is not in the list, and TempRank then keeps its old value.
        int rank = 0;
        for (int i = 0; i < Ball_Name.Count; i++)
        {
            if (Ball_Name[i] == GameMain.Instance.Player)
            {
                GameSave.TempRank = i + 1;
                rank = i + 1;
                break;
            }
        }
        return rank;
    }
    private void DateUpdate()
    {
        ScoreUp();
        int rank = PlayerRank() - 1;
        // rank is zero-based, or -1 if the player is missing. Both the top-four case and the
        // missing case show the leading rows in order.
        if (rank <= 3)
        {
            for (int i = 0; i < RankList.Count; i++)
            {
                if (i < Ball_Name.Count)
                {
                    string str = NameManager.Instance.GetName(Ball_Name[i]) + "  " + Ball_Name[i].Radius.ToString("0.00") + "米";
                    if (i == 3)
                    {
                        str = "-" + RankList.Count + "-  " + str;
                    }
                    RankList[i].GetComponentInChildren<Text>().text = str;
                    RankList[i].gameObject.SetActive(true);
                }
                else
                {
                    RankList[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Otherwise the first three rows show the leaders and later rows show the player's own
            // entry. For example, a player in 8th place gives rank 7 and a row reading -8-
            // followed by their name and radius.
            for (int i = 0; i < RankList.Count; i++)
            {
                if (i >= Ball_Name.Count)
                {
                    break;
                }
                if (i < 3)
                {
                    string str = NameManager.Instance.GetName(Ball_Name[i]) + "  " + Ball_Name[i].Radius.ToString("0.00") + "米";
                    RankList[i].GetComponentInChildren<Text>().text = str;
                    RankList[i].gameObject.SetActive(true);
                }
                else
                {
                    RankList[i].GetComponentInChildren<Text>().text = "-" + GameSave.TempRank + "-  "
                            + NameManager.Instance.GetName(Ball_Name[rank]) + "  " + Ball_Name[rank].Radius.ToString("0.00") + "米";
                    RankList[i].gameObject.SetActive(true);
                }
            }
        }
        //设置冠军
        foreach (Ball ball in Ball_Name)
        {
            ball.FirstObj.SetActive(false);
        }
        Ball_Name[0].FirstObj.SetActive(true);
    }
    void Update()
    {
        // Skipping an empty list keeps Ball_Name[0] valid for the leader marker.
        if (Ball_Name.Count <= 0)
        {
            return;
        }
        DateUpdate();
    }

    public class ScoreComparer : IComparer<Ball>
    {
        public int Compare(Ball x, Ball y)
        {
            return x.Score.CompareTo(y.Score);
        }
    }
    public void WeedOutBall(Ball ball)
    {
        // Because Ball_Name shares GameMain's list after ScoreUp, removing a ball here also
        // removes it from allBall.
        Ball_Name.Remove(ball);
    }

}
