/*
 * Holds an inspector list of skin prefabs behind a static instance where the first one wins. It
 * reskins a target by copying the shared mesh and shared material from the first MeshFilter and
 * MeshRenderer found in the skin's hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

class SkinChangeManager : MonoBehaviour
{
    [SerializeField]
    List<GameObject> Skin;
    private static SkinChangeManager instance;
    public static SkinChangeManager Instance
    {
        get
        {
            return instance;
        }
    }
    public int SkinCount
    {
        get
        {
            return Skin.Count;
        }
    }

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public GameObject GetSkin(int id)
    {
        return Skin[id];
    }

    public void ChangeSkin(GameObject target,GameObject Skin)
    {
        // Because shared assets are assigned, the target points at the skin's mesh and material
        // instead of making per-object copies.
        target.GetComponentInChildren<MeshFilter>().sharedMesh = Skin.GetComponentInChildren<MeshFilter>().sharedMesh;
        target.GetComponentInChildren<MeshRenderer>().sharedMaterial = Skin.GetComponentInChildren<MeshRenderer>().sharedMaterial;
    }
}
