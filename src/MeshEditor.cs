/*
 * From the context menu, ensures the folder Assets/MeshMerge and its Mesh, Material, Perfab and
 * Texture subfolders exist.
 */
using UnityEngine;

public class MeshEditor : MonoBehaviour
{
    private const string PATH_MESH          = "Mesh";
    private const string PATH_MATERIAL      = "Material";
    private const string PATH_PERFAB        = "Perfab";
    private const string PATH_TEXTURE       = "Texture";

    public GameObject[] assets;

    [ContextMenu("MeshMerge")]
    void DoMeshMerge()
    {
        string path_meshEditor = "Assets/MeshMerge";
         
        CheckPath("Assets", "MeshMerge");
        CheckPath(path_meshEditor, PATH_MESH);
        CheckPath(path_meshEditor, PATH_MATERIAL);
        CheckPath(path_meshEditor, PATH_PERFAB);
        CheckPath(path_meshEditor, PATH_TEXTURE);
        
    }
    void CheckPath(string path, string folder)
    {
        string full = System.IO.Path.Combine(path, folder);
        // A folder is created only when missing, so running the menu again changes nothing.
        if (!System.IO.Directory.Exists(full))
        {
            System.IO.Directory.CreateDirectory(full);
        }
    }
}
