/*
 * Reports full forward throttle and zero on every steering and rotation axis, so the ball it
 * drives moves straight ahead without turning.
 */
using UnityEngine;

public class AutoContrrol : MonoBehaviour, IController
{
    public float GetMoveHorizontal()
    {
        return 0;
    }

    public float GetMoveThrottle()
    {
        return 1;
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

    public void OnReset()
    {
    }

    public void OnStart()
    {
    }
}
