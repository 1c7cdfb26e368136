/*
 * A ball driven by the player or the AI that grows by absorbing food it touches and is destroyed
 * when a large enough ball touches it. Score sets the radius (1 plus the cube root of Score/π) and
 * the rigidbody mass. The body scale eases toward that radius each frame, and the visual root
 * rolls in step with the velocity. Eaten food is attached under the root and pulled 5% closer to
 * the center on every later meal until it is hidden. Crash releases the attached food into the
 * scene, notifies the managers and the controller, fires OnDeath once and then calls
 * DestroyEntity.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 球体实体
/// </summary>
public class Ball : AEntity
{
    internal GameEvent<Ball> OnDeath;
    private float score;
    internal GameEvent<int> KillEnermy;
    public GameObject FirstObj;
    public AreaPerson AreaInfo;
    private AreaCountry area;
    private int killcount;
    [SerializeField]
    private Transform body;
    [SerializeField]
    private Transform root;
    [SerializeField]
    private BallMovement movement;
    private float show;
    private int Start;
    private int Over;
    private string mName = string.Empty;
    private bool alive = true;
    /// <summary>
    /// foods keeps every absorbed item until Init, while foodsVisable keeps only the ones still
    /// shown on the surface.
    /// </summary>
    private List<AFood> foods = new List<AFood>();
    private List<AFood> foodsVisable = new List<AFood>();

    public Ball()
    {
    }
    /// <summary>
    /// 半径
    /// </summary>
    public float Radius
    {
        get
        {
            // For example, Score 0 gives radius 1, and Score 8π (about 25.13) gives 1 + 2 = 3.
            return 1f + Mathf.Pow(Score / Mathf.PI, 1f / 3f);
        }
    }
    private float BallZoom
    {
        get
        {
            return body.localScale.x;
        }
        set
        {
            body.localScale = Vector3.one * value;
        }
    }
    public AreaCountry Area
    {
        get
        {
            // Area is re-read from AreaInfo on every access, so AreaInfo must be set.
            area = AreaInfo.mArea;
            return area;
        }
    }
    public string Name
    {
        get
        {
            mName = AreaInfo.mName;
            return mName;
        }
        set
        {
            AreaInfo.mName = value;
            mName = value;
        }
    }
    public float Score
    {
        get
        {
            return score;
        }
        set
        {
            // Scale snaps down at once only when the score drops; growth is eased in by Update
            // instead.
            bool shrink = score > value;
            score = value;
            if (shrink)
            {
                BallZoom = Radius;
            }
            // Mass is score + 1, so a ball with no score still has mass 1.
            Movement.Rigidbody.mass = score + 1f;
        }
    }
    public int KillCount
    {
        get
        {
            return killcount;
        }
        set
        {
            killcount = value;
        }
    }
    public GameObject GetBody()
    {
        return body.transform.Find("Body").gameObject;
    }
    public BallMovement Movement
    {
        get
        {
            if (movement == null)
            {
                movement = GetComponent<BallMovement>();
            }
            return movement;
        }
    }
    public bool Alive
    {
        get
        {
            return alive;
        }
        private set
        {
            alive = value;
        }
    }

    internal override void Init()
    {
        Alive = true;
        Score = 0f;
        foodsVisable.Clear();
        KillCount = 0;
        // Each held food is reset through its own Init and removed from the front until the list
        // is empty.
        while (foods.Count > 0)
        {
            foods[0].Init();
            foods.RemoveAt(0);
        }
    }
    /// <summary>
    /// 吃掉食物
    /// </summary>
    private void Eatting(AFood food)
    {
        // This guard keeps a food from being counted twice when it collides again while it is
        // still touching.
        if (!foods.Contains(food))
        {
            food.Eaten();
            foods.Add(food);
            foodsVisable.Add(food);
            food.transform.parent = root;
            Movement.Rigidbody.centerOfMass = Vector3.zero;
            // growth is the radius change from this meal; for example Score 0 plus a food worth 8π
            // gives 3 - 1 = 2.
            float growth = Radius;
            Score += food.Score;
            growth = Radius - growth;
            // The loop iterates over a copy because it removes items from foodsVisable.
            List<AFood> visables = new List<AFood>(foodsVisable);
            foreach (AFood item in visables)
            {
                Vector3 offset = item.transform.position - transform.position;
                Vector3 target = offset * 0.95f + transform.position;
                // Each shown food moves to 95% of its offset from the center; once that would be
                // within 0.3 units it is hidden and dropped from foodsVisable but stays in foods.
                if ((offset * 0.95f).magnitude > 0.3f)
                {
                    item.transform.position = target;
                }
                else
                {
                    item.gameObject.SetActive(false);
                    foodsVisable.Remove(item);
                }
            }
            if (this == GameMain.Instance.Player)
            {
                // The score popup appears at a random point on a circle of 0.75 radius around the
                // player's ball.
                UI_GamePlay.instance.AddScore(growth, transform.position + Quaternion.Euler(0f, Random.Range(0f, 360f), 0f) * Vector3.forward * Radius * 0.75f);
            }
        }
    }

    private void Update()
    {
        if (Alive)
        {
            // Scale moves toward the radius at Radius units per second; for example from 1 to 3
            // takes about 0.67 seconds.
            BallZoom = Mathf.MoveTowards(BallZoom, Radius, Radius * Time.deltaTime);
        }
        float perimeter = 2f * Mathf.PI * Radius;
        Vector3 velocity = Movement.Velocity;
        // The turn is the distance travelled over the perimeter times 360 degrees; with radius 1
        // (perimeter about 6.28) and z velocity 6.28, the root turns 360 degrees per second about
        // x.
        Vector3 rotate = new Vector3(velocity.z / perimeter * 360f * Time.deltaTime, 0f, -velocity.x / perimeter * 360f * Time.deltaTime);
        root.Rotate(rotate, Space.World);
    }

    private void LateUpdate()
    {
        if (NameManager.Instance != null)
        {
            NameManager.Instance.UpdateMyTips(this);
        }
    }
    /// <summary>
    /// 被撞毁
    /// </summary>
    internal void Crash()
    {
        Debug.Log("被销毁" + Name);
        Alive = false;
        // Inactive children are included, so hidden food is released too; objects named Body stay,
        // and the rest get their collider and physics turned back on under the scene manager.
        foreach (Food food in GetComponentsInChildren<Food>(true))
        {
            if (food.gameObject.name != "Body")
            {
                food.gameObject.transform.parent = GameObject.Find("Manager").transform.Find("SceneManager");
                food.SetCollider(true);
                food.Rigidbody.isKinematic = false;
            }
        }
        NameManager.Instance.RemoveNameTitle(this);
        RankManger.Instance.WeedOutBall(this);
        if (Movement.Controller != null)
        {
            Movement.Controller.OnReset();
        }
        if (GameMain.Instance.enemys.Contains(this))
        {
            MonsterIndicator.Instance.OnScreen(false, this);
        }
        // OnDeath is cleared before it is invoked, so the callback runs at most once even if Crash
        // is reached again.
        if (OnDeath != null)
        {
            GameEvent<Ball> onDeath = OnDeath;
            OnDeath = null;
            onDeath(this);
        }
        DestroyEntity();
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawIcon(transform.TransformPoint(Movement.Rigidbody.centerOfMass), "timg.psd");
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.rigidbody)
        {
            AEntity entity = collision.rigidbody.GetComponent<AEntity>();
            if (entity != null)
            {
                if (entity is AFood)
                {
                    AFood food = (AFood)entity;
                    // Food is eaten only when this ball is strictly larger.
                    if (Radius > food.Radius)
                    {
                        Eatting(food);
                    }
                }
                else if (entity is Ball)
                {
                    Ball other = (Ball)entity;
                    // Another ball is destroyed only when this radius, scaled by the game's size
                    // difference factor, exceeds its radius; KillCount is raised before KillEnermy
                    // receives it.
                    if (Radius * GameDefine.BallCrash_SizeDifference > other.Radius)
                    {
                        KillCount++;
                        GameMain.Instance.GameDeadNum++;
                        if (KillEnermy != null)
                        {
                            KillEnermy(KillCount);
                        }
                        if (this == GameMain.Instance.Player)
                        {
                            UI_GamePlay.instance.Killtip(KillCount);
                        }
                        other.Crash();
                        TipManager.Instance.AddTip(this, other);
                    }
                }
            }
        }
    }
}
