/*
 * Tints and remaps the UVs of this object's instance mesh, taking base colours and UVs from the
 * shared mesh of another MeshFilter, and hides the MeshRenderer while the tint is nearly
 * transparent. F_InitSprite collects both meshes, disables the renderer and applies colour and UV
 * once. F_UpdateRender is meant to be called repeatedly. It reapplies colour or UV when they
 * changed without going through a setter. From its second call on, it switches the renderer at an
 * alpha of 0.02.
 */
using UnityEngine;

namespace MU.EffectMake
{
    public class SpriteMesh_s : BaseEffect
    {
        [SerializeField]
        protected bool m_RectEnable = true;
        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private Vector4 m_UvOffset = new Vector4(1, 1, 0, 0);
        /// <summary>
        /// The source of base colours and UVs. Without it, or without an own MeshFilter,
        /// UpdateColor and UpdateUv do nothing.
        /// </summary>
        [SerializeField]
        private MeshFilter m_MeshFilter;

        protected Vector4 m_UvRect = new Vector4(0, 0, 1, 1);
        protected Vector3 m_Size = Vector3.one;

        /// <summary>
        /// Changing this only takes effect at the next UpdateUv.
        /// </summary>
        public bool V_RectEnable
        {
            get { return m_RectEnable; }
            set { m_RectEnable = value; }
        }

        public Color V_Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                UpdateColor();
            }
        }

        public Vector4 V_UvOffset
        {
            get { return m_UvOffset; }
            set
            {
                m_UvOffset = value;
                UpdateUv();
            }
        }

        public Vector4 V_UvRect
        {
            get { return m_UvRect; }
            set
            {
                m_UvRect = value;
                UpdateUv();
            }
        }

        /// <summary>
        /// The setter does not refresh m_SharedMesh. A new filter is used only after F_InitSprite
        /// runs again.
        /// </summary>
        public MeshFilter V_MeshFilter
        {
            get { return m_MeshFilter; }
            set
            {
                m_MeshFilter = value;
            }
        }
        protected Vector2[] m_vCurUv;
        protected Color[] m_vCurColor;
        protected Vector2[] m_vSharedUv;
        protected Color[] m_vSharedColor;
        protected MeshRenderer m_MeshRender;

        protected Mesh m_Mesh, m_SharedMesh;

        /// <summary>
        /// The last applied colour and UV offset. F_UpdateRender compares against them to catch
        /// changes made directly to the serialized fields.
        /// </summary>
        protected Color m_OldColor = Color.white;
        protected Vector4 m_OldUvOffset = new Vector4(1, 1, 0, 0);
        protected bool m_bActive = true;
        protected bool m_bFirstRender = true;
        public virtual void F_InitSprite()
        {
            // A zero UV scale would collapse every UV onto offset z and w, so it is replaced by 1.
            // For example, (0,0,0.2,0.3) becomes (1,1,0.2,0.3).
            if (m_UvOffset.x == 0)
            {
                m_UvOffset.x = 1;
            }

            if (m_UvOffset.y == 0)
            {
                m_UvOffset.y = 1;
            }


            MeshFilter mf = this.gameObject.GetComponent<MeshFilter>();
            if (mf != null)
            {
                m_Mesh = mf.mesh;
            }

            if (m_MeshFilter != null)
            {
                m_SharedMesh = m_MeshFilter.sharedMesh;
            }

            m_MeshRender = this.gameObject.GetComponent<MeshRenderer>();
            if (m_MeshRender != null)
            {
                // The renderer starts hidden. F_UpdateRender can show it only from its second
                // call, and only once alpha is 0.02 or more.
                m_bActive = false;
                m_MeshRender.enabled = false;
                m_bFirstRender = true;
            }


            UpdateColor();
            UpdateUv();
        }

        protected void UpdateColor()
        {
            if (m_Mesh != null && m_SharedMesh != null)
            {
                // The buffer is allocated once. It is sized from the source colours, or from the
                // vertex count when the source mesh has no colours. Source colours are read only
                // during this first allocation.
                if (m_vCurColor == null)
                {
                    m_vSharedColor = m_SharedMesh.colors;
                    //用顶点颜色数组来做成对应大小的m_vCurColor
                    if (m_vSharedColor != null && m_vSharedColor.Length > 0)
                    {
                        m_vCurColor = new Color[m_vSharedColor.Length];
                    }
                    else if (m_SharedMesh.vertices.Length > 0)
                    {
                        m_vCurColor = new Color[m_SharedMesh.vertices.Length];
                    }
                }

                //应用参数颜色
                if (m_vSharedColor != null && m_vSharedColor.Length > 0)
                {
                    for (int i = 0; i < m_vCurColor.Length; i++)
                    {
                        m_vCurColor[i].r = m_vSharedColor[i].r * m_Color.r;
                        m_vCurColor[i].g = m_vSharedColor[i].g * m_Color.g;
                        m_vCurColor[i].b = m_vSharedColor[i].b * m_Color.b;
                        m_vCurColor[i].a = m_vSharedColor[i].a * m_Color.a;
                    }
                }
                else
                {
                    for (int i = 0; i < m_vCurColor.Length; i++)
                    {
                        m_vCurColor[i].r = m_Color.r;
                        m_vCurColor[i].g = m_Color.g;
                        m_vCurColor[i].b = m_Color.b;
                        m_vCurColor[i].a = m_Color.a;
                    }
                }

                m_Mesh.colors = m_vCurColor;
                m_OldColor = m_Color;
            }
        }

        /// <summary>
        /// With the rect enabled, new UV = offset.xy * (rect.xy + base * rect.zw) + offset.zw.
        /// Without it, the result is offset.xy * base + offset.zw, so u 0.5 with offset (2,1,0.1,0)
        /// gives 1.1. If the source mesh has no UVs, the buffer stays null.
        /// </summary>
        protected void UpdateUv()
        {
            if (m_Mesh != null && m_SharedMesh != null)
            {
                if (m_vCurUv == null)
                {
                    if (m_SharedMesh.uv != null && m_SharedMesh.uv.Length > 0)
                    {
                        m_vSharedUv = m_SharedMesh.uv;
                        m_vCurUv = new Vector2[m_vSharedUv.Length];
                    }
                }

                if (m_RectEnable)
                {
                    if (m_vCurUv != null)
                    {
                        for (int i = 0; i < m_vCurUv.Length; i++)
                        {
                            m_vCurUv[i].x = m_UvOffset.x * (m_UvRect.x + m_vSharedUv[i].x * m_UvRect.z) + m_UvOffset.z;
                            m_vCurUv[i].y = m_UvOffset.y * (m_UvRect.y + m_vSharedUv[i].y * m_UvRect.w) + m_UvOffset.w;

                        }
                    }
                }
                else
                {
                    if (m_vCurUv != null)
                    {
                        for (int i = 0; i < m_vCurUv.Length; i++)
                        {
                            m_vCurUv[i].x = m_UvOffset.x * (m_vSharedUv[i].x) + m_UvOffset.z;
                            m_vCurUv[i].y = m_UvOffset.y * (m_vSharedUv[i].y) + m_UvOffset.w;

                        }
                    }
                }

                //赋给mesh
                m_Mesh.uv = m_vCurUv;
            }
            // This is recorded even when the meshes are missing, so F_UpdateRender will not retry
            // until the offset changes again.
            m_OldUvOffset = m_UvOffset;
        }

        /// <summary>
        /// 由于MeshRenderer无法判断自己在画面内，故透明之后可以禁止渲染
        /// </summary>
        public void F_UpdateRender()
        {
            //同步变化参数
            if (m_OldColor != m_Color)
            {
                UpdateColor();
            }

            if (m_OldUvOffset != m_UvOffset)
            {
                UpdateUv();
            }

            if (m_bFirstRender)
            {
                // The first call only clears the flag and leaves the renderer as F_InitSprite set
                // it.
                m_bFirstRender = false;
            }
            else
            {
                //是否处于激活状态
                if (m_bActive)
                {
                    //透明切换为禁止渲染状态
                    if (m_Color.a < 0.02f)
                    {
                        m_bActive = false;
                        if (m_MeshRender != null)
                        {
                            m_MeshRender.enabled = m_bActive;
                        }
                    }
                }
                else
                {
                    //不透明切换为激活渲染状态
                    if (m_Color.a >= 0.02f)
                    {
                        m_bActive = true;
                        if (m_MeshRender != null)
                        {
                            m_MeshRender.enabled = m_bActive;
                        }
                    }
                }
            }
        }
    }
}
