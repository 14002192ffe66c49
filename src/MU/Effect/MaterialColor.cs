/*
 * Sets one color property on the material of this object's renderer, from a serialized color and
 * property name. The material is looked up lazily and cached, so F_SetColor also works before
 * Start has run. Each call to F_Init or F_SetColor applies the current color again.
 */
using UnityEngine;
using MU.EffectMake;

namespace MU.Effect
{
    public class MaterialColor : BaseEffect
    {
        /// <summary>
        /// Holds the renderer's per-object material copy, because Unity's `material` getter
        /// instantiates one; recoloring therefore leaves other renderers that share the asset
        /// unchanged.
        /// </summary>
        private Material m_Mat = null;

        [SerializeField]
        private Color v_Color = Color.white;
        [SerializeField]
        private string v_ColorName = "_TintColor";

        void Start()
        {
            F_Init();
        }

        public void F_Init()
        {
            // A MeshRenderer is preferred over a SkinnedMeshRenderer. If neither is present, the
            // color is kept but not applied, and the lookup is retried on the next call.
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

            if (null != m_Mat)
            {
                // An empty name falls back to the material's main `color`. Any other name, such as
                // the default "_TintColor", is set through SetColor.
                if (v_ColorName == string.Empty)
                {
                    m_Mat.color = v_Color;
                }
                else
                {
                    m_Mat.SetColor(v_ColorName, v_Color);
                }
            }
        }


        public void F_SetColor(Color vColor)
        {
            v_Color = vColor;
            F_Init();
        }

        public Color F_GetColor()
        {
            return v_Color;
        }
    }
}
