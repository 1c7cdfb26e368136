/*
 * Hides or shows an opponent's pointer as the ball's body enters or leaves a camera's view, using
 * Unity's renderer visibility callbacks. Awake finds the parent Ball. While GameDefine.showPoint
 * is set, becoming visible hides Mark and becoming invisible shows it, unless Mark is named "-1".
 * A Mark named "-1" is always hidden when the body becomes invisible.
 */
using UnityEngine;

public class VisibleOrInvisible : MonoBehaviour
{
    [SerializeField]
    private GameObject Name;
    [SerializeField]
    internal Transform Mark;
    private Ball ball;
    private int id;

    void Awake()
    {
        ball = GetComponentInParent<Ball>();
        Name = ball.gameObject;
    }
    private int ID
    {
        get
        {
            // Parses the name only once; after that the cached value is returned, except when the
            // parsed value is 0.
            if (id == 0)
            {
                id = int.Parse(Name.name);
            }
            return id;
        }
    }
    private void OnBecameVisible()
    {
        if (GameDefine.showPoint)
        {
            if (Mark != null && Mark != null)
            {
                int id = int.Parse(ball.name);
                Mark.gameObject.SetActive(false);
            }
        }
    }
    private void OnBecameInvisible()
    {
        if (GameDefine.showPoint)
        {
            if (Mark != null && Mark.name != "-1")
            {
                int id = int.Parse(ball.name);
                Mark.gameObject.SetActive(true);
            }
        }
        if(Mark != null && Mark.name == "-1")
        {
            Mark.gameObject.SetActive(false);
        }
    }
}
