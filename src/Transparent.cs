/*
 * Each frame, linecasts from every registered ball body to this object and draws the line for
 * debugging. When the first hit does not belong to a ball, the ball's child Outline is enabled,
 * unless the recorded blocker is tagged MainCamera or terrain. When the line is clear or hits a
 * ball, the Outline is disabled and the record dropped. InitTransParent must run first; until then
 * Update returns early.
 */
using System.Collections.Generic;
using UnityEngine;

public class Transparent : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to wake; later instances leave it as it is.
    /// </summary>
    private static Transparent instance;
    public static Transparent Instance
    {
        get { return instance; }
    }

    Dictionary<GameObject, GameObject> last_obj;
    internal List<GameObject> ballList;

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    internal void InitTransParent(List<Ball> balls)
    {
        ballList = new List<GameObject>();
        // Every call resets the blocker map, so outlines are tracked afresh for the new ball list.
        last_obj = new Dictionary<GameObject, GameObject>();
        foreach (Ball item in balls)
        {
            ballList.Add(item.GetBody());
        }
    }

    // Update is called once per frame
    void Update () {
        if (ballList==null||ballList.Count<=0)
        {
            return;
        }
        
        foreach (var item in ballList)
        {
            Debug.DrawLine(item.transform.position, this.transform.position, Color.red);
            RaycastHit hit;
            bool blocked = false;
            bool ishite = Physics.Linecast(item.transform.position, this.transform.position, out hit);
            if (ishite)
            {
                // A root-level collider has no ball above it, so it blocks too.
                blocked = hit.collider.transform.parent == null || hit.collider.transform.parent.GetComponentInParent<Ball>() == null;
            }
                
            if (ishite&&blocked)
            {
                if (!last_obj.ContainsKey(item))
                {
                    // The first blocker seen is kept until the line clears, so the tag test below
                    // uses it even if a different object blocks later.
                    last_obj.Add(item, hit.collider.gameObject);

                }
                string blockerTag = last_obj[item].tag;

                if (blockerTag!="MainCamera" && blockerTag != "terrain")
                {
                    item.GetComponentInChildren<cakeslice.Outline>().enabled = true;
                }
            }
            else
            {
                if (last_obj != null)
                {
                    item.GetComponentInChildren<cakeslice.Outline>().enabled = false;
                    if (last_obj.ContainsKey(item))
                    {
                        last_obj.Remove(item);
                    }
                }
            }

        }   
    }
}
