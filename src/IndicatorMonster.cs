/*
 * MonsterIndicator's entry for one monster: Update keeps its pointer at the edge of the screen area
 * (width x height, inset by disFromPlayer) in the monster's direction from the player, and Dispose
 * frees the pointer for reuse.
 */
using UnityEngine;

public class IndicatorMonster
{
    public Transform monst;
    public Transform indicator;
    public Transform player;
    public Camera uiCam;
    public float width;
    public float height;
    public RectTransform parent;
    public int disFromPlayer;

    /// <summary>
    /// The camera looks along world z without turning, so the monster's x/z offset from the player
    /// is its direction on screen.
    /// </summary>
    public void Update()
    {
        if (monst == null || player == null)
        {
            return;
        }
        Vector3 offset = monst.position - player.position;
        Vector2 dir = new Vector2(offset.x, offset.z).normalized;
        if (dir == Vector2.zero)
        {
            return;
        }
        float halfWidth = width / 2 - disFromPlayer;
        float halfHeight = height / 2 - disFromPlayer;
        // Stretches the direction until it meets the nearer edge: (1, 0) on a 1080 x 1920 area
        // with disFromPlayer 10 lands 530 to the right of the centre.
        float toEdge = Mathf.Min(dir.x == 0 ? float.MaxValue : halfWidth / Mathf.Abs(dir.x), dir.y == 0 ? float.MaxValue : halfHeight / Mathf.Abs(dir.y));
        Vector2 screenPoint = new Vector2(Screen.width / 2, Screen.height / 2) + dir * toEdge;
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenPoint, uiCam, out localPoint);
        indicator.localPosition = localPoint;
    }

    public void Dispose()
    {
        indicator.name = "-1";
        indicator.gameObject.SetActive(false);
    }
}
