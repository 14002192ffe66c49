/*
 * Makes a separate link object follow this component's transform. Every frame the link takes this
 * object's world position and rotation, and its SpriteArea_o or SpriteAni_o receives the color, UV
 * offset and a size built from this object's local scale times each listed parent's local scale.
 * Enabling, disabling and destroying this component are mirrored onto the link object, and the
 * link is deactivated while alpha stays below 0.02. The link's MeshRenderer is turned off in Awake
 * and turned back on in the second Update. It therefore first draws after one frame of copied
 * position and values. Every action on the link is guarded so that nothing happens when the link
 * is null or is this very transform.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.EffectMake
{
    public class SpriteLink_o : MonoBehaviour
    {
        /// <summary>
        /// Every transform in this list contributes its localScale as a factor to the size sent to
        /// the link, and each must be active for V_Visible to be true.
        /// </summary>
        [SerializeField]
        private List<Transform> m_ParentList;
        [SerializeField]
        private Transform m_LinkObj;
        [SerializeField]
        private SpriteArea_o m_SpriteArea;
        [SerializeField]
        private SpriteAni_o m_SpriteAni;
        [SerializeField]
        private MeshRenderer m_LinkRender;
        private Transform m_Tran;
        [SerializeField]
        private Color v_Color = Color.white;
        /// <summary>
        /// Only x and y are exposed through V_UvOffset, which converts the Vector4 to a Vector2 and
        /// back, so setting it makes z and w zero.
        /// </summary>
        [SerializeField]
        private Vector4 v_UvOffset = new Vector4(1, 1, 0, 0);
        private Vector3 m_Size = Vector3.one;
        private Vector3 m_ParentSize = Vector3.one;
        private bool m_bActive = true;
        /// <summary>
        /// True while the link is shown as far as alpha is concerned, so SetActive is called only
        /// when alpha crosses the threshold and not every frame.
        /// </summary>
        private bool m_bAlphaActive = true;
        /// <summary>
        /// Start false once Awake hides the link renderer; the second Update turns it back on.
        /// </summary>
        private bool m_bEnableLinkRender = true;
        private bool m_bFirstRender = true;
        public Color V_Color
        {
            get { return v_Color; }
            set { v_Color = value; }
        }
        public Vector2 V_UvOffset
        {
            get { return v_UvOffset; }
            set { v_UvOffset = value; }
        }
        public Transform V_LinkObj
        {
            get { return m_LinkObj; }
            set { m_LinkObj = value; }
        }
        /// <summary>
        /// Uses activeSelf, so it is true only when this object and every object in m_ParentList
        /// are themselves switched on, whatever their own ancestors are doing.
        /// </summary>
        public bool V_Visible
        {
            get
            {
                bool bVisible = gameObject.activeSelf;
                if (bVisible)
                {
                    int iNum = m_ParentList.Count;
                    for (int i = 0; i < iNum; i++)
                    {
                        if(m_ParentList[i].gameObject.activeSelf == false)
                        {
                            bVisible = false;
                            break;
                        }
                    }   
                }
                return bVisible;
            }
        }
        void Awake()
        {
            m_Tran = transform;
            // A zero x or y becomes 1, so the default (1, 1, 0, 0) and a zeroed offset end up as
            // the same first two components.
            if(v_UvOffset.x == 0)
            {
                v_UvOffset.x = 1;
            }
            if (v_UvOffset.y == 0)
            {
                v_UvOffset.y = 1;
            }
            // The link is owned and driven only when it is a different object; if it points at
            // this transform, everything below is skipped.
            if(m_LinkObj != m_Tran && m_LinkObj != null)
            {
                if(m_LinkRender == null)
                {
                    m_LinkRender = m_LinkObj.GetComponent<MeshRenderer>();   
                }
                if(m_LinkRender != null)
                {
                    // Hidden until Update has run twice, see m_bFirstRender.
                    m_LinkRender.enabled = false;
                    m_bEnableLinkRender = false;
                    m_bFirstRender = true;
                }
            }
        }
        void OnEnable()
        {
            if (m_LinkObj != m_Tran && m_LinkObj != null)
            {
                m_bActive = true;
                m_LinkObj.gameObject.SetActive(m_bActive);
            }
        }
        void OnDisable()
        {
            // The link object follows this component's enabled state.
            if (m_LinkObj != m_Tran && m_LinkObj != null)
            {
                m_bActive = false;
                m_LinkObj.gameObject.SetActive(m_bActive);
            }
        }
        void OnDestroy()
        {
            // The link object is destroyed together with this component.
            if (m_LinkObj != m_Tran && m_LinkObj != null)
            {
                Destroy(m_LinkObj.gameObject);
            }
        }
        public void F_Init(List<Transform> ParentList, Transform LinkObj)
        {
            m_ParentList = ParentList;
            m_LinkObj = LinkObj;
            m_SpriteArea = LinkObj.GetComponent<SpriteArea_o>();
            m_SpriteAni = LinkObj.GetComponent<SpriteAni_o>();
            // When the link has only an animation with exactly one frame rect, it is replaced by a
            // static SpriteArea_o built from that frame's pixel rect and the animation's texture
            // size.
            if (m_SpriteArea == null && m_SpriteAni != null)
            {
                SpriteRect_o[] tRect = m_SpriteAni.F_GetSpriteRect();
                if(tRect != null && tRect.Length == 1)
                {
                    m_SpriteArea = LinkObj.gameObject.AddComponent<SpriteArea_o>();
                    m_SpriteArea.F_SetUvRect(m_SpriteAni.V_TexWidth, m_SpriteAni.V_TexHeight, new Vector2(tRect[0].v_StartPixel_X, tRect[0].v_StartPixel_Y), new Vector2(tRect[0].v_PixelNum_X, tRect[0].v_PixelNum_Y));
                    // DestroyImmediate removes the component at once, and Unity's overloaded ==
                    // then treats the destroyed object as null, so the m_SpriteAni branch below is
                    // skipped.
                    DestroyImmediate(m_SpriteAni);
                }
            }
            if (m_SpriteArea != null)
            {
                m_SpriteArea.F_SetEnable(true, true, true, true);
                m_SpriteArea.F_InitMesh();
            }
            if (m_SpriteAni != null)
            {
                m_SpriteAni.F_SetEnable(true, true, true, false);
                m_SpriteAni.F_InitMesh();
            }
            // Fetches the renderer but leaves it enabled; only Awake turns it off.
            if(m_LinkObj != transform && m_LinkObj != null)
            {
                m_LinkRender = m_LinkObj.GetComponent<MeshRenderer>();   
            }
        }
        /// <summary>
        /// Refreshes the cached sprite components from the link object, e.g. after F_Init has
        /// swapped an animation for an area.
        /// </summary>
        public void F_InitSprite()
        {
            if (m_LinkObj != null)
            {
                m_SpriteArea = m_LinkObj.GetComponent<SpriteArea_o>();
                m_SpriteAni = m_LinkObj.GetComponent<SpriteAni_o>();
            }
        }
        /// <summary>
        /// Forwards the shared SpriteMeshRender_o to whichever sprite components are present.
        /// </summary>
        public void F_LinkMeshRender(SpriteMeshRender_o mr)
        {
            if (m_SpriteArea != null)
            {
                m_SpriteArea.F_LinkMeshRender(mr);
            }
            if (m_SpriteAni != null)
            {
                m_SpriteAni.F_LinkMeshRender(mr);
            }
        }
        void Update()
        {
            if (m_Tran != null)
            {
                if (m_LinkObj != m_Tran && m_LinkObj != null)
                {
                    m_LinkObj.position = m_Tran.position;
                    m_LinkObj.rotation = m_Tran.rotation;
                    // Rebuilt from scratch each frame. Example: own scale (2, 2, 1) and parents
                    // (0.5, 0.5, 1) and (3, 1, 1) give (3, 1, 1). When the link is this transform,
                    // m_Size keeps its previous value, Vector3.one at first.
                    m_Size = m_Tran.localScale;
                    int iNum = m_ParentList.Count;
                    for (int i = 0; i < iNum; i++)
                    {
                        m_ParentSize = m_ParentList[i].localScale;
                        m_Size.x *= m_ParentSize.x;
                        m_Size.y *= m_ParentSize.y;
                        m_Size.z *= m_ParentSize.z;
                    }   
                }
                if (m_SpriteArea != null)
                {
                    m_SpriteArea.V_Color = v_Color;
                    m_SpriteArea.V_Size = m_Size;
                    m_SpriteArea.V_UvOffset = v_UvOffset;
                }
                if(m_SpriteAni != null)
                {
                    m_SpriteAni.V_Color = v_Color;
                    m_SpriteAni.V_Size = m_Size;
                    m_SpriteAni.V_UvOffset = v_UvOffset;
                }
                // After reactivation this frame does no alpha check; the alpha hysteresis runs
                // only while m_bActive is true.
                if(!m_bActive)
                {
                    m_bActive = true;
                    if (m_LinkObj != m_Tran && m_LinkObj != null)
                    {
                        m_LinkObj.gameObject.SetActive(m_bActive);
                    }
                }
                else
                {
                    if(m_bAlphaActive)
                    {
                        // Alpha 0.01 hides the link; it is shown again once alpha reaches 0.02 or
                        // more.
                        if(v_Color.a < 0.02f)
                        {
                            m_bAlphaActive = false;
                            if (m_LinkObj != m_Tran && m_LinkObj != null)
                            {
                                m_LinkObj.gameObject.SetActive(m_bAlphaActive);
                            }
                        }
                    }
                    else
                    {
                        if (v_Color.a >= 0.02f)
                        {
                            m_bAlphaActive = true;
                            if (m_LinkObj != m_Tran && m_LinkObj != null)
                            {
                                m_LinkObj.gameObject.SetActive(m_bAlphaActive);
                            }
                        }
                    }
                }
                // The first Update only clears the flag; the renderer is enabled on the next one.
                if(m_bFirstRender)
                {
                    m_bFirstRender = false;
                }
                else
                {
                    if(!m_bEnableLinkRender)
                    {
                        if (m_LinkRender != null)
                        {
                            m_LinkRender.enabled = true;
                        }
                        m_bEnableLinkRender = true;
                    }   
                }
            }
        }
    }
}
