/*
 * Computes a local acceleration for each axis from the controller's move order, with separate
 * limits for the positive (Up) and negative (Down) direction of every axis. VelocityRate gives
 * local velocity as a fraction of the limit that matches its sign. Accelerate pushes toward the
 * ordered direction and fades out as that fraction nears 1, while Decelerate pulls velocity back
 * toward the ordered limit or toward zero. GetAllLocalVelocityChange merges the two per axis;
 * subclasses supply MoveOrder and TurnOrder and decide how the result is applied. Every Direction
 * starts at zero, so the values come from serialized data.
 */
using UnityEngine;
/// <summary>
/// 模拟系统移动的方案
/// </summary>
internal abstract class ASimulationMovement : AMovement
{
    /// <summary>
    /// 线性的最大速度
    /// </summary>
    public Direction maxVelocity = new Direction(0, 0, 0, 0, 0, 0);
    /// <summary>
    /// 加速度大小
    /// </summary>
    public Direction accelerate = new Direction(0, 0, 0, 0, 0, 0);
    /// <summary>
    /// 坐标系下线性减速度
    /// </summary>
    public Direction decelerate = new Direction(0, 0, 0, 0, 0, 0);
    //角向
    /// <summary>
    /// 角度最大速度大小
    /// </summary>
    public Direction maxTurnAngularVelocity = new Direction(0, 0, 0, 0, 0, 0);
    protected ASimulationMovement()
    {

    }

    protected override Vector3 Accelerate
    {
        get
        {
            Vector3 rate = VelocityRate;
            Vector3 localVelocity = LocalVelocity;
            float accX = 0;
            float accY = 0;
            float accZ = 0;
            // Only the sign of the order is used, so a half stick push accelerates as hard as a
            // full one.
            if (MoveOrder.x > 0)
            {
                accX = accelerate.xUp;

            }
            else if (MoveOrder.x < 0)
            {
                accX = -accelerate.xDown;
            }
            // When already moving the way it pushes, acceleration fades by 1 - clamp(abs(rate), 0,
            // 1); for example zUp 10 at rate 0.75 gives 2.5, and at or above the limit it gives 0.
            if (localVelocity.x * accX > 0)
            {
                accX *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.x), 1), 0);
            }
            //y
            if (MoveOrder.y > 0)
            {
                accY = accelerate.yUp;

            }
            else if (MoveOrder.y < 0)
            {
                accY = -accelerate.yDown;
            }
            if (localVelocity.y * accY > 0)
            {
                accY *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.y), 1), 0);
            }
            //z
            if (MoveOrder.z > 0)
            {
                accZ = accelerate.zUp;

            }
            else if (MoveOrder.z < 0)
            {
                accZ = -accelerate.zDown;
            }
            if (localVelocity.z * accZ > 0)
            {
                accZ *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.z), 1), 0);
            }
            Vector3 acc = new Vector3(accX, accY, accZ);
            return acc;

        }
    }
    protected override Vector3 Decelerate
    {
        get
        {
            Vector3 rate = VelocityRate;
            float accX = 0;
            float accY = 0;
            float accZ = 0;
            Vector3 localVelocity = LocalVelocity;
            Vector3 maxLocalVelocity = MaxLocalVelocity;
            //x
            if ((maxLocalVelocity.x - localVelocity.x) * (-localVelocity.x) > 0)
            {
                // Rate has the sign of the velocity, so the chosen deceleration always opposes the
                // motion.
                if (rate.x > 0)
                {
                    accX -= decelerate.xUp;
                }
                else if (rate.x < 0)
                {
                    accX += decelerate.xDown;
                }
                // The factor 0.5 + 0.5*rate² brakes harder the faster the axis moves; rate 0.5
                // gives 0.625 and rate 2 gives 2.5.
                accX *= 0.5f + 0.5f * Mathf.Pow(rate.x, 2);
                if (rate.x == 0)
                {
                    accX = -localVelocity.x;
                }
            }

            //y
            if ((maxLocalVelocity.y - localVelocity.y) * (-localVelocity.y) > 0)
            {
                if (rate.y > 0)
                {
                    accY -= decelerate.yUp;
                }
                else if (rate.y < 0)
                {
                    accY += decelerate.yDown;
                }
                accY *= 0.5f + 0.5f * Mathf.Pow(rate.y, 2);
                if (rate.y == 0)
                {
                    accY = -localVelocity.y;
                }
            }

            //z
            if ((maxLocalVelocity.z - localVelocity.z) * (-localVelocity.z) > 0)
            {
                if (rate.z > 0)
                {
                    accZ -= decelerate.zUp;
                }
                else if (rate.z < 0)
                {
                    accZ += decelerate.zDown;
                }
                accZ *= 0.5f + 0.5f * Mathf.Pow(rate.z, 2);
                if (rate.z == 0)
                {
                    accZ = -localVelocity.z;
                }
            }
            Vector3 dec = new Vector3(accX, accY, accZ);
            return dec;
        }
    }
    public override Vector3 MaxLocalVelocity
    {
        get
        {
            //线速度
            Vector3 moveOrder = MoveOrder;

            // The limit follows the sign of the order, and a zero order gives a limit of 0.
            Vector3 maxLocalVelocity =
                new Vector3(
                    (moveOrder.x) > 0 ? maxVelocity.xUp : ((moveOrder.x) < 0 ? -maxVelocity.xDown : 0),
                    (moveOrder.y) > 0 ? maxVelocity.yUp : ((moveOrder.y) < 0 ? -maxVelocity.yDown : 0),
                    (moveOrder.z) > 0 ? maxVelocity.zUp : ((moveOrder.z) < 0 ? -maxVelocity.zDown : 0));
            return maxLocalVelocity;
        }
    }
    protected override Vector3 VelocityRate
    {
        get
        {
            float rateX = 0;
            float rateY = 0;
            float rateZ = 0;
            Vector3 localVelocity = LocalVelocity;
            if (localVelocity.x > 0)
            {
                // The rate keeps the velocity's sign and can exceed 1 above the limit; for example
                // v 12 with zUp 8 gives 1.5.
                rateX = localVelocity.x / maxVelocity.xUp;
            }
            else if (localVelocity.x < 0)
            {
                rateX = localVelocity.x / maxVelocity.xDown;
            }
            if (localVelocity.y > 0)
            {
                rateY = localVelocity.y / maxVelocity.yUp;
            }
            else if (localVelocity.y < 0)
            {
                rateY = localVelocity.y / maxVelocity.yDown;
            }
            if (localVelocity.z > 0)
            {
                rateZ = localVelocity.z / maxVelocity.zUp;
            }
            else if (localVelocity.z < 0)
            {
                rateZ = localVelocity.z / maxVelocity.zDown;
            }
            Vector3 rate = new Vector3(rateX, rateY, rateZ);
            return rate;
        }
    }
    internal override Vector3 GetAllLocalVelocityChange()
    {
        float x = 0;
        float y = 0;
        float z = 0;

        Vector3 acc = Accelerate;
        Vector3 dec = Decelerate;

        // When the two oppose, deceleration wins outright; otherwise they add, so dec -4 with acc
        // 10 gives -4, while dec 0 with acc 10 gives 10.
        if (dec.x * acc.x < 0)
        {
            x = dec.x;
        }
        else
        {
            x = dec.x + acc.x;
        }
        if (dec.y * acc.y < 0)
        {
            y = dec.y;
        }
        else
        {
            y = dec.y + acc.y;
        }
        if (dec.z * acc.z < 0)
        {
            z = dec.z;
        }
        else
        {
            z = dec.z + acc.z;
        }
        Vector3 velocity = new Vector3(x, y, z);
        return velocity;
    }
}
