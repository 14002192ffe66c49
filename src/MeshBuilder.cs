/*
 * Collects vertex, normal, UV and triangle-index lists and turns them into a Unity Mesh; ClearData
 * empties all four lists so the builder can be reused. AddTriangles takes three indices into the
 * vertex list, counted in the order the vertices were added.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeshBuilder
{
    private List<Vector3> m_vectices = new List<Vector3>();
    private List<Vector3> m_normals = new List<Vector3>();
    private List<Vector2> m_uv = new List<Vector2>();
    private List<int> m_indices = new List<int>();

    public MeshBuilder()
    { }

    public List<Vector3> GetVertices()
    {
        return m_vectices;
    }

    public void AddVectice(Vector3 vec)
    {
        m_vectices.Add(vec);
    }

    public void AddNormal(Vector3 normal)
    {
        m_normals.Add(normal);
    }

    public void AddUv(Vector2 uv)
    {
        m_uv.Add(uv);
    }

    public void AddTriangles(int index1, int index2, int index3)
    {
        m_indices.Add(index1);
        m_indices.Add(index2);
        m_indices.Add(index3);
    }

    /// <summary>
    /// Vertices are assigned before triangles because Unity checks each index against the current
    /// vertex count; non-empty normal and UV lists must match the vertex count.
    /// </summary>
    public Mesh CreateMesh()
    {
        Mesh mesh = new Mesh();
        mesh.vertices = m_vectices.ToArray();
        mesh.normals = m_normals.ToArray();
        mesh.uv = m_uv.ToArray();
        mesh.triangles = m_indices.ToArray();
        mesh.RecalculateBounds();
        return mesh;
    }

    public void ClearData()
    {
        m_vectices.Clear();
        m_normals.Clear();
        m_uv.Clear();
        m_indices.Clear();
    }
}
