/*
 * Groups one Mesh with lists of the MeshFilter, MeshRenderer and SkinnedMeshRenderer components
 * recorded against it; each list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshDetails {

    public Mesh _Mesh;
    public List<MeshFilter> FoundInMeshFilters = new List<MeshFilter>();
    public List<MeshRenderer> FoundInMeshRenders = new List<MeshRenderer>();
    public List<SkinnedMeshRenderer> FoundInSkinnedMeshRenderer = new List<SkinnedMeshRenderer>();
}
