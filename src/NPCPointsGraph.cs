/*
 * Draws a filled shape whose corners are the local positions of this object's children, and marks
 * itself dirty every frame so the mesh follows those points as they move.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCPointsGraph : Graphic
{
    public Color32 mColor;
    protected override void Start()
    {
        mColor=this.color;
    }
    private void Update()
    {
        SetAllDirty();
    }
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // 判断子物体数量，为0，则退出
        if (transform.childCount == 0)
        {
            return;
        }
        // 清除缓存
        vh.Clear();
        foreach (Transform child in transform)
        {
            vh.AddVert(child.localPosition, mColor, new Vector2(0, 0));
        }
        
        // Four triangles fan out from vertex 0 over vertices 1 to 5, so the shape needs six
        // children in their sibling order.
        vh.AddTriangle(0,1,2);
        vh.AddTriangle(0,2,3);
        vh.AddTriangle(0,3,4);
        vh.AddTriangle(0,4,5);
    }
}
