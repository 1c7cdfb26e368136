/*
 * Recolors a UI graphic's mesh as a vertical two-color gradient whenever the UI rebuilds it.
 * ModifyMesh finds the mesh's vertical bounds, turns each vertex's y into a 0–1 height, and asks
 * CenterColor for its color. CenterColor moves the halfway color to the height set by center.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;
    /// <summary>
    /// Height fraction, where 0 is the bottom and 1 is the top, at which the halfway color lands.
    /// </summary>
    public float center = 0.5f;

    protected Gradient() { }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        int count = vh.currentVertCount;
        if (count == 0)
            return;

        // The vertices are copied out first because the bounds must be known before any color is
        // set.
        List<UIVertex> vertexs = new List<UIVertex>();
        for (int i = 0; i < count; i++)
        {
            UIVertex temp = new UIVertex();
            vh.PopulateUIVertex(ref temp, i);
            vertexs.Add(temp);
        }
        float bottomY = vertexs[0].position.y;
        float topY = vertexs[0].position.y;

        for (int i = 1; i < count; i++)
        {
            float y = vertexs[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float uiElementHeight = topY - bottomY;

        for (int i = 0; i < count; i++)
        {
            UIVertex uiVertex = vertexs[i];

            // A vertex at y=15 on a mesh spanning y=10 to y=30 gets (15-10)/20 = 0.25.
            uiVertex.color = CenterColor(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);

            vh.SetUIVertex(uiVertex, i);
        }
    }

    //时间即是中心点分割线  时间在“中心点到上侧为y=1”中的值
    Color32 CenterColor(Color32 bc,Color32 tc,float time)
    {
        // The ends 0 and 1 return one color outright, which keeps time/center and (1-center) from
        // dividing by zero. With center 0.25 and time 0.5, the upper branch blends middle toward
        // top by (0.5-0.25)/0.75 = 1/3.
        if (center==0)
        {
            return bc;
        }
        if (center==1)
        {
            return tc;
        }
        // The middle color is the even mix of the two ends, whatever center is.
        Color32 middlec = Color32.Lerp(bottomColor, topColor, 0.5f);
        Color32 resultc=tc;
        if (time<center)
        {
            resultc = Color32.Lerp(bottomColor, middlec, time/center);
        }
        else
        {
            resultc = Color32.Lerp(middlec, topColor, (time-center) / (1-center));
        }
        return resultc;
    }

}
