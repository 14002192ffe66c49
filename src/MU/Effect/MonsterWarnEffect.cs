/*
 * Takes the first SkinnedMeshRenderer under its parent and saves that material's rim color and rim
 * value. While active, it drives the rim from the serialized color tween each frame. When
 * destroyed, it writes the saved values back.
 */
using UnityEngine;

namespace MU.Effect
{
    public class MonsterWarnEffect : MonoBehaviour
    {
        [SerializeField]
        private TweenColor m_tc;
        [SerializeField]
        private TweenPosition m_tp;

        private Color m_preColor;
        private float m_preRim;

        Material mt;

        void Start()
        {
            // `material` returns a per-renderer instance, so the warning tint reaches only this
            // model and not others that share the asset.
            mt = transform.parent.gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material;

            if (mt != null)
            {
                // Each property is read only if the shader has it. A missing property leaves its
                // saved field at the default, and that field is never written back.
                if (mt.HasProperty("_RimColor"))
                {
                    m_preColor = mt.GetColor("_RimColor");
                }
                if (mt.HasProperty("_RimValue"))
                {
                    m_preRim = mt.GetFloat("_RimValue");
                }
            }
        }

        void OnDestroy()
        {
            if (mt != null)
            {
                if (mt.HasProperty("_RimColor"))
                {
                    mt.SetColor("_RimColor", m_preColor);
                }

                if (mt.HasProperty("_RimValue"))
                {
                    mt.SetFloat("_RimValue", m_preRim);
                }
            }
        }

        void Update()
        {
            if (mt != null)
            {
                // Each frame the position tween's current x is copied into the color tween's
                // duration, so moving that value changes the color cycle length.
                m_tc.duration = m_tp.value.x;

                if (mt.HasProperty("_RimColor"))
                {
                    mt.SetColor("_RimColor", m_tc.value);
                }

                if (mt.HasProperty("_RimValue"))
                {
                    // The rim strength is held at 2 every frame while this component runs.
                    // OnDestroy restores the value saved in Start.
                    mt.SetFloat("_RimValue", 2);
                }
            }
        }
    }
}
