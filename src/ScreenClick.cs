/*
 * Steers by screen halves: while the mouse or a touch is held, GetRotateY reports -1 on the left
 * half and 1 on the right, and 0 when nothing is pressed; throttle is always full.
 */
using UnityEngine;

public class ScreenClick : MonoBehaviour, IController
{
    float rotateSpeed;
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
        // Returns no turn while inactive, because Update then stops running and rotateSpeed would
        // keep its last value.
        if (!gameObject.activeInHierarchy)
        {
            return 0;
        }
        return rotateSpeed;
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

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKey(KeyCode.Mouse0))
        {
            if (Input.mousePosition.x < (Screen.width / 2))
            {
                rotateSpeed = -1;
            }
            else
            {
                rotateSpeed = 1;
            }
        }
        else
        {
            rotateSpeed = 0;
        }
    }
}
