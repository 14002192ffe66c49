/*
 * Describes a sub-rectangle of a texture in pixels, as a start corner plus a size, and converts it
 * into the normalized UV rect of the SpriteMesh_o base. The conversion runs only in F_Init, called
 * from Awake, and in F_GetUvRect. Setting the pixel values through F_SetUvRect or the properties
 * therefore has no effect on the base until one of those two runs.
 */
using UnityEngine;
namespace MU.EffectMake
{
    public class SpriteArea_o : SpriteMesh_o
    {
        [SerializeField]
        private int v_TexWidth = 512;
        [SerializeField]
        private int v_TexHeight = 512;
        [SerializeField]
        private Vector2 v_StartPixel = new Vector2(0, 0);
        [SerializeField]
        private Vector2 v_PixelNum = new Vector2(32, 32);
        public int V_TexWidth
        {
            get { return v_TexWidth; }
            set { v_TexWidth = value; }
        }
        public int V_TexHeight
        {
            get { return v_TexHeight; }
            set { v_TexHeight = value; }
        }
        public Vector2 V_StartPixel
        {
            get { return v_StartPixel; }
            set { v_StartPixel = value; }
        }
        public Vector2 V_PixelNum
        {
            get { return v_PixelNum; }
            set { v_PixelNum = value; }
        }
        /// <summary>
        /// Only stores the values; call F_Init or F_GetUvRect afterwards to apply them.
        /// </summary>
        public void F_SetUvRect(int iTexWidth, int iTexHeight, Vector2 vStartPixel, Vector2 vPixelNum)
        {
            v_TexWidth = iTexWidth;
            v_TexHeight = iTexHeight;
            v_StartPixel = vStartPixel;
            v_PixelNum = vPixelNum;
        }
        void Awake()
        {
            F_Init();
        }
        public void F_Init()
        {
            // Example: start (32, 64), size (32, 32) on a 512 by 256 texture gives (0.0625, 0.25,
            // 0.0625, 0.125); the Vector2 components make this float division.
            V_UvRect = new Vector4(v_StartPixel.x / v_TexWidth, v_StartPixel.y / v_TexHeight, v_PixelNum.x / v_TexWidth, v_PixelNum.y / v_TexHeight);
            F_InitSprite();
        }
        public Rect F_GetUvRect()
        {
            // Recomputed from the current pixel fields so that the returned rect reflects any
            // values set since the last call.
            V_UvRect = new Vector4(v_StartPixel.x / v_TexWidth, v_StartPixel.y / v_TexHeight, v_PixelNum.x / v_TexWidth, v_PixelNum.y / v_TexHeight);
            return GetUvRect();
        }
    }
}
