/*
 * Adds letter spacing to UI text by shifting each glyph's quad right by _textSpacing times the
 * glyph's index. It reads the six-vertex triangle stream and writes the moved positions back to
 * the four vertices of each quad.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        List<UIVertex> vertices = new List<UIVertex>();

        vh.GetUIVertexStream(vertices);
        var vertCount = vh.currentIndexCount;

        UIVertex uiVertex;

        // Glyph n is i/6 and moves by n×_textSpacing; e.g. a spacing of 1 shifts the third glyph
        // (n=2) by 2, while the first glyph stays put.
        for (var i = 6; i < vertCount; i++)
        {
            uiVertex = vertices[i];
            uiVertex.position += new Vector3(_textSpacing * (i / 6), 0, 0);
            vertices[i] = uiVertex;

            // 偏左下3点
            if (i % 6 <= 2)
            {
                vh.SetUIVertex(uiVertex, (i / 6) * 4 + i % 6);
            }

            // 右上顶点
            if (i % 6 == 4)
            {
                // Stream vertex 4 is quad vertex 3; stream vertices 3 and 5 repeat quad vertices
                // that have already been written.
                vh.SetUIVertex(uiVertex, (i / 6) * 4 + i % 6 - 1);
            }
        }
    }
}
