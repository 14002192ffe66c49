/*
 * Shows one fixed pixel region of a texture on this object's per-renderer material, by setting the
 * scale and offset of the texture property once in Awake. The property is v_TexName, or _MainTex
 * when that is empty. On a 512x512 texture, start (0,0) and size (32,32) give scale
 * (0.0625,0.0625) and offset (0,0).
 */
using UnityEngine;

namespace MU.EffectMake
{
    public class SpriteSkinArea_o : MonoBehaviour
    {
        [SerializeField]
        private  int           v_TexWidth = 512;
        [SerializeField]
        private  int           v_TexHeight = 512;
        [SerializeField]
        private  string        v_TexName = string.Empty;
        [SerializeField]
        private  Vector2       v_StartPixel = new Vector2(0, 0);
        [SerializeField]
        private  Vector2       v_PixelNum = new Vector2(32, 32);

        private Vector2        v_TextureOffset = new Vector2(0, 0);
        private Vector2        v_TextureScale  = new Vector2(1, 1);

        private Material m_Mat;
        private string m_PropertyName = "_MainTex";

        private void Awake()
        {
            F_Init();
        }

        public void F_Init()
        {
            MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();

            if (mr != null)
            {
                m_Mat = mr.material;
            }
            else
            {
                SkinnedMeshRenderer smr = this.gameObject.GetComponent<SkinnedMeshRenderer>();
                if (smr != null)
                {
                    m_Mat = smr.material;
                }
            }

            if (m_Mat == null)
            {
                Debug.LogError("SpriteAni: the material not find!");
            }

            if (v_TexName == string.Empty)
            {
                m_PropertyName = "_MainTex";
            }
            else
            {
                m_PropertyName = v_TexName;
            }


            v_TextureScale.x = v_PixelNum.x / v_TexWidth;
            v_TextureScale.y = v_PixelNum.y / v_TexHeight; 

            // Offsets count from the bottom-left of the texture, which is where UV (0,0) lies, so
            // v_StartPixel.y is measured upward.
            v_TextureOffset.x = v_StartPixel.x / v_TexWidth;
            v_TextureOffset.y = v_StartPixel.y / v_TexHeight;


            m_Mat.SetTextureScale(m_PropertyName,  v_TextureScale);
            m_Mat.SetTextureOffset(m_PropertyName, v_TextureOffset);
        }
    }
}
