/*
 * Abstract base for movement driven by a Rigidbody. Subclasses supply the move and turn orders
 * taken from the controller, the velocity limits, the rules for velocity change, and the per-frame
 * UpdateTurn and UpdateVelocity steps. Update calls UpdateTurn and then UpdateVelocity with
 * Time.deltaTime, and skips both while TimeScale.HangUp is set. Assigning a non-null Controller
 * calls its OnStart at once, and InitMovement zeroes the body's motion before running the subclass
 * Init.
 */
using System;
using UnityEngine;

/// <summary>
/// 移动方式抽象基类
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public abstract class AMovement : MonoBehaviour
{

    private IController controller;
    /// <summary>
    /// 获取或设置控制器
    /// </summary>
    [SerializeField]
    internal IController Controller
    {
        get
        {
            return controller;
        }
        set
        {
            // Each non-null assignment calls OnStart; assigning null does not call OnReset on the
            // controller being replaced.
            controller = value;
            if (controller != null)
            {
                controller.OnStart();
            }
        }
    }

    /// <summary>
    /// 刚体
    /// </summary>
    protected Rigidbody mRigidbody;
    internal Rigidbody Rigidbody
    {
        get
        {
            // The component is looked up on first use and cached; RequireComponent keeps a
            // Rigidbody on the object.
            if (mRigidbody == null)
            {
                mRigidbody = GetComponent<Rigidbody>();
            }
            return mRigidbody;
        }
    }
    public virtual Vector3 Velocity
    {
        get
        {
            return Rigidbody.velocity;
        }
    }
    public virtual Vector3 TurnVelocity
    {
        get
        {
            return Rigidbody.angularVelocity;
        }
    }
    public virtual Vector3 LocalVelocity {
        get
        {
           // Projects the world velocity onto the object's own axes; for example, after a 90
           // degree yaw, world velocity (0,0,5) becomes local (-5,0,0).
           return new Vector3(Vector3.Dot(Velocity, transform.right),
                                 Vector3.Dot(Velocity, transform.up),
                                 Vector3.Dot(Velocity, transform.forward));

        }
    }

    internal abstract Vector3 TurnOrder
    {
        get;
    }
    internal abstract Vector3 MoveOrder
    {
        get;
    }
    /// <summary>
    /// 坐标系下的最大线速度
    /// </summary>
    public abstract Vector3 MaxLocalVelocity
    {
        get;
    }
    /// <summary>
    /// 依旧是坐标系下，定义线速度增长比率，坐标系已定义了方向
    /// </summary>
    protected abstract Vector3 VelocityRate
    {
        get;
    }
    /// <summary>
    /// 依旧是坐标系下，返回加速度
    /// </summary>
    protected abstract Vector3 Accelerate
    {
        get;
    }
    /// <summary>
    /// 依旧是坐标系下，返回减速度
    /// </summary>
    protected abstract Vector3 Decelerate
    {
        get;
    }
    internal abstract Vector3 GetAllLocalVelocityChange();
    /// <summary>
    /// 获取所有转向的加速度
    /// </summary>
    internal abstract Vector3 GetTurnAccelerate();
    internal abstract void UpdateVelocity(float deltaTime);
    internal abstract void UpdateTurn(float deltaTime);
    internal abstract void Init();

    /// <summary>
    /// 初始化
    /// </summary>
    internal void InitMovement()
    {
        // Motion is cleared before the subclass Init, so Init starts from rest.
        Rigidbody.velocity = Vector3.zero;
        Rigidbody.angularVelocity = Vector3.zero;
        Init();
    }

    protected virtual void Update()
    {
        // While the game is hung up no turn or velocity update runs, though physics keeps
        // integrating whatever velocity the body has.
        if (!TimeScale.HangUp)
        {
            UpdateTurn(Time.deltaTime);
            UpdateVelocity(Time.deltaTime);
        }

    }
    /// <summary>
    /// 方向
    /// </summary>
    [System.Serializable]
    public class Direction
    {
        /// <summary>
        /// 减速
        /// </summary>
        public float xDown;
        public float xUp;
        public float yUp;
        public float yDown;
        /// <summary>
        /// These defaults apply only when neither constructor runs; both constructors overwrite all
        /// six fields.
        /// </summary>
        public float zUp = 10.0f;
        public float zDown = 10f;
        /// <summary>
        /// The parameters pair up and down per axis in x, y, z order, matching the array layout
        /// used below.
        /// </summary>
        public Direction(float xUp, float xDown, float yUp, float yDown, float zUp, float zDown)
        {
            this.zUp = zUp;
            this.zDown = zDown;
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
        }
        /// <summary>
        /// The array needs at least six entries, in the order xUp, xDown, yUp, yDown, zUp, zDown.
        /// </summary>
        public Direction(float[] points)
        {
            xUp = points[0];
            xDown = points[1];
            yUp = points[2];
            yDown = points[3];
            zUp = points[4];
            zDown = points[5];
        }
    }
}
