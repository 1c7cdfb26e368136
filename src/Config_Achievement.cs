using System;
using System.Collections.Generic;
using UnityEngine;

public class Config_Achievement
{


    private static Config_Achievement _instance;
    public static Config_Achievement Instance()
    {
        if (_instance == null)
        {
            _instance = new Config_Achievement();
        }
        return _instance;
    }


    public void LoadConfig()
    {
        string test = Resources.Load<TextAsset>("Config").text;

        // Records are separated by "|" and fields by ",". The text is trimmed and empty pieces are
        // dropped, so a trailing "|" (with or without a line break) or doubled separator adds no
        // record.
        string[] str = test.Trim().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);


        for (int i = 0; i < str.Length; i++)
        {

            string[] strArr = str[i].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            Achievement mTask1_1 = new Achievement();

            List<IReward> mReward1 = new List<IReward>();


            string Id = strArr[0].Replace("\n", string.Empty);
            // Fields are read by position, and each needs at least eight comma-separated values.
            // int.Parse throws on any non-numeric field, which stops loading the remaining
            // records.
            int taskId = int.Parse(strArr[0]);
            //任务名
            string taskname = strArr[1];
            //任务描述
            string taskDepration = strArr[2];
            //IEvent事件类型
            IEventType mEventType = (IEventType)int.Parse(strArr[3]);
            //任务事件条件值
            int mEventValue = int.Parse(strArr[4]);
            //奖励数值
            int rewardVaule = int.Parse(strArr[5]);
            //奖励类型
            IRewardType rewardType = (IRewardType)int.Parse(strArr[6]);
            //成品数量
            int holdNumber = int.Parse(strArr[7]);



            //定义任务条件类
            Event_Goal _TaskEvent = new Event_Goal(mEventValue, mEventType);
            // The second goal holds the player's saved progress. It starts at 0 and stays 0 for
            // any event type the switch below does not map.
            Event_Goal _TaskEvent2 = new Event_Goal(0, mEventType);

            Reward_Achievement mReward1_1 = new Reward_Achievement();

            mReward1_1.InitRewardData(rewardVaule, string.Empty, holdNumber, rewardType, string.Empty);

            mReward1.Add(mReward1_1);




            switch (mEventType)
            {
                case IEventType.FirstCount:
                    _TaskEvent2 = new Event_Goal(GameSave.Instance.FirstCount, mEventType);
                    break;
                case IEventType.KillCount:

                    _TaskEvent2 = new Event_Goal(GameSave.Instance.KillCount, mEventType);
                    break;
                case IEventType.PlayeGameCOunt:

                    _TaskEvent2 = new Event_Goal(GameSave.Instance.PlayeGameCOunt, mEventType);
                    break;
                case IEventType.PlayerLevel:

                    _TaskEvent2 = new Event_Goal(GameSave.Instance.PlayerLevel, mEventType);
                    break;
                // TimeCount goals take their progress from the saved login count.
                case IEventType.TimeCount:

                    _TaskEvent2 = new Event_Goal(GameSave.Instance.LoginCount, mEventType);
                    break;
                default:
                    break;
            }
            //任务初始化
            mTask1_1.InitTask(taskId, mReward1, _TaskEvent, _TaskEvent2, taskDepration, taskname);

            //添加任务


            Manager_Achieve.Instance().AddTask(mTask1_1);
        }

    }

}
