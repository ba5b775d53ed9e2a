/*
 * Draws a UI polyline through the LineRenderer, laying each point's x and z onto the screen
 * plane's x and y. Hide turns the renderer off, and the next DrawLine turns it back on.
 */
#region using

using System;
using UnityEngine;

#endregion

public class UILine : MonoBehaviour
{
    #region public

    public LineRenderer lr;

    #endregion


    #region 功能函数

    public void Hide()
    {
        lr.enabled = false;
    }

    private Vector3 offset = Vector3.zero;

    public void DrawLine(Vector3[] vs, Vector3 offset, float sc, int index)
    {
        // The offset latches: the first non-zero argument is stored, and later calls keep using it
        // whatever offset they pass.
        if (Vector3.zero.Equals(this.offset))
        {
            this.offset = offset;
        }
        lr.enabled = true;
        lr.SetVertexCount(vs.Length - index);
        for (int i = index; i < vs.Length; i++)
        {
            // Every point from index onward is set, including point 0 when index is 0.
            if (i >= 0)
            {
                Vector3 v1 = new Vector3();
                v1.x = vs[i].x;
                v1.y = vs[i].z;
                v1.z = -30;
                // Example: point (2,7,4), offset (1,1,0) and sc 2 give 2*((2,4,-30)+(1,1,0)) =
                // (6,10,-60).
                lr.SetPosition(i - index, sc * (v1 + this.offset));
            }
        }

    }

    #endregion
}
