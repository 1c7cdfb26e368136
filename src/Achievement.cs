/*
 * Tracks progress of one task toward a target event value. InitTask must run first, because
 * Available and Completeness read both NowEvent and taskEvent. CompareIEvent accepts an incoming
 * event only if its TermType matches and the task is unfinished. When an accepted event reaches
 * the target, the task reports itself to UI_GameEnd.current. ReceiveTaskReward then triggers every
 * reward in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievement : ITask
{
    List<IReward> rewards;
    IEvent nowEvent;

    #region Property
    internal IEvent taskEvent;
    /// <summary>
    /// True while the current value is below the target; for example, 3 of 5 is still available and
    /// 5 of 5 is not.
    /// </summary>
    public bool Available
    {
        get
        {
            if (NowEvent.EventValue < taskEvent.EventValue)
                return true;
            return false;
        }
    }
    public string Description { get { return mDescription; } }
    public string TaskName { get { return mTaskName; } }
    public int TaskId { get { return mTaskId; } }
    public float Completeness  { get { return NowEvent.EventValue / taskEvent.EventValue; } }
    internal IEvent NowEvent
    {
        get
        {
            return nowEvent;
        }
        set
        {
            nowEvent = value;
        }
    }
#endregion

    #region Function
    public IEvent  GetEvent()
    {
        return taskEvent;
    }
    public List<IReward> GetRewardsAseet()
    {
        return rewards;
    }
    public void InitTask(int TaskId, List<IReward> Rewards, IEvent TaskEvent,IEvent aNowEvent, string description,string taskName)
    {
        mTaskId = TaskId;
        mDescription = description;
        rewards = Rewards;
        taskEvent = TaskEvent;
        mTaskName = taskName;
        NowEvent = aNowEvent;
    }

    public void CompareIEvent(IEvent TaskEvent)
    {
        // The incoming event replaces the current one rather than adding to it, so its EventValue
        // is taken as the whole progress so far.
        if (taskEvent.TermType == TaskEvent.TermType&& Available)
        {
            NowEvent = TaskEvent;
            Debug.Log("数据进行比较,,,类型:"+ taskEvent.TermType+"当前"+ nowEvent.EventValue+"总值"+ taskEvent.EventValue);
            // This runs only on the call that reaches the target. After that, Available is false,
            // so the outer check rejects every later event and the completion is not signalled
            // again.
            if (!Available)
            {
                Debug.Log("达成成就,,,类型:" + taskEvent.TermType + "完成任务");
                ReacheITask();
            }
        }
    }
    public void ReacheITask()
    {
        UI_GameEnd.current.SignCompleteAchievement(this);
    }
    public void ReceiveTaskReward()
    {
        foreach (IReward mIReawrd in GetRewardsAseet())
        {
            mIReawrd.ReachedReward();
        }
    }


    private string mDescription;
    private string mTaskName;
    private int mTaskId;
    #endregion
}
