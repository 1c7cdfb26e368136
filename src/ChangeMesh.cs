/*
 * Editor tool run from the context menu. For each MeshFilter under this object, it searches the
 * assets hierarchy for a MeshFilter whose mesh name appears in the child's object name, then
 * copies that mesh and the asset renderer's shared material. Asset filters lacking a mesh go into
 * noMesh. Scene filters still meshless after the search go into sceneNoMesh. The component removes
 * itself only when both lists end up empty.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class ChangeMesh : MonoBehaviour {
     
    public GameObject assets;

    public List<Transform> noMesh = new List<Transform>();
    public List<Transform> sceneNoMesh = new List<Transform>();

    [ContextMenu("DoChange")]
    void DoChangeMesh()
    {
        // The lists are cleared so they reflect only this run.
        noMesh.Clear();
        sceneNoMesh.Clear();
        // Every asset is compared with every scene filter, so a later match overwrites an earlier
        // one. A meshless asset is added to noMesh once per scene filter.
        foreach (MeshFilter filter in GetComponentsInChildren<MeshFilter>())
        {
            foreach (MeshFilter asset in assets.GetComponentsInChildren<MeshFilter>())
            {

                if (filter.sharedMesh != null)
                {
                    if (asset.sharedMesh == null)
                    {
                        noMesh.Add(asset.transform);
                        continue;
                    }

                    // This is a substring test; for example, an object named "Rock_02 (1)" matches
                    // a mesh named "Rock_02".
                    if (filter.gameObject.name.Contains(asset.sharedMesh.name))
                    {
                        filter.sharedMesh = asset.sharedMesh;
                        filter.gameObject.GetComponentInChildren<MeshRenderer>().sharedMaterial = asset.gameObject.GetComponentInChildren<MeshRenderer>().sharedMaterial;
                    }
                    continue;
                }

                if (asset.sharedMesh == null)
                {
                    noMesh.Add(asset.transform);
                    continue;
                }

                if (filter.gameObject.name.Contains(asset.sharedMesh.name))
                {
                    filter.sharedMesh = asset.sharedMesh;
                    filter.gameObject.GetComponentInChildren<MeshRenderer>().sharedMaterial = asset.gameObject.GetComponentInChildren<MeshRenderer>().sharedMaterial;
                }
            }
            if(filter.sharedMesh == null)
            {
                sceneNoMesh.Add(filter.transform);
            }
        }
        if (noMesh.Count == 0 && sceneNoMesh.Count == 0)
        {
            // This removes only this component, not its GameObject.
            DestroyImmediate(this);
        }
        else
        {
            Debug.LogError("Asset no Mesh");
        }
    }
}
