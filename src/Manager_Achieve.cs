/*
 * Keeps registered tasks in lists keyed by event type, routes each incoming event to the tasks of
 * its type, and returns them flattened or pays out a reward by task id. AddTask must run for a
 * type before GetTaskList or RemoveTask is called for it, since both index the dictionary
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;


//管理器
public class Manager_Achieve : ITaskManager
{

    private static Manager_Achieve _instance;
    public static Manager_Achieve Instance()
    {
        if (_instance == null)
        {
            _instance = new Manager_Achieve();
        }
        return _instance;
    }

    /// <summary>
    /// One list per event type, created when the first task of that type is added.
    /// </summary>
    Dictionary<IEventType, List<ITask>> TaskList = new Dictionary<IEventType, List<ITask>>();
    List <IEvent> willDealEvent = new List<IEvent>();


    public void AddTask(ITask task)
    {

        //先获得任务类别
        IEventType eventType = task.GetEvent().TermType;
        //判断下任务类别是否注册过
        if (!TaskList.ContainsKey(eventType))
        {
            TaskList.Add(eventType, new List<ITask>());
        }

        //任务类别一定存在了
        if (!TaskList[eventType].Contains(task))
        {
            // Inserting at index 0 puts later-added tasks first, so raw lists run in reverse load
            // order until SortListAchievement sorts a copy.
            TaskList[eventType].Insert(0,task);
            Debug.Log("注册成就：TaskList" + TaskList.Count +""+task.TaskName + "  " + task.Description);
            Debug.Log("TaskList.count" + TaskList.Count +"tasktype"+eventType);

        }

    }

    public List<ITask> GetTaskList(IEventType eventType)
    {
        // Throws KeyNotFoundException if no task of this type was ever added.
        return TaskList[eventType];
    }

    public void RemoveTask(ITask task)
    {

        IEventType eventType = task.GetEvent().TermType;
        Debug.Log("移除成就：" + task.TaskName + "  " + task.Description);

        if (TaskList[eventType].Contains(task))
        {
            TaskList[eventType].Remove(task);
        }

        Debug.Log(TaskList.Count + "----------------");
    }



    public void UpdateManagerTask(IEvent aTaskEvent)
    {

        IEventType eventType = aTaskEvent.TermType;
        
        Debug.Log(Time.time+"taskList数量" + TaskList.Count + "eventtypeList更新成就事件类型:" + aTaskEvent.TermType + " 值：" + aTaskEvent.EventValue);
        // Every task in the group for this event type compares itself with the event. An event
        // type with no registered tasks is ignored.
        if (!TaskList.ContainsKey(eventType))
        {
            return;
        }
        for (int i = 0; i < TaskList[eventType].Count; i++)
        {

            TaskList[eventType][i].CompareIEvent(aTaskEvent);
        }
    }



    public List<ITask> SortListAchievement()
    {


        List<ITask> mTaskList = new List<ITask>();
        // Each group is copied and sorted by TaskId on its own, then appended, so ids ascend
        // within a type but groups follow dictionary enumeration order; groups {5,2} and {1} give
        // 2,5,1 or 1,2,5.
        foreach (List<ITask> item in TaskList.Values)
        {
            List<ITask> mList = new List<ITask>();
            for (int i = 0; i < item.Count; i++)
            {
                mList.Add(item[i]);
            }


             mList.Sort(new TaskIDSComparer());

            mTaskList.AddRange(mList);
        }

        Debug.Log(mTaskList.Count);

        return mTaskList;
    }


    public void ReceiveReward(int TaskId)
    {

        // Every task with a matching TaskId across all groups is paid; the cast throws if such a
        // task is not an Achievement.
        foreach (List<ITask> item in TaskList.Values)
        {
           
            for (int i = 0; i < item.Count; i++)
            {
                 if(item[i].TaskId == TaskId)
                {
                    Debug.Log("领取了奖励，iD为：" + TaskId);
                    ((Achievement)item[i]).ReceiveTaskReward();
                    //将完成的成就ID存进去
                    Debug.Log(GameSave.Instance.CompeleteAchievement + "---------------------------------------");

                    int mcompeleteId = TaskId + 9;
                    // Appends the id plus 9 wrapped in commas: TaskId 3 on an empty string gives
                    // ",12,", then TaskId 4 gives ",12,,13,".
                    GameSave.Instance.CompeleteAchievement = GameSave.Instance.CompeleteAchievement + "," + mcompeleteId + ",";
                    Debug.Log(GameSave.Instance.CompeleteAchievement+"---------------------------------------");
                }

            }

        }



    }


    public class TaskIDSComparer : IComparer<ITask>
    {
        public int Compare(ITask x, ITask y)
        {
            return x.TaskId.CompareTo(y.TaskId);
        }
    }

    public class TaskCompletenessComparer : IComparer<ITask>
    {
        /// <summary>
        /// Orders by Completeness, breaking ties by TaskId.
        /// </summary>
        public int Compare(ITask x, ITask y)
        {
            int mCompareNum = x.Completeness.CompareTo(y.Completeness);
            if (mCompareNum==0)
            {
                return x.TaskId.CompareTo(y.TaskId);
            }
            return mCompareNum;
        }
    }

}
