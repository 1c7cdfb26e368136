/*
 * After MoveStart, eases the object toward the end object each frame for 0.3 seconds. Then it
 * snaps the object onto the end and deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldMove : MonoBehaviour
{
    private float startTime;
    private bool StartOn;
    [SerializeField]
    private GameObject end;
    [SerializeField]
    private Text text;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }
    public void MoveStart()
    {
        startTime = Time.time;
        StartOn = true;
    }
    private void Move()
    {
        if (StartOn)
        {
            if (Time.time - startTime < 0.3)
            {
                // The lerp factor is the elapsed time. At 0.1 seconds each frame covers 10% of the
                // remaining gap, and the factor never reaches 1, so the snap below finishes the
                // move.
                transform.position = Vector3.Lerp(transform.position, end.transform.position, Time.time - startTime);
            }
            else
            {
                transform.position = end.transform.position;
                StartOn = false;
                gameObject.SetActive(false);
            }
        }
    }
}
