/*
 * Static helpers that sum a per-triangle quantity over every submesh of a mesh. Each vertex is
 * scaled componentwise by the given scale before its triangle is measured. One helper gives the
 * surface area and the other a signed enclosed volume.
 */
using UnityEngine;

public class MathTools
{
	public MathTools()
	{

	}
	
    public static float CalculateMeshArea(Mesh mesh,Vector3 scale)
    {
        Vector3[] vectices = mesh.vertices;
        int[] triangles = mesh.triangles;
        float sum = 0.0f;
        // Triangles are measured independently, so a vertex shared by several triangles is used
        // once per triangle.
        for( int i = 0; i < mesh.subMeshCount; i++){
            int[] indices = mesh.GetTriangles(i);
            for( int j = 0; j < indices.Length; j += 3)
            {
                sum += CalculateMeshArea(vectices[indices[j+0]], vectices[indices[j+1]], vectices[indices[j+2]], scale);
            }
        }
         
        return sum;
    }

    /// <summary>
    /// This is Heron's formula on the scaled corners. For example, sides 3, 4 and 5 give s = 6 and
    /// an area of sqrt(6·3·2·1) = 6.
    /// </summary>
    private static float CalculateMeshArea(Vector3 pt0, Vector3 pt1, Vector3 pt2, Vector3 scale)
    {
        pt0 = new Vector3(pt0.x * scale.x, pt0.y * scale.y, pt0.z * scale.z);
        pt1 = new Vector3(pt1.x * scale.x, pt1.y * scale.y, pt1.z * scale.z);
        pt2 = new Vector3(pt2.x * scale.x, pt2.y * scale.y, pt2.z * scale.z);

        float a = (pt1 - pt0).magnitude;
        float b = (pt2 - pt1).magnitude;
        float c = (pt0 - pt2).magnitude;
        float s = (a + b + c) * 0.5f;
     
        return Mathf.Sqrt(s * (s - a) * (s - b) * (s - c));
    }


    //计算一个mesh围成的体积----s
    public static float CalculateMeshVolume(Mesh mesh,Vector3 scale)
    {
        Vector3[] vectices=mesh.vertices;
        int[] triangles=mesh.triangles;
        float sum=0.0f;
        for(int i=0;i<mesh.subMeshCount;i++){
            int[] indices=mesh.GetTriangles(i);
            for(int j=0;j<indices.Length;j+=3){
                sum+=CalculateMeshVolume(vectices[indices[j+0]],vectices[indices[j+1]],vectices[indices[j+2]], scale);
            }
        }
        return sum;
    }
    /// <summary>
    /// Returns the signed volume of the tetrahedron formed by the origin and the triangle, one
    /// sixth of the scalar triple product. Summed over a closed mesh, these give the enclosed
    /// volume, with the sign set by the winding. For example, corners (1,0,0), (0,1,0) and (0,0,1)
    /// leave only v123 = 1, which gives 1/6.
    /// </summary>
    private static float CalculateMeshVolume(Vector3 pt0,Vector3 pt1,Vector3 pt2, Vector3 scale)
    {
        pt0 = new Vector3(pt0.x * scale.x, pt0.y * scale.y, pt0.z * scale.z);
        pt1 = new Vector3(pt1.x * scale.x, pt1.y * scale.y, pt1.z * scale.z);
        pt2 = new Vector3(pt2.x * scale.x, pt2.y * scale.y, pt2.z * scale.z);

        float v321 = pt2.x * pt1.y * pt0.z;
        float v231 = pt1.x * pt2.y * pt0.z;
        float v312 = pt2.x * pt0.y * pt1.z;
        float v132 = pt0.x * pt2.y * pt1.z;
        float v213 = pt1.x * pt0.y * pt2.z;
        float v123 = pt0.x * pt1.y * pt2.z;
        return 1.0f/6.0f*(-v321 + v231 + v312 - v132 - v213 + v123);
    }
}
