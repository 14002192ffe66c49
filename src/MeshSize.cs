/*
 * Scales a mesh per axis at runtime from a stored copy of its original vertices. F_InitMesh copies
 * the shared mesh's vertices into the serialized array, and Awake grabs the instance mesh and
 * applies v_Size. Setting V_Size rescales the mesh. Vertices are rewritten only when the size
 * differs from the last size that was applied.
 */
using UnityEngine;

public class MeshSize : MonoBehaviour
{
    /// <summary>
    /// Holds the unscaled base vertices and is kept serialized, so the scaling always starts from
    /// the original shape rather than compounding.
    /// </summary>
    [SerializeField]
    Vector3[] m_vVertex;
    Vector3[] m_vCurVertex;

    /// <summary>
    /// Comes from MeshFilter.mesh, which Unity instantiates per object, so the scaling leaves the
    /// shared mesh asset untouched.
    /// </summary>
    protected Mesh m_Mesh;

    [SerializeField]
    private Vector3 v_Size = Vector3.one;
    /// <summary>
    /// Starts at zero, so the first UpdateSize applies any nonzero size; a size of exactly zero on
    /// the first call writes nothing.
    /// </summary>
    private Vector3 v_OldSize = Vector3.zero;

    public Vector3 V_Size
    {
        get { return v_Size; }
        set
        {
            v_Size = value;
            UpdateSize();
        }
    }
    void Awake()
    {
        F_Init();
    }

    public void F_Init()
    {
        MeshFilter mf = gameObject.GetComponent<MeshFilter>();
        if (null != mf)
        {
            m_Mesh = mf.mesh;
        }
        UpdateSize();
    }

    public void F_InitMesh()
    {
        MeshFilter mf = gameObject.GetComponent<MeshFilter>();
        if (null != mf)
        {
            Mesh mesh = mf.sharedMesh;
            if (null != mesh)
            {
                // Each element is copied into a new array instead of keeping `vertices`, which
                // already returns its own copy.
                Vector3[] vTmp = mesh.vertices;
                m_vVertex = new Vector3[vTmp.Length];
                for (int i = 0; i < m_vVertex.Length; ++i)
                {
                    m_vVertex[i] = vTmp[i];
                }
            }
        }
    }

    protected void UpdateSize()
    {
        // A call with an unchanged size or no mesh returns early. The old size is recorded before
        // the vertex check, so a size set while the base array is empty is not reapplied later.
        if (v_OldSize != v_Size && null != m_Mesh)
        {
            v_OldSize = v_Size;
            if (null != m_vVertex && m_vVertex.Length > 0)
            {
                if (null == m_vCurVertex)
                {
                    m_vCurVertex = new Vector3[m_vVertex.Length];
                }

                for (int i = 0; i < m_vCurVertex.Length; ++i)
                {
                    // Each axis is multiplied independently; e.g. a base vertex (1, 2, 0.5) with
                    // size (2, 1, 3) becomes (2, 2, 1.5).
                    m_vCurVertex[i].x = m_vVertex[i].x * v_Size.x;
                    m_vCurVertex[i].y = m_vVertex[i].y * v_Size.y;
                    m_vCurVertex[i].z = m_vVertex[i].z * v_Size.z;
                }
                if (null != m_Mesh)
                {
                    m_Mesh.vertices = m_vCurVertex;
                }
            }
        }
    }
}
