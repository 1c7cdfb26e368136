/*
 * Steers an AI ball by keeping a direction vector that the movement code reads through the
 * controller interface. A coroutine refreshes the current analysis point from the shared analyzer
 * at random 0.1 to 0.5 second intervals. Each frame, Update turns that point's state into dir: a
 * random wander, a flight from the target or a chase toward it. It then turns dir back inward
 * whenever the ball is outside a fixed square area. OnEnable must run before OnStart, because it
 * creates the coroutine object that OnStart starts and OnDisable stops; only the x and z parts of
 * the normalized dir are reported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI控制器
/// </summary>
class AIController : MonoBehaviour, IController
{

    /// <summary>
    /// 当前是否激活
    /// </summary>
    [SerializeField]
    private bool enable;

    [SerializeField]
    private Ball mBall;

    [SerializeField]
    private AnalyzePoint nowAnalyzePoint;
    public Vector3 dir = Vector3.zero;
    private IEnumerator makeDecision;
    private float startTime;
    private float StartTimeLength = 3;

    private float InEdgeTime;


    AnalyzePoint lastAnalyzePoint;

    public AIController()
    {

    }
   /// <summary>
   /// 所控制的球
   /// </summary>
    private Ball AIBall
    {
        get
        {
            return mBall;
        }
    }

    public bool Enable
    {
        get
        {
            return enable;
        }
        set
        {
            enable = value;
        }
    }
    [SerializeField]
    public AnalyzePoint NowAnalyzePoint { get => nowAnalyzePoint; set => nowAnalyzePoint = value; }

    private float distance = 60;
    /// <summary>
    /// 决策范围
    /// </summary>
    [SerializeField]
    public float Distance { get => distance; set => distance = value; }

    /// <summary>
    /// 决策开始
    /// </summary>
    private void OnEnable()
    {
        mBall = GetComponent<Ball>();
        // The iterator is created once per enable, and this same instance is the one OnStart
        // starts and OnDisable stops.
        makeDecision = BrainDecide();

    }

    public void OnStart()
    {
        StartTimeLength = UnityEngine.Random.Range(0f, 3f);
        StartCoroutine(makeDecision);
        // Update does nothing until this flag is set, so steering begins only after the decision
        // coroutine has been started.
        Enable = true;
    }

    public void OnReset()
    {
        // Only the flag is cleared; the decision coroutine keeps running until the component is
        // disabled.
        Enable = false;
    }


    private void OnDisable()
    {
        StopCoroutine(makeDecision);
    }

    public float GetMoveHorizontal()
    {
      
        // Normalizing makes the speed independent of dir's length; for example dir (3,0,4) gives x
        // 0.6 here and z 0.8 from GetMoveThrottle, and a zero dir gives zero.
        return dir.normalized.x;
    }


    public float GetMoveThrottle()
    {
        return dir.normalized.z;
    }

    public float GetMoveVertical()
    {
        return 0;
    }

    public float GetRotateX()
    {
        return 0;
    }

    public float GetRotateY()
    {
        return 0;
    }
 
    public float GetRotateZ()
    {
        return 0;
    }

    private IEnumerator BrainDecide()
    {
         while (true)
        {
              // Each tick replaces the whole analysis point, looking for others within Distance
              // (60 by default) of this ball.
              NowAnalyzePoint
                        = Analyzed.Instance().Watched(AIBall, Distance);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.5f));
        }

    }

  
    void Update()
    {
        if (!Enable)
        {
            return;
        }
        // This reads NowAnalyzePoint directly, so a point must already exist, either serialized or
        // written by the coroutine.
        switch (NowAnalyzePoint.State)
        {
            case AnalyzePoint.AnalyzedState.None:
               
                // With no target, dir drifts by a random yaw of up to 5 degrees per frame; a zero
                // dir stays zero.
                dir = Quaternion.Euler(0, UnityEngine.Random.Range(-5f, 5f), 0) * dir;
               
                break;
            case AnalyzePoint.AnalyzedState.runAway:

                if (NowAnalyzePoint.Target == null)
                {
                    // Returning here also skips the boundary check below for this frame.
                    return;
                }
                // The vector from the target to this ball, so the ball heads directly away from
                // it.
                dir = transform.position - NowAnalyzePoint.Target.transform.position;
                break;
            case AnalyzePoint.AnalyzedState.Advance:
                
                if (NowAnalyzePoint.Target == null)
                { 
                    return;
                }
                // The vector from this ball to the target, so the ball heads straight at it.
                dir = NowAnalyzePoint.Target.transform.position - transform.position;
                break;
        }
        // Inside means both x and z lie strictly between -270 and 210; for example pos (250,0,0)
        // is past one edge only, so dir.x is forced negative.
        Vector3 pos = transform.position;
        //判断敌人目前是否在场景内部
        if (pos.x < 210 && pos.z < 210 && pos.x > -270 && pos.z > -270)
        {

        }
        else if (pos.x >= 210 && pos.z >= 210 || (pos.x >= 210 && pos.z <= -270) || (pos.x <= -270 && pos.z >= 210)
            || pos.x <= -270 && pos.z <= -270)
        {
            // Past a corner on both axes, both components are turned inward, so the heading stays
            // inward on later frames until the ball is back inside.
            dir = new Vector3(pos.x >= 210 ? -Mathf.Abs(dir.x) : Mathf.Abs(dir.x), 0, pos.z >= 210 ? -Mathf.Abs(dir.z) : Mathf.Abs(dir.z));
        }
        else
        {
            // Past one edge only, the component across that edge is turned inward. This is
            // re-applied every frame until the ball is back inside.
            if (pos.x >= 210 || pos.x <= -270)
                dir.x = pos.x >= 210 ? -Mathf.Abs(dir.x) : Mathf.Abs(dir.x);
            else
                dir.z = pos.z >= 210 ? -Mathf.Abs(dir.z) : Mathf.Abs(dir.z);
        }
    }
}
