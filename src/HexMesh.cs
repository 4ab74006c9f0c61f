/*
 * Builds one combined mesh for a set of hex cells. StartUp must run first to create the mesh and
 * its vertex and triangle lists. Each public Triangulate call clears them, adds triangles cell by
 * cell, then writes vertices before triangles so every index already points at a vertex. A cell
 * gets a closed tube traced around its six corners, plus a two-sided wall ring where neighbour 0
 * or 5 has a different height.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class HexMesh : MonoBehaviour {
	Mesh hexMesh;
	public Material material;
    List<Vector3> vertices;
	List<int> triangles;

    public void StartUp()
    {
        GetComponent<MeshFilter>().mesh = hexMesh = new Mesh();
        hexMesh.name = "Hex Mesh";
        GetComponent<Renderer>().material = material;
        vertices = new List<Vector3>();
        triangles = new List<int>();
    }

    //Generate Mesh with Sides
    public void Triangulate (HexCell[] cells, float height, float topWidth, float bottomWidth)
    {
        hexMesh.Clear();
        vertices.Clear();
        triangles.Clear();
        for (int i = 0; i < cells.Length; i++)
        {
            Triangulate(cells[i], height, topWidth, bottomWidth);
        }
        hexMesh.vertices = vertices.ToArray();
        Debug.Log(triangles.Count);
        hexMesh.triangles = triangles.ToArray();
    }

    //Triangulate Cell with Sides
    void Triangulate (HexCell cell, float height, float topWidth, float bottomWidth)
    {
        // A height of -1 marks a cell that gets no geometry.
        if (cell.height != -1)
        {
            Vector3 center = cell.transform.localPosition;
            // This local array hides the vertices field; AddTriangle still fills the field.
            Vector3[,] vertices = new Vector3[6, 6];
            for (int i = 0; i < 6; i++)
            {
                // The offset at corner i runs along (sin(iπ/3), cos(iπ/3)) in x and z, the
                // centre-to-corner direction: i = 1 gives (0.866, 0.5), the normalised HexMetrics
                // corner (0.5, 0.289).
                Vector3 corner = center + new Vector3(HexMetrics.corners[i].x, 0, HexMetrics.corners[i].y);
                // Profile points per corner, in order: inner top, outer top, outer middle at
                // bottomWidth, outer bottom, inner bottom, inner middle, with top and bottom at
                // plus and minus height.
                vertices[i, 0] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * -0.5f * topWidth, height, Mathf.Cos(i * Mathf.PI / 3) * -0.5f * topWidth) ;
                vertices[i, 1] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * 0.5f * topWidth, height, Mathf.Cos(i * Mathf.PI / 3) * 0.5f * topWidth);
                vertices[i, 2] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * 0.5f * bottomWidth, 0, Mathf.Cos(i * Mathf.PI / 3) * 0.5f * bottomWidth);
                vertices[i, 3] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * 0.5f * topWidth, -height, Mathf.Cos(i * Mathf.PI / 3) * 0.5f * topWidth);
                vertices[i, 4] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * -0.5f * topWidth, -height, Mathf.Cos(i * Mathf.PI / 3) * -0.5f * topWidth);
                vertices[i, 5] = corner + new Vector3(Mathf.Sin(i * Mathf.PI / 3) * -0.5f * bottomWidth, 0, Mathf.Cos(i * Mathf.PI / 3) * -0.5f * bottomWidth);
            }
            // Joins profile point ring to ring+1 between neighbouring corners, with corner 5
            // wrapping back to corner 0.
            for (int ring = 0; ring < 5; ring++)
            {
                for (int i = 0; i < 5; i++)
                {
                    AddTriangle(vertices[i, ring], vertices[i, ring + 1], vertices[i + 1, ring + 1]);
                    AddTriangle(vertices[i, ring], vertices[i + 1, ring + 1], vertices[i + 1, ring]);
                }
                AddTriangle(vertices[5, ring], vertices[5, ring + 1], vertices[0, ring + 1]);
                AddTriangle(vertices[5, ring], vertices[0, ring + 1], vertices[0, ring]);
            }
            // Closes the profile by joining point 5 back to point 0, giving 36 quads, 72
            // triangles, per cell.
            for (int i = 0; i < 5; i++)
            {
                AddTriangle(vertices[i, 5], vertices[i, 0], vertices[i + 1, 0]);
                AddTriangle(vertices[i, 5], vertices[i + 1, 0], vertices[i + 1, 5]);
            }
            AddTriangle(vertices[5, 5], vertices[5, 0], vertices[0, 0]);
            AddTriangle(vertices[5, 5], vertices[0, 0], vertices[0, 5]);

            // A missing neighbour is left out of the heights list, so the wall spans only heights
            // that exist.
            if ((cell.neighbours[0] != null && cell.neighbours[0].height != cell.height) || (cell.neighbours[5] != null && cell.neighbours[5].height != cell.height))
            {
                List<float> heights = new List<float>();
                heights.Add(cell.height);
                if(cell.neighbours[5] != null)
                {
                heights.Add(cell.neighbours[5].height);
                }
                if (cell.neighbours[0] != null)
                {
                    heights.Add(cell.neighbours[0].height);
                }
                vertices = new Vector3[2, 6];
                
                // Dividing by 2/√3 puts each wall corner bottomWidth/2 from the centre: with
                // bottomWidth 1, 0.577 × 0.866 = 0.5.
                float sidePos = bottomWidth / 1.1547005f;
                // The wall's y comes from the heights list, not from the height argument: cell
                // height 0 beside a neighbour at 2 gives a wall from y 0 to 2.
                Vector3 corner = new Vector3(center.x, heights.Min(), center.z);
                for (int i = 0; i < 6; i++)
                {
                    vertices[0, i] = corner + sidePos * new Vector3(HexMetrics.corners[i].x, 0,HexMetrics.corners[i].y);
                }
                corner = new Vector3(center.x, heights.Max(), center.z);
                for (int i = 0; i < 6; i++)
                {
                    vertices[1, i] = corner + sidePos * new Vector3(HexMetrics.corners[i].x, 0, HexMetrics.corners[i].y);
                }

                // Each side is added twice with opposite winding so the wall shows from both
                // faces.
                for (int i = 0; i < 5; i++)
                {
                    AddTriangle(vertices[0, i], vertices[0, i + 1], vertices[1, i + 1]);
                    AddTriangle(vertices[0, i], vertices[1, i + 1], vertices[1, i]);

                    AddTriangle(vertices[1, i], vertices[1, i + 1], vertices[0, i + 1]);
                    AddTriangle(vertices[1, i], vertices[0, i + 1], vertices[0, i]);
                }
                AddTriangle(vertices[0, 5], vertices[0, 0], vertices[1, 0]);
                AddTriangle(vertices[0, 5], vertices[1, 0], vertices[1, 5]);

                AddTriangle(vertices[1, 5], vertices[1, 0], vertices[0, 0]);
                AddTriangle(vertices[1, 5], vertices[0, 0], vertices[0, 5]);
            }
        }
    }

    //assigns vertices to triangles
    void AddTriangle (Vector3 v1, Vector3 v2, Vector3 v3)
    {
        // Reuses the index of a position already in the list and appends only unseen ones, so
        // corners shared by faces or by neighbouring cells become one vertex.
        List<int> t = new List<int>();
        if (vertices.Any(i => i == v1))
        {
            t.Add(vertices.IndexOf(v1));
        }
        else
        {
            t.Add(vertices.Count);
            vertices.Add(v1);
        }
        if (vertices.Any(i => i == v2))
        {
            t.Add(vertices.IndexOf(v2));
        }
        else
        {
            t.Add(vertices.Count);
            vertices.Add(v2);
        }
        if (vertices.Any(i => i == v3))
        {
            t.Add(vertices.IndexOf(v3));
        }
        else
        {
            t.Add(vertices.Count);
            vertices.Add(v3);
        }
        triangles.AddRange(t);
    }
}
