/*
 * Holds serialized references to a collider, a canvas and a text object; Awake and Update are
 * empty, so nothing runs per frame.
 */
using UnityEngine;

public class TextScale : MonoBehaviour
{
    [SerializeField]
    private GameObject Colliders;
  
    [SerializeField]
    private GameObject Canvas;

    [SerializeField]
    private GameObject Text;
    private float Offset;


    void Awake()
    {
    }

    void Update()
    {
    }
}
