using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes a count-by-count grid of cell objects covering size, then moves each child into the cell
/// that contains it.
/// </summary>
public class CutMap : MonoBehaviour {
    public float size = 120;
    public int count = 2;
    [ContextMenu("CutMap")]
    public void DoCut()
    {
        List<Transform> Maps = new List<Transform>();
        // For count 2: half = 1, indices run -1..0, and centres sit at ±size/4. For count 3:
        // indices run -1..1, and centres sit at 0 and ±size/3.
        int half = Mathf.FloorToInt(count / 2f);
        for (int i = -half; i < half + count %2; i++)
        {
            for (int j = -half; j < half + count % 2; j++)
            {
                GameObject go = new GameObject("Map:" + i + " , " + j);
                go.transform.parent = transform.parent;
                go.transform.localPosition = Vector3.right * (i + 0.5f - (count % 2) * 0.5f) * (size/count) + Vector3.forward * (j + 0.5f - (count % 2) * 0.5f) * (size / count);
                Maps.Add(go.transform);
            }
        }

        // Takes child k, since moving a child shifts the rest down. The loop runs childCount
        // times; a child outside every cell stays, and k moves past it.
        for(int l = transform.childCount, k = 0;l>0;l--)
        {
            Transform piece = transform.GetChild(k);
            foreach(Transform child in Maps)
            {
                if(new Bounds(Vector3.zero, Vector3.one* size /count).Contains(child.InverseTransformPoint(piece.position)))
                {
                    piece.parent = child;
                    break;
                }
            }
            if (piece.parent == transform)
                k++;
        }
    }
}
