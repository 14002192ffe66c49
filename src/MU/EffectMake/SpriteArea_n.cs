/*
 * Converts a pixel rectangle in a texture of known size into the normalized UV rect of the
 * SpriteMesh_n base, then each frame pushes color, UV scale and UV offset to the material. Awake
 * runs F_InitSprite before F_SetRect because the base skips every material write until a material
 * has been found.
 */
using UnityEngine;
namespace MU.EffectMake
{
    public class SpriteArea_n : SpriteMesh_n
    {
        [SerializeField]
        protected int m_TexWidth = 512;
        [SerializeField]
        protected int m_TexHeight = 512;
        /// <summary>
        /// Read as x, y, width, height in pixels; z and w are divided by the texture size exactly
        /// like x and y.
        /// </summary>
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
        public override int F_GetType()
        {
            return 1;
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
                // The Vector4 components are floats, so this is float division: pixel rect (128,
                // 0, 64, 64) on a 512 by 512 texture gives (0.25, 0, 0.125, 0.125).
                V_UvRect = new Vector4(m_PixelRect.x / m_TexWidth, m_PixelRect.y / m_TexHeight, m_PixelRect.z / m_TexWidth, m_PixelRect.w / m_TexHeight);   
            }
            else
            {
                // The full texture; with the rect disabled, UpdateUvRect only stores this value
                // and writes nothing to the material.
                V_UvRect = new Vector4(0, 0, 1, 1);   
            }
        }
        /// <summary>
        /// Each updater compares against its cached last value, so the material is written only on
        /// frames where something changed.
        /// </summary>
        void Update()
        {
            UpdateColor();
            UpdateUvScale();
            UpdateUvOffset();
        }
    }
}
