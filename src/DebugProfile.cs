/*
 * An on-screen resource inspector. Toolbar draws a tab strip with Unity's immediate-mode GUI and,
 * for the selected tab, builds a text list of resources with their runtime memory size, shown as a
 * selection grid. The mesh and material tabs first call CheckMesh, which scans the scene and
 * accumulates MeshDetails records. MeshList and MaterialList read those records and add each
 * entry's size to _TotalMemorySize, which Toolbar resets to 0 on every call. Toolbar's GUI calls
 * are only valid while Unity is processing OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

//! [class][public] DebugProfile
//!
//! [function] DebugProfile
//! [file]
//!
//! [description][BEGIN]
//! A DebugProfile
//! [description][END]
//! 
public class DebugProfile : MonoBehaviour
{
    /// <summary>
    /// Bytes per mebibyte; MaterialList divides texture sizes by this, so the material tab's total
    /// is in M.
    /// </summary>
    const float _KBSize = 1024.0f*1024.0f;
    /// <summary>
    /// Update checks the toggle only on frames that are a multiple of this.
    /// </summary>
    const int _Interval = 10;
    /// <summary>
    /// Index of the selected tab. The switch in Toolbar casts ResourcesType members to compare with
    /// it, so tab order and enum order must match.
    /// </summary>
    int _SelectIdx = 0;
    /// <summary>
    /// Shared by every tab, so switching tabs keeps the previous selection. ShowMaterialTexture
    /// bounds-checks it against _Materials.Count.
    /// </summary>
    int _GridIdx = 0;

    /// <summary>
    /// The label at position i must correspond to the ResourcesType member whose value is i.
    /// </summary>
    private string[] _TabMenuGroup = new string[] { "UIAtlas", "UITexture", "Mesh", "Material"};

    UnityEngine.Object[] _UIAtlass;
    UnityEngine.Object[] _UITextures;
    UnityEngine.Object[] _GameObjects;
    
    /// <summary>
    /// Sum of the sizes added during one Toolbar call: KB on the mesh tab, M on the material tab.
    /// </summary>
    float _TotalMemorySize;
    bool bButton = false;
    #region ===================Material====================
    /// <summary>
    /// Main textures collected by MaterialList, in the same order as its text list, so grid index i
    /// selects texture i.
    /// </summary>
    List<Texture> _Materials = new List<Texture>();
    /// <summary>
    /// One record per distinct shared mesh. This class never clears it, so records from earlier
    /// scans stay.
    /// </summary>
    List<MeshDetails> _ActiveMeshDetails = new List<MeshDetails>();
    #endregion

    enum ResourcesType
    {
        UIAtlas,
        UITexutre,
        SceneMesh,
        Material,
    }

    #region ====================Unity Function====================
    void Toolbar()
    {
        _TotalMemorySize = 0;
        // GUI.Toolbar returns the clicked tab's index, or the passed index when nothing is
        // clicked.
        _SelectIdx = GUI.Toolbar(new Rect(20, 70, 400, 40), _SelectIdx, _TabMenuGroup);
        switch (_SelectIdx)
        {
            case (int)ResourcesType.UIAtlas:
                break;
            case (int)ResourcesType.UITexutre:
                List<string> uitDesList = TextureList();
                GUI.Label(new Rect(250, 130, 200, 45), "TotalUseMemorySize:" + _TotalMemorySize.ToString() + "M");
                // The grid grows 45 pixels per entry, so 4 entries give a height of 180.
                _GridIdx = GUI.SelectionGrid(new Rect(250, 170, 200, uitDesList.Count * 45), _GridIdx, uitDesList.ToArray(), 1);
                ShowUITexture(_GridIdx);
                break;
            case (int)ResourcesType.SceneMesh:
                CheckMesh();
                List<string> smDesList = MeshList();
                GUI.Label(new Rect(20, 130, 200, 45), "TotalUseMemorySize:" + _TotalMemorySize.ToString() + "KB");
                // Six columns in a fixed 1500×180 area; entries wrap to a new row after every
                // sixth.
                _GridIdx = GUI.SelectionGrid(new Rect(20, 170, 1500, 180), _GridIdx, smDesList.ToArray(), 6);
                break;
            case (int)ResourcesType.Material:
                // Scans the scene as the mesh tab does, since the list is built from its records.
                CheckMesh();
                List<string> mtDesList = MaterialList();
                GUI.Label(new Rect(20, 130, 200, 45), "TotalUseMemorySize:" + _TotalMemorySize.ToString() + "M");
                _GridIdx = GUI.SelectionGrid(new Rect(20, 170, 1500, 180), _GridIdx, mtDesList.ToArray(), 6);
                ShowMaterialTexture(_GridIdx);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// UIAtlas使用说明
    /// </summary>
    List<string> AtlasList()
    {
        return new List<string>();
    }
    /// <summary>
    /// UITexture使用说明
    /// </summary>
    List<string> TextureList()
    {
        return new List<string>();
    }
    /// <summary>
    /// Mesh使用说明
    /// </summary>
    List<string> MeshList()
    {
        List<string> desList = new List<string>();

        foreach(MeshDetails md in _ActiveMeshDetails)
        {
            // Unity's == null is also true for destroyed meshes, so records whose mesh was
            // destroyed since the scan are skipped.
            if (md._Mesh == null)
                continue;
            int meshSize = 0;
            int skinSize = 0;

            foreach (MeshFilter mf in md.FoundInMeshFilters)
            {
                if (mf == null)
                    continue;
                // Each iteration overwrites meshSize, so the last non-null filter's mesh decides.
                // CheckMesh only adds filters whose sharedMesh is this record's mesh, so all of
                // them measure the same mesh.
                meshSize = UnityEngine.Profiling.Profiler.GetRuntimeMemorySize(mf.sharedMesh);
            }

            foreach (SkinnedMeshRenderer smr in md.FoundInSkinnedMeshRenderer)
            {
                if (smr == null)
                    continue;
                skinSize = UnityEngine.Profiling.Profiler.GetRuntimeMemorySize(smr.sharedMesh);
            }

            // A filter's size takes precedence, and the skinned size is used only when meshSize
            // stayed 0. For example, 20480 bytes gives 20 KB, shown as "20.0000K".
            float memSize = ((meshSize == 0 ? skinSize : meshSize) / (1024.0f)); // KB
            string des = string.Format("{0}\nvert: {1}\n{2:N4}K", md._Mesh.name, md._Mesh.vertexCount, memSize);
            desList.Add(des);

            _TotalMemorySize += memSize;
                
        }
        return desList;
    }
    /// <summary>
    /// Material使用说明
    /// </summary>
    List<string> MaterialList()
    {
        // Cleared on each call so that texture indices line up with the freshly built description
        // list.
        _Materials.Clear();
        List<string> desList = new List<string>();
        foreach (MeshDetails md in _ActiveMeshDetails)
        {
            if (md == null)
                continue;
            // A texture used by several renderers is listed and added to the total once per
            // renderer.
            foreach (MeshRenderer mr in md.FoundInMeshRenders)
            {
                // The shared material is read, so no per-renderer copy is made.
                if (mr == null || mr.sharedMaterial == null)
                    continue;

                Texture tex = mr.sharedMaterial.mainTexture;
                if (tex == null)
                    continue;
                _Materials.Add(tex);
                float memSize = UnityEngine.Profiling.Profiler.GetRuntimeMemorySize(tex)/_KBSize;
                desList.Add(string.Format("{0} {1:N2}M\n{2}x{3}", tex.name, memSize, tex.width, tex.height));
                _TotalMemorySize += memSize;
            }
        }

        // Skinned renderers are handled in a second pass, so their entries follow all
        // mesh-renderer entries in both lists.
        foreach (MeshDetails md in _ActiveMeshDetails)
        {
            if (md == null)
                continue;
            foreach (SkinnedMeshRenderer smr in md.FoundInSkinnedMeshRenderer)
            {
                if (smr == null || smr.sharedMaterial == null)
                    continue;
                Texture tex = smr.sharedMaterial.mainTexture;
                if (tex == null)
                    continue;
                _Materials.Add(tex);
                float memSize = UnityEngine.Profiling.Profiler.GetRuntimeMemorySize(tex) / _KBSize;
                desList.Add(string.Format("{0} {1:N2}M\n{2}x{3}", tex.name, memSize, tex.width, tex.height));
                _TotalMemorySize += memSize;
            }
        }
        return desList;
    }
    #endregion

    #region ====================Show Resources Function===========
    /// <summary>
    /// Records each distinct shared mesh once, and every filter, renderer or skinned renderer that
    /// uses it, each once.
    /// </summary>
    void CheckMesh()
    {
        // FindObjectsOfType returns only active loaded objects, so disabled meshes are not
        // recorded.
        MeshFilter[] mfArray = (MeshFilter[])FindObjectsOfType(typeof(MeshFilter));
        foreach (MeshFilter mf in mfArray)
        {
            Mesh m = mf.sharedMesh;
            if (m == null)
                continue;
            // Linear search, so each scan costs about filters × records comparisons.
            MeshDetails meshDetails = FindMeshDetails(m);
            if (meshDetails == null)
            {
                meshDetails = new MeshDetails();
                meshDetails._Mesh = m;
                _ActiveMeshDetails.Add(meshDetails);
            }
            // Toolbar runs this scan on every call, and the Contains check keeps a filter from
            // being added twice. The renderer is added only together with a newly seen filter, so
            // it also appears once.
            if (!meshDetails.FoundInMeshFilters.Contains(mf))
            {
                meshDetails.FoundInMeshFilters.Add(mf);
                MeshRenderer mr = mf.gameObject.GetComponent<MeshRenderer>();
                if (mr != null)
                    meshDetails.FoundInMeshRenders.Add(mr);
            }
        }

        SkinnedMeshRenderer[] smrArray = (SkinnedMeshRenderer[])FindObjectsOfType(typeof(SkinnedMeshRenderer));
        foreach (SkinnedMeshRenderer smr in smrArray)
        {
            Mesh m = smr.sharedMesh;
            if (m == null)
                continue;

            MeshDetails meshDetails = FindMeshDetails(m);
            if (meshDetails == null)
            {
                meshDetails = new MeshDetails();
                meshDetails._Mesh = m;
                _ActiveMeshDetails.Add(meshDetails);
            }
            if (!meshDetails.FoundInSkinnedMeshRenderer.Contains(smr))
            {
                meshDetails.FoundInSkinnedMeshRenderer.Add(smr);
            }
        }
    }

    /// <summary>
    /// Returns the first record whose mesh equals the given one under Unity's equality, or null
    /// when there is none.
    /// </summary>
    MeshDetails FindMeshDetails(Mesh mesh)
    {
        foreach (MeshDetails details in _ActiveMeshDetails)
        {
            if (details._Mesh == mesh)
                return details;
        }
        return null;
    }

    void ShowUIAtlas(int idx)
    {
        if (idx < _UIAtlass.Length)
        {
        }
    }

    void ShowUITexture(int idx)
    {
    }

    void ShowMaterialTexture(int idx)
    {
        // Protects against a _GridIdx left over from a tab with more entries.
        if (idx < _Materials.Count)
        {
            if (_Materials[idx] != null)
            {
                // Draws a blank button behind the texture in the same top-right rectangle, at the
                // texture's pixel size. A 256-wide texture on a 1920-wide screen starts at x =
                // 1664.
                GUI.Button(new Rect(Screen.width - _Materials[idx].width, 0, _Materials[idx].width,
                    _Materials[idx].height), string.Empty);
                GUI.DrawTexture(new Rect(Screen.width - _Materials[idx].width, 0, _Materials[idx].width,
                    _Materials[idx].height), _Materials[idx]);
            }
        }
    }
    #endregion

    void Start()
    {
    }

    void Update()
    {
        // Sets bButton on a sampled frame when the toggle is on; nothing in this class resets it.
        if (Time.frameCount % _Interval == 0 && Singleton<ProfileToggle>.Instance.Toggle)
            bButton = true;
    }
}
