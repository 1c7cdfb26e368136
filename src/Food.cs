/*
 * A food item that records its starting parent and pose in Awake so Init can put it back after it
 * is eaten. Eaten flags it used, makes its body kinematic and turns off its colliders; Init clears
 * the flag, restores the pose, makes the body non-kinematic and still, and re-enables the
 * colliders.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;


/// <summary>
/// 固定大小食物
/// </summary>
class Food : AFood
{
    /// <summary>
    /// Editor action: Score becomes the summed absolute volume of all child meshes at their world
    /// scale, never below 2, so volumes 0.5 and 1 give 1.5 and Score 2.
    /// </summary>
    [ContextMenu("Setup")]
    public void Setup()
    {
        var boxs = GetComponentsInChildren<BoxCollider>();
        float volume = 0;

        var filters = GetComponentsInChildren<MeshFilter>();
        foreach (var item in filters)
        {
            Debug.LogError(MathTools.CalculateMeshVolume(item.sharedMesh, item.transform.lossyScale));
            volume += Mathf.Abs(MathTools.CalculateMeshVolume(item.sharedMesh, item.transform.lossyScale));
        }
        Score = Mathf.Max(2,volume);
    }

    private Transform parent;
    private Vector3 startLocalPosition;
    private Quaternion startLocalRotation;
    /// <summary>
    /// Zeroes velocity and puts the body to sleep so the restored food stays still until touched.
    /// </summary>
    internal override void Init()
    {
        used = false;
        this.transform.parent = parent;
        this.transform.localPosition = startLocalPosition;
        this.transform.localRotation = startLocalRotation;
        if (!Rigidbody)
            this.gameObject.AddComponent<Rigidbody>();
        Rigidbody.isKinematic = false;
        Rigidbody.velocity = Vector3.zero;
        Rigidbody.angularVelocity = Vector3.zero;
        Rigidbody.centerOfMass = CenterOfMass;
        Rigidbody.Sleep();
        SetCollider(true);
    }

    /// <summary>
    /// 设置碰撞体状态
    /// </summary>
    /// <param name="change"></param>
    internal void SetCollider(bool change)
    {
        var colliders = GetComponentsInChildren<Collider>(true);
        foreach (var item in colliders)
        {
            item.enabled = change;
        }
    }

    private void Awake()
    {
        parent = this.transform.parent;
        this.startLocalPosition = this.transform.localPosition;
        this.startLocalRotation = this.transform.localRotation;
        // Runs the setter so a negative Inspector score is stored as its absolute value.
        this.Score = score;
        if (Rigidbody)
        {
            Rigidbody.centerOfMass = CenterOfMass;
        }
    }
    /// <summary>
    /// 重置位置
    /// </summary>
    internal void ResetPosition()
    {
        // Unlike Init, keeps the current parent, the used flag and the collider state; only layer,
        // pose and motion are reset.
        this.gameObject.layer = LayerMask.NameToLayer("Food");
        this.transform.localPosition = this.startLocalPosition;
        this.transform.localRotation = this.startLocalRotation;
        this.GetComponent<Rigidbody>().velocity = Vector3.zero;
        this.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    public override void Eaten()
    {
        this.used = true;
        Rigidbody.isKinematic = true;
        SetCollider(false);
    }
    private void Update()
    {
    }
}
