/*
 * Car-style movement built on the simulation base. The controller's throttle becomes a
 * forward-only move order, and its Y rotation input becomes a yaw order. Each frame UpdateTurn
 * applies a yaw torque scaled by forward speed. UpdateVelocity then turns the merged local
 * velocity change into a world acceleration along the car's own axes.
 */
using UnityEngine;
/// <summary>
/// 小车移动方案
/// </summary>
class CarMovement : ASimulationMovement
{
    internal override Vector3 TurnOrder
    {
        get
        {
            if (Controller == null)
            {
                return Vector3.zero;
            }
            // Only yaw is ordered, so the car never pitches or rolls from input.
            return Vector3.up * Controller.GetRotateY();
        }
    }
    internal override Vector3 MoveOrder
    {
        get
        {
            if (Controller == null)
            {
                return Vector3.zero;
            }
            // Only z is ordered, so sideways and vertical velocity are handled by deceleration
            // alone.
            return Vector3.forward * Controller.GetMoveThrottle();
        }
    }
    /// <summary>
    /// 车轮类
    /// </summary>
    public class Wheel
    {
        public float lintVelocity;
        /// <summary>
        /// 开启车上动力
        /// </summary>
        private bool havePower;
        /// <summary>
        /// 轮子的抓地力
        /// </summary>
        private float grip = 0.9f;
        internal float GetWheelGrip(float velocity)
        {
            return 1;

        }
        internal float SpeedUp(float accelerate)
        {
            return lintVelocity;
        }
        internal float SpeedFit(float velocity, float angle)
        {
            return lintVelocity;
        }
    }
    internal float GetFrontWheelGrip()
    {
        return 1;
    }
    internal override Vector3 GetTurnAccelerate()
    {
        Vector3 acc = Vector3.zero;
        if (TurnOrder.y > 0)
        {
            // The Down limit is multiplied by a negative input, so the result stays negative and
            // yaws the other way.
            acc += Vector3.up * maxTurnAngularVelocity.yUp * TurnOrder.y;
        }
        else if (TurnOrder.y < 0)
        {
            acc += Vector3.up * maxTurnAngularVelocity.yDown * TurnOrder.y;
        }
        // Turning scales with forward speed, so a standing car does not turn and a reversing car
        // turns the opposite way.
        float rate = LocalVelocity.z / 8.333333f;
        acc *= rate;
        return acc;

    }

    internal override void Init()
    {
    }

    internal override void UpdateTurn(float deltaTime)
    {
        Vector3 velocityRate = VelocityRate;
        // ForceMode.Acceleration scales by the step itself, so the acceleration is passed as is.
        Rigidbody.AddTorque(GetTurnAccelerate(), ForceMode.Acceleration);
    }

    internal override void UpdateVelocity(float deltaTime)
    {
        Vector3 velocity = GetAllLocalVelocityChange();

        Vector3 localVelocity = Vector3.zero;

        //在车上应用这样的速度大小,会发生转向使得符合物体自有的方向
        localVelocity += transform.right * velocity.x;
        localVelocity += transform.up * velocity.y;
        localVelocity += transform.forward * velocity.z;
        // Acceleration mode ignores mass, so the merged change is applied as is in the car's
        // right, up and forward directions.
        Rigidbody.AddForce(localVelocity, ForceMode.Acceleration);
    }
}
