/*
 * Draws one quad for each parking area in RandomMapTool.parks and replaces this object's
 * MeshFilter mesh with it. When parks is null or empty it returns early, so the old mesh stays
 * visible.
 */
using Hotfix.Level;
using UnityEngine;

public class DrawPackRect : MonoBehaviour {

   
    public void CreateRect() {

        if (Hotfix.Level.RandomMapTool.parks == null || Hotfix.Level.RandomMapTool.parks.Count <= 0) {
            return;
        }

        Vector3[] vertices = new Vector3[Hotfix.Level.RandomMapTool.parks.Count * 4];

        int tmpindex = 0;
        for (int i = 0; i < Hotfix.Level.RandomMapTool.parks.Count; i++) {
            // start and end are inclusive cells, so the far edge adds one. A park from (2,3) to
            // (4,5) gives the corners (2,3), (2,6), (5,6) and (5,3).
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(Hotfix.Level.RandomMapTool.parks[i].start);
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(Hotfix.Level.RandomMapTool.parks[i].start.x, Hotfix.Level.RandomMapTool.parks[i].end.y + 1));
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(Hotfix.Level.RandomMapTool.parks[i].end + Vector2.one);
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(Hotfix.Level.RandomMapTool.parks[i].end.x + 1, Hotfix.Level.RandomMapTool.parks[i].start.y));
        }

        // This uses the same winding as the other overlays, with four vertices for each park.
        int[] triangles = new int[Hotfix.Level.RandomMapTool.parks.Count * 6];
        tmpindex = 0;
        int n = 0;
        while (tmpindex < triangles.Length) {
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
        mesh.vertices = vertices;
        mesh.triangles = triangles;

        this.gameObject.GetComponent<MeshFilter>().mesh = mesh;
    }
}
