// Stand-in for the fractured-object effect, written for this game: its chunks are the object's
// children; it remembers where they lie when it wakes, and ResetChunks puts them back and stills
// them.
using System.Collections.Generic;
using UnityEngine;

public class FracturedObject : MonoBehaviour
{
    private readonly List<(Transform chunk, Vector3 position, Quaternion rotation)> chunks = new List<(Transform, Vector3, Quaternion)>();

    private void Awake()
    {
        foreach (Transform chunk in transform)
        {
            chunks.Add((chunk, chunk.localPosition, chunk.localRotation));
        }
    }

    public void ResetChunks()
    {
        foreach (var (chunk, position, rotation) in chunks)
        {
            chunk.localPosition = position;
            chunk.localRotation = rotation;
            Rigidbody body = chunk.GetComponent<Rigidbody>();
            if (body != null)
            {
                body.Sleep();
            }
        }
    }
}
