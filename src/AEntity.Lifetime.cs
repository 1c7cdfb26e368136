using System;
using UnityEngine;
/// <summary>
/// 实体基类
/// </summary>
public partial class AEntity : MonoBehaviour
{
    /// <summary>
    /// 如果提升了计算效率则设为false
    /// 如果重定义Update()方法则设为true 
    /// </summary>
    [SerializeField]
    private Boolean autoUpdate = true;
    /// <summary>
    /// 是否自动刷新状态和数据
    /// </summary>
    internal Boolean AutoUpdate
    {
        get
        {
            return autoUpdate;
        }
    }
    /// <summary>
    /// 当自动销毁时引发事件
    /// </summary>
    public static GameEvent<AEntity> OnAutoDestroy;
    /// <summary>
    /// 当销毁之前，引发事件并允许通过该事件为销毁添加条件，只要有一个条件不处于满足状态，
    /// 按照一个类型只允许添加一个逻辑，不接受重复类型的方式，该对象不会被销毁
    /// </summary>
    public GameEvent<AEntity, bool> OnBeforDestroy = delegate { return true; };


    /// <summary>
    /// The 6-second DestroyTime is separate from the serialized destroyTimer, and neither is read
    /// by anything in this class.
    /// </summary>
    private float destroyTime = 6f;

    /// <summary>
    /// 自动销毁时间 if 销毁时间<=0 ? 则永不销毁 : 在该时间后被销毁
    /// </summary>
    [SerializeField]
    private float destroyTimer;
    /// <summary>
    /// 自动销毁时间
    /// </summary>
    public float DestroyTimer
    {
        get
        {
            return destroyTimer;
        }
        set
        {
            destroyTimer = value;
        }
    }
    /// <summary>
    /// 摧毁物体的时间
    /// </summary>
    public float DestroyTime
    {
        get
        {
            return destroyTime;
        }
        set
        {
            destroyTime = value;
        }
    }
}
