/*
 * Applies a serialized texture offset to one texture slot of this object's renderer material. The
 * material is found lazily and cached the same way as in MaterialColor. The slot is v_TexName, or
 * "_MainTex" when that is empty, and it is resolved again on every F_Init. F_SetUv stores a new
 * offset and reapplies it.
 */
using UnityEngine;
using MU.EffectMake;

namespace MU.Effect
{
    public class MaterialUv : BaseEffect
    {
        private Material m_Mat = null;

        [SerializeField]
        private Vector2 v_UVOffset = Vector2.zero;
        [SerializeField]
        private string v_TexName = string.Empty;

        private string m_PropertyName = "_MainTex";

        void Start()
        {
            F_Init();
        }

        public void F_Init()
        {
            // The MeshRenderer is tried first, then the SkinnedMeshRenderer. Reading `material`
            // gives this object its own copy, so the offset does not spread to shared materials.
            if (null == m_Mat)
            {
                MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
                if (null != mr)
                {
                    m_Mat = mr.material;
                }
                else
                {
                    SkinnedMeshRenderer smr = gameObject.GetComponent<SkinnedMeshRenderer>();
                    if (null != smr)
                    {
                        m_Mat = smr.material;
                    }
                }
            }

            if (v_TexName == string.Empty)
            {
                m_PropertyName = "_MainTex";
            }
            else
            {
                m_PropertyName = v_TexName;
            }
            // Without a renderer, the resolved property name is still updated, but no offset is
            // written.
            if (null != m_Mat)
            {
                m_Mat.SetTextureOffset(m_PropertyName, v_UVOffset);
            }
        }

        private void F_SetUv(Vector2 UVOffset)
        {
            v_UVOffset = UVOffset;
            F_Init();
        }
    }
}
