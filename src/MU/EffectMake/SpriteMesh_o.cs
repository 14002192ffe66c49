/*
 * Scales, tints and remaps the UVs of the mesh on this object's MeshFilter, always starting from a
 * base copy of its vertices, UVs and colours so that repeated changes never compound. F_InitMesh
 * copies the shared mesh's arrays for each enabled channel. F_LinkMeshRender can then hand those
 * arrays to a SpriteMeshRender_o; when that returns a non-negative index, the local copies are
 * dropped. F_InitSprite switches to the per-object mesh, fetches the linked data if there is any,
 * and pushes all three channels. After that, each property setter recomputes only its own channel,
 * and each Update method skips its work while the value equals the one it last applied.
 */
using UnityEngine;

namespace MU.EffectMake
{
    public class SpriteMesh_o : BaseEffect
    {
        [SerializeField]
        private bool v_SizeEnable = true;
        [SerializeField]
        private Vector3 v_Size = Vector3.one;
        [SerializeField]
        private bool v_ColorEnable = true;
        [SerializeField]
        private Color v_Color = Color.white;
        [SerializeField]
        private bool v_UvRectEnable = true;
        [SerializeField]
        private Vector4 v_UvOffset = new Vector4(1, 1, 0, 0);
        [SerializeField]
        private bool v_UvOffsetEnable = false;

        /// <summary>
        /// -1 means not linked. At 0 or above, the Update methods read base values through the
        /// renderer's shared point tables, indexed by m_SpriteMeshData, instead of from the local
        /// arrays.
        /// </summary>
        [SerializeField]
        private int v_bDataIndex = -1;
        [SerializeField]
        private SpriteMeshRender_o v_MeshRender;

        /// <summary>
        /// Base snapshots taken by F_InitMesh and used only while unlinked. They are set to null
        /// after a successful link. Colours are kept as Vector4 with x, y, z, w holding r, g, b, a.
        /// </summary>
        [SerializeField]
        Vector3[] m_vVertex;
        [SerializeField]
        Vector2[] m_vUv;
        [SerializeField]
        Vector4[] m_vColor;
        /// <summary>
        /// Working buffers, allocated on first use and reused by every later update, so their
        /// length is fixed by the first base data they were sized from.
        /// </summary>
        Vector3[] m_vCurVertex;
        Vector2[] m_vCurUv;
        Color[] m_vCurColor;

        /// <summary>
        /// These start values all differ from the defaults (size one, white, rect (0,0,1,1), offset
        /// (1,1,0,0)), so the first Update call passes its change check. A size set to exactly zero
        /// before that first call would be skipped until the size changes again.
        /// </summary>
        private Vector3 v_OldSize = Vector3.zero;
        private Color v_OldColor = new Color(0, 0, 0, 0);
        /// <summary>
        /// The x and y components shift the base UV and z and w scale it, before v_UvOffset is
        /// applied.
        /// </summary>
        private Vector4 v_UvRect = new Vector4(0, 0, 1, 1);
        private Vector4 v_OldUvRect = Vector4.zero;
        /// <summary>
        /// Vector2.zero widens to a Vector4 with z and w set to zero.
        /// </summary>
        private Vector4 v_OldUvOffset = Vector2.zero;
        private SpriteMeshData_o m_SpriteMeshData;
        private VertexPoint_o[] v_VertexPoint;
        private UvPoint_o[] v_UvPoint;
        private ColorPoint_o[] v_ColorPoint;

        // 变换接口
        public Vector3 V_Size
        {
            get { return v_Size; }
            set
            {
                v_Size = value;
                UpdateSize();
            }
        }

        public Color V_Color
        {
            get { return v_Color; }
            set
            {
                v_Color = value;
                UpdateColor();
            }
        }

        public Vector4 V_UvOffset
        {
            get { return v_UvOffset; }
            set
            {
                v_UvOffset = value;
                UpdateUv();
            }
        }

        /// <summary>
        /// The setter only stores the value and does not call UpdateUv. A new rect shows on the
        /// mesh only at the next UpdateUv, which V_UvOffset or F_InitSprite triggers.
        /// </summary>
        public Vector4 V_UvRect
        {
            get { return v_UvRect; }
            set { v_UvRect = value; }
        }

        /// <summary>
        /// After F_InitMesh this is the shared mesh. F_InitSprite replaces it with the per-object
        /// instance that MeshFilter.mesh returns, so the updates write only to this object's copy.
        /// </summary>
        protected Mesh m_Mesh;

        /// <summary>
        /// These flags decide which arrays F_InitMesh captures, so they need to be set before it.
        /// They also gate the Update methods, but setting them applies nothing by itself.
        /// </summary>
        public void F_SetEnable(bool bSizeEnable, bool bColorEnable, bool bUvRectEnable, bool bUvOffsetEnable)
        {
            v_SizeEnable = bSizeEnable;
            v_ColorEnable = bColorEnable;
            v_UvRectEnable = bUvRectEnable;
            v_UvOffsetEnable = bUvOffsetEnable;
        }

        public void F_InitMesh()
        {
            MeshFilter mf = this.gameObject.GetComponent<MeshFilter>();
            // With no MeshFilter or no mesh, nothing is captured, and any arrays already held,
            // such as serialized ones, stay as they are.
            if (mf != null)
            {
                m_Mesh = mf.sharedMesh;
                if (m_Mesh != null)
                {
                    // mesh 可能不是自己的
                    if (v_SizeEnable)
                    {
                        Vector3[] vert = m_Mesh.vertices;
                        m_vVertex = new Vector3[vert.Length];
                        for (int i = 0; i < m_vVertex.Length; i++)
                        {
                            m_vVertex[i] = vert[i];
                        }
                    }

                    // UVs are captured if either UV flag is set, because rect and offset feed one
                    // formula.
                    if (v_UvRectEnable || v_UvOffsetEnable)
                    {
                        Vector2[] uvs = m_Mesh.uv;          // Uv 与 顶点一一对应
                        m_vUv = new Vector2[uvs.Length];

                        for (int i = 0; i < m_vUv.Length; i++)
                        {
                            m_vUv[i] = uvs[i];
                        }
                    }

                    if (v_ColorEnable)
                    {
                        Color[] colors = m_Mesh.colors;
                        // A mesh without vertex colours returns an empty array. The base then
                        // becomes opaque white for each vertex, so the tint alone decides the
                        // result: v_Color (1,0,0,0.5) gives every vertex (1,0,0,0.5).
                        if (colors.Length == 0)
                        {
                            Vector3[] vert = m_Mesh.vertices;
                            m_vColor = new Vector4[vert.Length];
                            for (int i = 0; i < m_vColor.Length; i++)
                            {
                                m_vColor[i] = Vector4.one;
                            }
                        }
                        else
                        {
                            m_vColor = new Vector4[colors.Length];
                            for (int i = 0; i < colors.Length; i++)
                            {
                                m_vColor[i].x = colors[i].r;
                                m_vColor[i].y = colors[i].g;
                                m_vColor[i].z = colors[i].b;
                                m_vColor[i].w = colors[i].a;
                            }
                        }
                    }
                }
            }
        }

        public void F_LinkMeshRender(SpriteMeshRender_o mr)
        {
            if (mr != null)
            {
                // Disabled channels are passed as null. A negative index leaves this component
                // unlinked and keeps its local arrays. This call belongs after F_InitMesh, which
                // fills the arrays, and before F_InitSprite, which reads the link.
                v_bDataIndex = mr.F_AddMeshData(m_vVertex, m_vUv, m_vColor);
                if (v_bDataIndex >= 0)
                {
                    m_vVertex = null;
                    m_vUv = null;
                    m_vColor = null;

                    v_MeshRender = mr;
                }
            }
        }

        /// <summary>
        /// Initialization has to end with this call. It fetches the linked index data and the point
        /// tables, then applies size, UV and colour. Each of those applies only if its channel is
        /// enabled and its value differs from the last applied one.
        /// </summary>
        public void F_InitSprite()
        {
            MeshFilter mf = this.gameObject.GetComponent<MeshFilter>();
            if (mf != null)
            {
                m_Mesh = mf.mesh;
            }

            if (v_bDataIndex >= 0)
            {
                // v_MeshRender is needed here whenever v_bDataIndex is 0 or above.
                // F_LinkMeshRender sets both fields together.
                m_SpriteMeshData = v_MeshRender.F_GetMeshData(v_bDataIndex);
                v_VertexPoint = v_MeshRender.F_GetVertexPointList();
                v_UvPoint = v_MeshRender.F_GetUvPointList();
                v_ColorPoint = v_MeshRender.F_GetColorPointList();
            }

            UpdateSize();
            UpdateUv();
            UpdateColor();

        }

        /// <summary>
        /// Each base vertex is multiplied by v_Size component by component. For example,
        /// (0.5,-0.5,0) with size (2,3,1) becomes (1,-1.5,0). v_OldSize is updated before the mesh
        /// checks, so with no mesh the size still counts as applied.
        /// </summary>
        protected void UpdateSize()
        {
            if (v_SizeEnable && v_OldSize != v_Size)
            {
                v_OldSize = v_Size;

                if (m_Mesh != null)
                {
                    if (v_bDataIndex >= 0)
                    {
                        if (v_VertexPoint != null && v_VertexPoint.Length > 0)
                        {

                            if (m_vCurVertex == null)
                            {
                                // Sized from the index list. Each entry of that list selects a
                                // point in the shared v_VertexPoint table.
                                m_vCurVertex = new Vector3[m_SpriteMeshData.v_vVertex.Length];
                            }

                            for (int i = 0; i < m_vCurVertex.Length; i++)
                            {
                                m_vCurVertex[i].x = v_VertexPoint[m_SpriteMeshData.v_vVertex[i]].x * v_Size.x;
                                m_vCurVertex[i].y = v_VertexPoint[m_SpriteMeshData.v_vVertex[i]].y * v_Size.y;
                                m_vCurVertex[i].z = v_VertexPoint[m_SpriteMeshData.v_vVertex[i]].z * v_Size.z;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.vertices = m_vCurVertex;
                            }
                        }
                    }
                    else
                    {
                        if (m_vVertex != null && m_vVertex.Length > 0)
                        {
                            if (m_vCurVertex == null)
                            {
                                m_vCurVertex = new Vector3[m_vVertex.Length];
                            }

                            for (int i = 0; i < m_vCurVertex.Length; i++)
                            {
                                m_vCurVertex[i].x = m_vVertex[i].x * v_Size.x;
                                m_vCurVertex[i].y = m_vVertex[i].y * v_Size.y;
                                m_vCurVertex[i].z = m_vVertex[i].z * v_Size.z;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.vertices = m_vCurVertex;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// New UV = offset.xy * (rect.xy + base * rect.zw) + offset.zw, and rect and offset both
        /// apply whenever either flag is on. For example, rect (0.5,0,0.5,1) with offset (1,1,0,0)
        /// maps u 0 to 0.5 and u 1 to 1, which is the right half of the texture.
        /// </summary>
        protected void UpdateUv()
        {
            if (v_UvRectEnable || v_UvOffsetEnable)
            {
                // Both the old values are stored before any mesh checks, so a call made while data
                // is missing still counts as applied.
                if (v_OldUvRect != v_UvRect || v_OldUvOffset != v_UvOffset)
                {
                    v_OldUvRect = v_UvRect;
                    v_OldUvOffset = v_UvOffset;

                    if (v_bDataIndex >= 0)
                    {
                        if (v_UvPoint != null && v_UvPoint.Length > 0)
                        {
                            if (m_vCurUv == null)
                            {
                                // Sized from the UV index list, whose entries select points in the
                                // shared v_UvPoint table.
                                m_vCurUv = new Vector2[m_SpriteMeshData.v_vUv.Length];
                            }

                            for (int i = 0; i < m_vCurUv.Length; i++)
                            {
                                m_vCurUv[i].x = v_UvOffset.x * (v_UvRect.x + v_UvPoint[m_SpriteMeshData.v_vUv[i]].u * v_UvRect.z) + v_UvOffset.z;
                                m_vCurUv[i].y = v_UvOffset.y * (v_UvRect.y + v_UvPoint[m_SpriteMeshData.v_vUv[i]].v * v_UvRect.w) + v_UvOffset.w;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.uv = m_vCurUv;
                            }
                        }
                    }
                    else
                    {
                        if (m_vUv != null && m_vUv.Length > 0)
                        {
                            if (m_vCurUv == null)
                            {
                                m_vCurUv = new Vector2[m_vUv.Length];
                            }

                            for (int i = 0; i < m_vCurUv.Length; i++)
                            {
                                m_vCurUv[i].x = v_UvOffset.x * (v_UvRect.x + m_vUv[i].x * v_UvRect.z) + v_UvOffset.z;
                                m_vCurUv[i].y = v_UvOffset.y * (v_UvRect.y + m_vUv[i].y * v_UvRect.w) + v_UvOffset.w;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.uv = m_vCurUv;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each base colour is multiplied by v_Color channel by channel. When there is no base
        /// colour data, every vertex gets v_Color flat.
        /// </summary>
        protected void UpdateColor()
        {
            if (v_ColorEnable && v_OldColor != v_Color)
            {
                v_OldColor = v_Color;

                if (m_Mesh != null)
                {
                    if (v_bDataIndex >= 0)
                    {
                        if (v_ColorPoint != null && v_ColorPoint.Length > 0)
                        {
                            if (m_vCurColor == null)
                            {
                                m_vCurColor = new Color[m_SpriteMeshData.v_vColor.Length];
                            }

                            for (int i = 0; i < m_vCurColor.Length; i++)
                            {
                                m_vCurColor[i].r = v_ColorPoint[m_SpriteMeshData.v_vColor[i]].r * v_Color.r;
                                m_vCurColor[i].g = v_ColorPoint[m_SpriteMeshData.v_vColor[i]].g * v_Color.g;
                                m_vCurColor[i].b = v_ColorPoint[m_SpriteMeshData.v_vColor[i]].b * v_Color.b;
                                m_vCurColor[i].a = v_ColorPoint[m_SpriteMeshData.v_vColor[i]].a * v_Color.a;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.colors = m_vCurColor;
                            }
                        }
                        else
                        {
                            // Linked, but the renderer has no colour table, so a flat tint is
                            // used, with one entry per vertex index.
                            if (m_vCurColor == null)
                            {
                                m_vCurColor = new Color[m_SpriteMeshData.v_vVertex.Length];
                            }

                            for (int i = 0; i < m_vCurColor.Length; i++)
                            {
                                m_vCurColor[i] = v_Color;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.colors = m_vCurColor;
                            }
                        }
                    }
                    else
                    {
                        if (m_vColor != null && m_vColor.Length > 0)
                        {
                            if (m_vCurColor == null)
                            {
                                m_vCurColor = new Color[m_vColor.Length];
                            }

                            for (int i = 0; i < m_vCurColor.Length; i++)
                            {
                                m_vCurColor[i].r = m_vColor[i].x * v_Color.r;
                                m_vCurColor[i].g = m_vColor[i].y * v_Color.g;
                                m_vCurColor[i].b = m_vColor[i].z * v_Color.b;
                                m_vCurColor[i].a = m_vColor[i].w * v_Color.a;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.colors = m_vCurColor;
                            }
                        }
                        else
                        {
                            // Unlinked and no captured colours, so the flat-tint buffer is sized
                            // from the captured vertex array.
                            if (m_vCurColor == null)
                            {
                                m_vCurColor = new Color[m_vVertex.Length];
                            }

                            for (int i = 0; i < m_vCurColor.Length; i++)
                            {
                                m_vCurColor[i] = v_Color;
                            }

                            if (m_Mesh != null)
                            {
                                m_Mesh.colors = m_vCurColor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the bounding box of the linked UVs after the rect mapping, leaving v_UvOffset
        /// out. Points with u from 0 to 1 and rect (0.25,0,0.5,1) give Rect(0.25, miny, 0.5, …).
        /// When unlinked, or when there are no UV points, it logs an error and returns an all-zero
        /// Rect.
        /// </summary>
        protected Rect GetUvRect()
        {
            float minx = float.MaxValue;
            float maxx = float.MinValue;
            float miny = float.MaxValue;
            float maxy = float.MinValue;

            if (v_bDataIndex >= 0)
            {
                UvPoint_o[] vUvPoint = v_MeshRender.F_GetUvPointList();
                if (vUvPoint != null && vUvPoint.Length > 0)
                {
                    // Also refreshes the cached m_SpriteMeshData that the Update methods use.
                    m_SpriteMeshData = v_MeshRender.F_GetMeshData(v_bDataIndex);

                    for (int i = m_SpriteMeshData.v_vUv.Length, j = 0; j < i; j++)
                    {
                        float x = v_UvRect.x + vUvPoint[m_SpriteMeshData.v_vUv[j]].u * v_UvRect.z;
                        float y = v_UvRect.y + vUvPoint[m_SpriteMeshData.v_vUv[j]].v * v_UvRect.w;
                        if (x < minx)
                        {
                            minx = x;
                        }

                        if (x > maxx)
                        {
                            maxx = x;
                        }

                        if (y < miny)
                        {
                            miny = y;
                        }

                        if (y > maxy)
                        {
                            maxy = y;
                        }
                    }

                    return new Rect(minx, miny, maxx - minx, maxy - miny);
                }
                else
                {
                    Debug.LogError("vUvPoint为空不能获得Uv大小:" + EffectCommon.F_GetPath(this.gameObject));
                }
            }
            else
            {
                Debug.LogError("优化之后才能获得Uv大小:" + EffectCommon.F_GetPath(this.gameObject));
            }

            return new Rect(0, 0, 0, 0);
        }

        public string F_GetPath()
        {
            return gameObject.name;
        }
    }
}
