/*
 * Builds each achievement from the text resource "Config" and registers it with the
 * Manager_Achieve singleton. A record yields one Achievement with a goal condition, a progress
 * condition copied from GameSave counters, and one Reward_Achievement. Progress reflects the
 * counters at the moment LoadConfig runs.
 */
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
        // If no TextAsset named Config is found under Resources, Load returns null and reading
        // text throws.
        string configText = Resources.Load<TextAsset>("Config").text;

        // Records are separated by "|" and fields by ",". The text is trimmed and empty pieces are
        // dropped, so a trailing "|" (with or without a line break) or doubled separator adds no
        // record.
        string[] records = configText.Trim().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);


        for (int i = 0; i < records.Length; i++)
        {

            // Empty fields are dropped, so "1,,desc" moves desc into fields[1]; each record needs
            // eight non-empty fields: id, name, description, event type, goal value, reward value,
            // reward type, count.
            string[] fields = records[i].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            Achievement achievement = new Achievement();

            List<IReward> rewards = new List<IReward>();


            string Id = fields[0].Replace("\n", string.Empty);
            // int.Parse allows surrounding white space, so a line break left before an id after
            // "|" does not make it fail.
            int taskId = int.Parse(fields[0]);
            //任务名
            string taskname = fields[1];
            //任务描述
            string taskDepration = fields[2];
            //IEvent事件类型
            IEventType mEventType = (IEventType)int.Parse(fields[3]);
            //任务事件条件值
            int mEventValue = int.Parse(fields[4]);
            //奖励数值
            int rewardVaule = int.Parse(fields[5]);
            //奖励类型
            IRewardType rewardType = (IRewardType)int.Parse(fields[6]);
            //成品数量
            int holdNumber = int.Parse(fields[7]);



            //定义任务条件类
            Event_Goal goalEvent = new Event_Goal(mEventValue, mEventType);
            // Event types with no case in the switch below keep this zero progress.
            Event_Goal progressEvent = new Event_Goal(0, mEventType);

            Reward_Achievement reward = new Reward_Achievement();

            // By position, rewardVaule becomes the reward's ID and holdNumber its Value; name and
            // description stay empty.
            reward.InitRewardData(rewardVaule, string.Empty, holdNumber, rewardType, string.Empty);

            rewards.Add(reward);




            // TimeCount reads LoginCount; the other four cases read the counter of the same name.
            switch (mEventType)
            {
                case IEventType.FirstCount:
                    progressEvent = new Event_Goal(GameSave.Instance.FirstCount, mEventType);
                    break;
                case IEventType.KillCount:

                    progressEvent = new Event_Goal(GameSave.Instance.KillCount, mEventType);
                    break;
                case IEventType.PlayeGameCOunt:

                    progressEvent = new Event_Goal(GameSave.Instance.PlayeGameCOunt, mEventType);
                    break;
                case IEventType.PlayerLevel:

                    progressEvent = new Event_Goal(GameSave.Instance.PlayerLevel, mEventType);
                    break;
                case IEventType.TimeCount:

                    progressEvent = new Event_Goal(GameSave.Instance.LoginCount, mEventType);
                    break;
                default:
                    break;
            }
            //任务初始化
            achievement.InitTask(taskId, rewards, goalEvent, progressEvent, taskDepration, taskname);

            //添加任务


            Manager_Achieve.Instance().AddTask(achievement);
        }

    }

}
