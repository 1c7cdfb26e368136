/*
 * Holds one condition as an event type fixed at construction and an integer value; the same class
 * serves as both an achievement's goal and its progress.
 */
using UnityEngine;

public class Event_Goal : IEvent
{

    //奖励事件
    IEventType mEventType;

    int mEventValue;
    //构造函数



    public Event_Goal(int eventValue, IEventType eventType)
    {

        mEventType = eventType;
        mEventValue = eventValue;
    }


    //事件值
    public int EventValue
    {
        get
        {
            return mEventValue;
        }
        set
        {

            // Logs and stores only when the value actually changes.
            if (mEventValue != value)
            {
                Debug.Log("设置条件，数值:" + value + "类型:" + TermType);
                mEventValue = value;
            }
            
        }
    }

    public IEventType TermType{
        get{ return mEventType;}
    }
}
