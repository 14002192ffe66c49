/*
 * Drives a material's tint color and main texture scale and offset from serialized values. A
 * cached copy of the last value written lets each Update method touch the material only when its
 * input has changed. F_InitSprite must run first, because every update is skipped while no
 * material is held. With the rect enabled, texture scale is rect size times UV scale, and texture
 * offset is rect origin times UV scale plus UV offset. With the rect disabled, UV scale and offset
 * go to the material unchanged. The property setters apply their update immediately.
 */
using UnityEngine;
namespace MU.EffectMake
{
    public abstract class SpriteMesh_n : BaseEffect
    {
        public abstract int F_GetType();
        /// <summary>
        /// Taken from Renderer.material, which gives this renderer its own instance, so changes
        /// here do not reach other objects sharing the original material.
        /// </summary>
        protected Material m_Mat;
        [SerializeField]
        protected bool m_RectEnable = true;     //是否启用限制区域
        [SerializeField]
        protected Color m_Color = Color.white;
        [SerializeField]
        protected Vector2 m_UvScale = Vector2.one;
        [SerializeField]
        protected Vector2 m_UvOffset = Vector2.zero;
        protected float m_OldColorFactor = 1;
        /// <summary>
        /// Starts equal to m_Color's default, so white is not written to the material until the
        /// color has changed away from it.
        /// </summary>
        protected Color m_OldColor = Color.white;       //旧颜色	
        protected Vector2 m_OldUvScale = Vector2.one;     //旧Uv缩放	
        protected Vector2 m_OldUvOffset = Vector2.zero;   //旧Uv偏移
        protected Vector4 m_UvRect = new Vector4(0, 0, 1, 1);		//Uv矩形（X, Y, Width, Height）
        /// <summary>
        /// Starts at zero so that the first non-zero rect assigned is always written.
        /// </summary>
        protected Vector4 m_OldUvRect = Vector4.zero;
        /// <summary>
        /// Shader property names passed to SetColor, SetTextureScale and SetTextureOffset.
        /// </summary>
        protected string m_MainTexName = "_MainTex";
        protected string m_ColorName = "_TintColor";
        protected Vector2 m_CurUvScale = Vector2.one;
        protected Vector2 m_CurUvOffset = Vector2.zero;
        //---------------属性-------------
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
        public Vector2 V_UvScale
        {
            get { return m_UvScale; }
            set 
            { 
                m_UvScale = value;
                UpdateUvScale();
            }
        }
        public Vector2 V_UvOffset
        {
            get { return m_UvOffset; }
            set 
            { 
                m_UvOffset = value;
                UpdateUvOffset();
            }
        }
        public Vector4 V_UvRect
        {
            get { return m_UvRect; }
            set
            {
                m_UvRect = value;
                UpdateUvRect();
            }
        }
        //--------------接口函数----------
        public void F_InitSprite()
        {
            // A MeshRenderer is preferred; a SkinnedMeshRenderer is tried only when none is found.
            MeshRenderer tRender = gameObject.GetComponent<MeshRenderer>();
            if(tRender != null)
            {
                m_Mat = tRender.material;
            }
            else
            {
                SkinnedMeshRenderer tSkinRender = gameObject.GetComponent<SkinnedMeshRenderer>();
                if(tSkinRender != null)
                {
                    m_Mat = tSkinRender.material;
                }
            }
            // Without a material, the object's path is logged and all later updates do nothing.
            if (m_Mat == null)
            {
                Debug.LogError("物体：" + EffectCommon.F_GetPath(gameObject) + "找不到材质");
            }
        }
        //---------非接口函数-----------
        protected void UpdateColor()
        {
            if (m_OldColor != m_Color && m_Mat != null)
            {
                m_OldColor = m_Color;
                m_Mat.SetColor(m_ColorName, m_Color);   
            }
        }
        protected void UpdateUvRect()
        {
            // With the rect disabled, the new rect is cached but nothing is written.
            if (m_OldUvRect != m_UvRect && m_Mat != null)
            {
                m_OldUvRect = m_UvRect;
                if (m_RectEnable)
                {
                    // Example: rect (0.25, 0, 0.125, 0.125), UV scale (2, 1), UV offset (0.1, 0)
                    // give texture scale (0.25, 0.125) and offset (0.6, 0).
                    m_CurUvScale.x = m_UvRect.z * m_UvScale.x;
                    m_CurUvScale.y = m_UvRect.w * m_UvScale.y;
                    m_CurUvOffset.x = m_UvRect.x * m_UvScale.x + m_UvOffset.x;
                    m_CurUvOffset.y = m_UvRect.y * m_UvScale.y + m_UvOffset.y;
                    m_Mat.SetTextureScale(m_MainTexName, m_CurUvScale);
                    m_Mat.SetTextureOffset(m_MainTexName, m_CurUvOffset);
                }
            }
        }
        protected void UpdateUvScale()
        {
            // Changing the scale also moves the rect's offset, so the offset is rewritten with it.
            if (m_OldUvScale != m_UvScale && m_Mat != null)
            {
                m_OldUvScale = m_UvScale;
                if (m_RectEnable)
                {
                    m_CurUvScale.x = m_UvRect.z * m_UvScale.x;
                    m_CurUvScale.y = m_UvRect.w * m_UvScale.y;
                    m_Mat.SetTextureScale(m_MainTexName, m_CurUvScale);
                    m_CurUvOffset.x = m_UvRect.x * m_UvScale.x + m_UvOffset.x;
                    m_CurUvOffset.y = m_UvRect.y * m_UvScale.y + m_UvOffset.y;
                    m_Mat.SetTextureOffset(m_MainTexName, m_CurUvOffset);
                }
                else
                {
                    m_Mat.SetTextureScale(m_MainTexName, m_UvScale);
                }
            }
        }
        protected void UpdateUvOffset()
        {
            if (m_OldUvOffset != m_UvOffset && m_Mat != null)
            {
                m_OldUvOffset = m_UvOffset;
                if (m_RectEnable)
                {
                    // The offset depends on the rect and the scale too, so it is recomputed in
                    // full rather than shifted by the change.
                    m_CurUvOffset.x = m_UvRect.x * m_UvScale.x + m_UvOffset.x;
                    m_CurUvOffset.y = m_UvRect.y * m_UvScale.y + m_UvOffset.y;
                    m_Mat.SetTextureOffset(m_MainTexName, m_CurUvOffset);
                }
                else
                {
                    // With no rect, the offset is used as is.
                    m_Mat.SetTextureOffset(m_MainTexName, m_UvOffset);
                }
            }
        }
    }
}
