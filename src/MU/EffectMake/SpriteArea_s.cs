/*
 * Like SpriteArea_n, but built on the SpriteMesh_s base. It maps a pixel rectangle in a texture of
 * known size to a normalized UV rect after F_InitSprite has run. Each frame it hands refreshing to
 * F_UpdateRender.
 */
using UnityEngine;
namespace MU.EffectMake
{
    public class SpriteArea_s : SpriteMesh_s
    {
        [SerializeField]
        protected int m_TexWidth = 512;
        [SerializeField]
        protected int m_TexHeight = 512;
        [SerializeField]
        protected Vector4 m_PixelRect = new Vector4(0, 0, 512, 512);
        public int V_TexWidth
        {
            get { return m_TexWidth; }
            set { m_TexWidth = value; }
        }
        public int V_TexHeight
        {
            get { return m_TexHeight; }
            set { m_TexHeight = value; }
        }
        public Vector4 V_PixelRect
        {
            get { return m_PixelRect; }
            set { m_PixelRect = value; }
        }
        void Awake()
        {
            F_Start();
        }
        public void F_Start()
        {
            F_InitSprite();
            F_SetRect();
        }
        public void F_SetRect()
        {
            if (m_RectEnable)
            {
                // Float division of pixels by texture size, e.g. (0, 256, 256, 256) on 512 by 512
                // gives (0, 0.5, 0.5, 0.5).
                V_UvRect = new Vector4(m_PixelRect.x / m_TexWidth, m_PixelRect.y / m_TexHeight, m_PixelRect.z / m_TexWidth, m_PixelRect.w / m_TexHeight);
            }
            else
            {
                // With the rect disabled the whole texture is used.
                V_UvRect = new Vector4(0, 0, 1, 1);
            }
        }
        void Update()
        {
            F_UpdateRender();
        }
    }
}
