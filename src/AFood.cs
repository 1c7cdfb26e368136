/*
 * Base for edible objects: keeps a non-negative score, derives a size from it, and carries the
 * used flag that subclasses set and searchers check.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 食物基类
/// </summary>
abstract class AFood : AEntity
{

    [SerializeField]
    private Vector3 centerOfMass = Vector3.zero;

    [SerializeField]
    protected float score = 1f;

    /// <summary>
    /// Stored and returned as an absolute value, so a negative score set in the Inspector is
    /// flipped on first read.
    /// </summary>
    public float Score
    {
        get
        {
            if(score<0)
            {
                score = Mathf.Abs(score);
            }
            return score;
        }
        set
        {
            score = Mathf.Abs(value);
        }
    }

    public Rigidbody Rigidbody { get { return GetComponent<Rigidbody>(); } }
    /// <summary>
    /// Cube root of Score/π, the inverse of score = π·r³: a score of 8π gives a radius of 2.
    /// </summary>
    public virtual float Radius
    {
        get
        {
            return Mathf.Pow(Score / (Mathf.PI), 1.0f / 3);
        }
    }
    /// <summary>
    /// 中心偏移
    /// </summary>
    internal Vector3 CenterOfMass
    {
        get
        {
            return centerOfMass;
        }
    }
    public bool used;
    private Vector3 boxCenter;

    public Vector3 BoxCenter
    {
        get
        {
            var boxs=GetComponentsInChildren<BoxCollider>();
            boxCenter = Vector3.zero;
            foreach (var item in boxs)
            {
                boxCenter += item.center;
            }
            // Averages the child box colliders' local centres; with no box colliders this divides
            // by zero and yields NaN components.
            boxCenter = boxCenter / boxs.Length;
            return boxCenter;
        }
    }

    /// <summary>
    /// 被吃了
    /// </summary>
    public abstract void Eaten();
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;

        var radius = Radius;
        Gizmos.DrawWireSphere(this.transform.TransformPoint(this.CenterOfMass), radius);
        Gizmos.color = Color.red;
        Gizmos.DrawIcon(this.transform.TransformPoint(this.CenterOfMass), "timg.psd");
    }
}
