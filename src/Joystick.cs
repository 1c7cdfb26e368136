/*
 * Turns mouse or touch input into a floating on-screen joystick. A press outside the UI places the
 * ring at the touch point; while held, the offset from the ring is clamped to Range and exposed
 * through the IController getters as a direction with x and z in [-1, 1]; release hides the ring
 * and knob.
 */
using UnityEngine;
using UnityEngine.UI;

public class Joystick : MonoBehaviour, IController
{
    private static Joystick instance;

    public static Joystick Instance
    {
        get { return Joystick.instance; }
    }
    Vector2 start_pos;
    [SerializeField]
    private Image dragRing;
    [SerializeField]
    private Image dragBall;
    private Vector3 moveDir = Vector3.zero;
    private float range = 100;

    public float Range
    {
        get { return range; }
        // Also resizes the ring to a square of side Range, so the drawn ring matches the clamp
        // distance.
        set {
            range = value;
            dragRing.GetComponent<RectTransform>().sizeDelta = Vector2.one * 1 * range;
        }
    }
    private float speed = 25;
    private Transform target;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    private void Start()
    {
        ImageFit();
        dragBall.gameObject.SetActive(false);
        dragRing.gameObject.SetActive(false);
    }

    public float GetMoveHorizontal()
    {
        return this.moveDir.x;
    }

    public float GetMoveThrottle()
    {
        return this.moveDir.z;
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

    private void Update()
    {
        JoystickControll();
    }

    private void JoystickControll()
    {
        // Screen centre in pixels; the ring's local position is handled as an offset from this
        // point.
        var screenCenter = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        
        if (Input.GetKeyDown(KeyCode.Mouse0) && UIManager.Instance.IsTouchOutUI())
        {
            dragRing.transform.localPosition = Input.mousePosition - screenCenter;
        }
        // Each held frame rebuilds start_pos in screen pixels, clamps the drag to Range and
        // divides by it. With Range 200, a drag 300 px right gives moveDir (1, 0, 0) and puts the
        // knob 100 px right of the ring, since it moves half the clamped offset.
        if (Input.GetKey(KeyCode.Mouse0) && UIManager.Instance.IsTouchOutUI())
        {
            start_pos = dragRing.GetComponent<RectTransform>().localPosition + screenCenter;
            dragRing.gameObject.SetActive(true);
            dragBall.gameObject.SetActive(true);
            Vector2 pos = Input.mousePosition;
            Vector2 dir = pos - start_pos;
            dir = dir.normalized * Mathf.Min(dir.magnitude, this.Range);
            moveDir = new Vector3(dir.x / this.Range, 0, dir.y / this.Range);
            dragBall.GetComponent<RectTransform>().localPosition = start_pos + dir / 2 - new Vector2(screenCenter.x, screenCenter.y);
            UpdateRotateY();
        }
        else
        {
            //控制方向为空
            moveDir = Vector3.zero;
        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            //控制方向起始位置为空
            start_pos = Vector2.zero;
            //隐藏虚拟摇杆(不显示)
            dragBall.gameObject.SetActive(false);
            dragRing.gameObject.SetActive(false);
        }
    }

    private void UpdateRotateY()
    {
    }
    /// <summary>
    /// Clears the direction so nothing reads a stale push while disabled.
    /// </summary>
    private void OnDisable()
    {
        moveDir = Vector3.zero;
    }

    public void Exit()
    {
        dragBall.gameObject.SetActive(false);
        dragRing.gameObject.SetActive(false);
    }
    private void ImageFit()
    {
        Debug.Log(Screen.width);
        Canvas canvas = GetComponentInParent<Canvas>();
        // A quarter of the canvas width or a seventh of its height, whichever is smaller: a
        // 1080×1920 canvas gives min(270, 274.3) = 270.
        Range = (Mathf.Min(canvas.GetComponent<RectTransform>().rect.width / 4, canvas.GetComponent<RectTransform>().rect.height / 7));
    }
    private float GetAngle(Vector3 a, Vector3 b)
    {
        Vector3 v3 = b - a;
        if (b.x < a.x)
        {
            return 360 - Vector3.Angle(a, v3);
        }
        return Vector3.Angle(a, v3);
    }

    public void OnReset()
    {
    }

    public void OnStart()
    {
    }
}
