/*
 * Builds a flat mesh with one quad for each obstacle cell of the shared RandomMapTool grid, and
 * puts it on this object's MeshFilter. It reads curCf dimensions and grids, so a map must already
 * have been generated. When grids is null it returns early and the previous mesh stays.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawObsRect : MonoBehaviour
{
  
  
    public void CreateRect()
    {
        if (Hotfix.Level.RandomMapTool.grids == null)
        {
            return;
        }

        List<Vector3> vertices = new List<Vector3>();

        int count = 0;
        for (int i = 0; i < Hotfix.Level.RandomMapTool.curCf.size_length; i++)
        {
            for (int k = 0; k < Hotfix.Level.RandomMapTool.curCf.size_width; k++)
            {
                // grids is indexed [length, width]. Each obstacle cell adds its corners (i,k),
                // (i,k+1), (i+1,k+1) and (i+1,k), in that order, after ToPos converts them.
                if (Hotfix.Level.RandomMapTool.grids[i, k].obstacle)
                {
                    vertices.Add(Hotfix.Level.RandomMapTool.ToPos(new Vector2(i, k)));
                    vertices.Add(Hotfix.Level.RandomMapTool.ToPos(new Vector2(i, k + 1)));
                    vertices.Add(Hotfix.Level.RandomMapTool.ToPos(new Vector2(i + 1, k + 1)));
                    vertices.Add(Hotfix.Level.RandomMapTool.ToPos(new Vector2(i + 1, k)));
                    count++;
                }
            }
        }

        // Each quad's vertices n..n+3 form the triangles (n,n+1,n+3) and (n+2,n+3,n+1). For the
        // second quad, n=4 gives 4,5,7 and 6,7,5.
        int[] triangles = new int[count * 6];
        int tmpindex = 0;
        int n = 0;
        while (tmpindex < triangles.Length)
        {
            triangles[tmpindex] = n;
            triangles[tmpindex + 1] = n + 1;
            triangles[tmpindex + 2] = n + 3;
            triangles[tmpindex + 3] = n + 2;
            triangles[tmpindex + 4] = n + 3;
            triangles[tmpindex + 5] = n + 1;
            tmpindex += 6;
            n += 4;
        }

        Mesh mesh = new Mesh();
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles;

        this.gameObject.GetComponent<MeshFilter>().mesh = mesh;
    }
  
  
}
