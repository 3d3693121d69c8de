/*
 * Draws the road overlay. CreateRect turns each horizontal and vertical road of RandomMapTool into
 * one quad and gathers all of them into a single mesh on this object's MeshFilter. Horizontal
 * roads fill the vertex array first, then vertical ones. The shared index loop depends on exactly
 * four vertices for each road. CreateRect2 builds one fixed unit quad in local coordinates without
 * ToPos.
 */
using Hotfix.Level;
using UnityEngine;

public class DrawRoadRect : MonoBehaviour {

    void Start() {
    }

    /// <summary>
    /// Unlike the park and obstacle overlays, there is no null check here, so horizontals and
    /// verticals must exist. If both are empty, the result is an empty mesh.
    /// </summary>
    public void CreateRect() {
        Vector3[] vertices = new Vector3[Hotfix.Level.RandomMapTool.horizontals.Count * 4 + Hotfix.Level.RandomMapTool.verticals.Count * 4];

        int tmpindex = 0;
        // For a horizontal road, start and end give the y span, with end.y inclusive (hence +1),
        // and size gives the x length. For example, start (3,2), end (3,4) and size 5 give (3,2),
        // (3,5), (8,5) and (8,2).
        for (int i = 0; i < Hotfix.Level.RandomMapTool.horizontals.Count; i++) {
            Vector2 v2 = Hotfix.Level.RandomMapTool.horizontals[i].start;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(v2);
            v2 = Hotfix.Level.RandomMapTool.horizontals[i].end;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x, v2.y + 1));
            v2 = Hotfix.Level.RandomMapTool.horizontals[i].end;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x + Hotfix.Level.RandomMapTool.horizontals[i].size,
                                                                                v2.y + 1));
            v2 = Hotfix.Level.RandomMapTool.horizontals[i].start;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x + Hotfix.Level.RandomMapTool.horizontals[i].size,
                                                                                v2.y));
        }
        // Vertical roads swap the roles: start and end give the x span, with end.x inclusive, and
        // size gives the y length. For example, start (1,0), end (2,0) and size 4 give (1,0),
        // (1,4), (3,4) and (3,0).
        for (int i = 0; i < Hotfix.Level.RandomMapTool.verticals.Count; i++) {
            Vector2 v2 = Hotfix.Level.RandomMapTool.verticals[i].start;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(v2);
            v2 = Hotfix.Level.RandomMapTool.verticals[i].start;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x,
                                                                                v2.y + Hotfix.Level.RandomMapTool.verticals[i].size));
            v2 = Hotfix.Level.RandomMapTool.verticals[i].end;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x + 1,
                                                                                v2.y + Hotfix.Level.RandomMapTool.verticals[i].size));
            v2 = Hotfix.Level.RandomMapTool.verticals[i].end;
            vertices[tmpindex++] = Hotfix.Level.RandomMapTool.ToPos(new Vector2(v2.x + 1,
                                                                                v2.y));
        }

        // There is one block of six indices for each road. n advances by 4 in step with the four
        // vertices each loop above wrote for a road.
        int[] triangles = new int[(Hotfix.Level.RandomMapTool.horizontals.Count + Hotfix.Level.RandomMapTool.verticals.Count) * 6];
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

    /// <summary>
    /// The vertices are local (x,0,y) points that form a unit quad from (0,0,0) to (1,0,1) on the
    /// XZ plane.
    /// </summary>
    public void CreateRect2() {

        Vector3[] vertices = new Vector3[4];
        Vector2 start = new Vector2(0, 0);
        Vector2 end = new Vector2(0, 1);
        float size = 1;
        int tmpindex = 0;
        Vector2 v2 = start;
        vertices[tmpindex++] = new Vector3(v2.x, 0, v2.y);
        v2 = end;
        vertices[tmpindex++] = new Vector3(v2.x, 0, v2.y);
        v2 = end;
        vertices[tmpindex++] = new Vector3(v2.x + size, 0, v2.y);
        v2 = start;
        vertices[tmpindex++] = new Vector3(v2.x + size, 0, v2.y);

        // With one quad the loop body runs once and writes the indices 0,1,3 and 2,3,1.
        int angles = 1;
        int[] triangles = new int[angles * 6];
        tmpindex = 0;
        int n = 0;
        while (tmpindex < angles) {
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
