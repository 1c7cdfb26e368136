/*
 * Places a name-tag UI element over a target Ball and shows or hides its "Dead" child for that
 * ball. The singleton is set by the first instance to wake. UpdatePos is called with a target from
 * outside this class and reads the player from GameMain and the ranking from RankManger. The tag
 * is moved only when GameDefine.showPoint is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ANameTitle: MonoBehaviour
{
    private static ANameTitle instance;
    public static ANameTitle Instance
    {
        get
        {
            return instance;
        }
    }
    private void Awake()
    {
        // The first instance to wake keeps the slot, and later instances never replace it.
        if(instance == null)
        {
            instance = this;
        }
    }

	internal void UpdatePos(Ball target)
    {
        Vector3 pos = target.transform.position;
        Rigidbody rig = target.GetComponent<Rigidbody>();
        // "Dead" is shown only when a player exists and the target is not that player. The
        // target's Radius times BallCrash_SizeDifference must also exceed the player's Radius. The
        // rank list must be non-empty and its first entry must not be the target.
        bool isDeath = GameMain.Instance.Player != null && target != GameMain.Instance.Player && target.Radius * GameDefine.BallCrash_SizeDifference > GameMain.Instance.Player.Radius && RankManger.Instance.Ball_Name.Count > 0 && RankManger.Instance.Ball_Name[0] != target;
        transform.Find("Dead").gameObject.SetActive(isDeath);
        if(rig)
        {
            pos = rig.position;
        }

        if (GameDefine.showPoint)
        {
            Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
            Vector2 localPos;
            // The anchor sits above the target's centre by the world y scale of its "Root/Body"
            // child.
            Vector3 anchorPos = new Vector3(target.transform.position.x, target.transform.position.y + target.transform.Find("Root/Body").lossyScale.y, target.transform.position.z);
            Vector2 screenPos = Camera.main.WorldToScreenPoint(anchorPos);

            // This converts the screen point into the canvas's local space. The tag is then offset
            // 50 units right and 50 up from that point.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, screenPos, canvas.worldCamera, out localPos);

            (transform as RectTransform).anchoredPosition = new Vector2(localPos.x, localPos.y) + 50*(Vector2.right + Vector2.up);
        }
        
    }
}
