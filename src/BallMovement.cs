/*
 * Simplest movement: each frame it sets the rigidbody's velocity straight to the controller's
 * horizontal direction times speed, with no gradual acceleration and no turning.
 */
using UnityEngine;
/// <summary>
/// 最简单的移动方式
/// </summary>
public class BallMovement : AMovement
{
    private Vector3 angleVelocity = Vector3.zero;
    public float speed = 10;

    public override Vector3 MaxLocalVelocity
    {
        get
        {
            return new Vector3(MoveOrder.x, 0, MoveOrder.z) * speed;
        }
    }
    protected override Vector3 VelocityRate
    {
        get
        {
            return Vector3.zero;
        }
    }
    protected override Vector3 Accelerate
    {
        get
        {
            return Vector3.zero;
        }
    }
    protected override Vector3 Decelerate
    {
        get
        {
            return Vector3.zero;
        }
    }
    internal override Vector3 TurnOrder
    {
        get
        {
            return Vector3.zero;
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
            // The controller's horizontal and throttle values become the x and z of the order, and
            // y is always 0.
            return new Vector3(Controller.GetMoveHorizontal(), 0, Controller.GetMoveThrottle());
        }
    }

    internal override Vector3 GetAllLocalVelocityChange()
    {
        return Vector3.zero;
    }
    internal override Vector3 GetTurnAccelerate()
    {
        return Vector3.zero;
    }
    internal override void Init()
    {

    }
    /// <summary>
    /// No turn is applied, so orientation changes only through physics such as collisions.
    /// </summary>
    internal override void UpdateTurn(float deltaTime)
    {

    }
    internal override void UpdateVelocity(float deltaTime)
    {
        angleVelocity = Vector3.MoveTowards(angleVelocity, MaxLocalVelocity * deltaTime, speed * deltaTime);
        // A VelocityChange force of target minus current velocity sets the velocity to the target
        // at once, including zeroing vertical speed; for example order (0.6,0,0.8) with speed 10
        // gives (6,0,8) in world axes.
        Rigidbody.AddForce(MaxLocalVelocity - Rigidbody.velocity, ForceMode.VelocityChange);
    }
}
