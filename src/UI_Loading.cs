/*
 * Lights the light objects one at a time, each after timeLimit seconds. When it passes the last
 * one it flips display and wraps around, so with 3 lights and a timeLimit of 0.2 they turn on at
 * 0.2s steps and then off in the same order.
 */
using UnityEngine;

class UI_Loading : AUIBase
{
    public GameObject[] light;
    //闪动时间间隔
    private float time;
    //闪烁图片下标
    private int index;
    public float timeLimit;
    bool display = true;

    void Start()
    {
    }

    void OnEnable()
    {
        time = Time.time;
    }
    void Update()
    {
        
        if(Time.time-time<timeLimit)
        {
            light[index].SetActive(display);
        }
        else
        {
            time = Time.time;
            index++;
            if(index>=light.Length)
            {
                display = !display;
                index = 0;
            }
        }
    }
}
