/*
 * Declares interfaces with no implementations: an input controller that reports one float per axis
 * plus reset and start hooks, creation and destruction contracts for entities and objects, and a
 * task system in which tasks hold IEvent targets and rewards while ITaskManager takes events and
 * lists tasks by IEventType.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IController {
    float GetMoveVertical();
    float GetMoveHorizontal();
    float GetMoveThrottle();
    float GetRotateX();
    float GetRotateY();
    float GetRotateZ();
    void OnReset();
    void OnStart();
}

public interface IEntityManager<T> {
    T Creat();
    T Creat(Transform parent);
    /// <summary>
    /// The overloads differ only in how much placement is given: none, a parent, or a parent with
    /// position and Euler angles.
    /// </summary>
    T Creat(Transform parent, Vector3 position, Vector3 angles);
    void Destory(T entity);
}

public interface IEvent {
    int EventValue { get; }
    IEventType TermType { get; }
}

public interface IItemAchieve {
    void SpeedUp();
    void RecoveryHp();
}

/// <summary>
/// Has no access modifier, so unlike the other interfaces here it is internal to its assembly.
/// </summary>
interface IObjectManager<T> {
    void Init();
    T Creat();
    void DestoryObject(T obj);
}

public interface IReward {
    int ID { get; }
    string RewardName { get; }
    int Value { get; }
    IRewardType RewardType { get; }
    string Description { get; }
    void InitRewardData(int aId, string aRewardName, int aValue, IRewardType rewardType, string aDescription);
    void ReachedReward();
}

public interface ITask {
    int TaskId { get; }
    string Description { get; }
    string TaskName { get; }
    float Completeness { get; }
    List<IReward> GetRewardsAseet();
    /// <summary>
    /// Takes both a target event and a current event, so a task starts with its progress already
    /// set from nowEvent.
    /// </summary>
    void InitTask(int TaskId, List<IReward> aRewards, IEvent aTaskEvent, IEvent nowEvent, string description, string taskName);
    void ReacheITask();
    void CompareIEvent(IEvent aTaskEvent);
    IEvent GetEvent();
}

public interface ITaskManager {
    void AddTask(ITask task);
    void RemoveTask(ITask task);
    void UpdateManagerTask(IEvent aTaskEvent);
    List<ITask> GetTaskList(IEventType eventType);
}
