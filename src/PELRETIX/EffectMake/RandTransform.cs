/*
 * Each F_Play puts the transform at its first-seen local pose plus a fresh random offset, turn in
 * degrees and scale factor, each axis drawn from its serialized min-max range.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// Effect part that starts each play at a random offset, turn and size within its ranges, so
    /// repeated effects do not look the same.
    /// </summary>
    public class RandTransform : BaseEffect
    {
        [SerializeField]
        private Vector3 v_PosMin = Vector3.zero;
        [SerializeField]
        private Vector3 v_PosMax = Vector3.zero;
        [SerializeField]
        private Vector3 v_RotMin = Vector3.zero;
        [SerializeField]
        private Vector3 v_RotMax = Vector3.zero;
        [SerializeField]
        private float v_ScaleMin = 1f;
        [SerializeField]
        private float v_ScaleMax = 1f;

        private bool m_bInit;
        private Vector3 m_OriPos;
        private Vector3 m_OriRot;
        private Vector3 m_OriScale;

        public override void F_Play()
        {
            // The pose is kept from the first play only, so offsets never add up: every play
            // starts from it, and PosMin.x -1 with PosMax.x 1 lands x within one unit of it.
            if (!m_bInit)
            {
                m_bInit = true;
                m_OriPos = transform.localPosition;
                m_OriRot = transform.localEulerAngles;
                m_OriScale = transform.localScale;
            }
            transform.localPosition = m_OriPos + new Vector3(Random.Range(v_PosMin.x, v_PosMax.x), Random.Range(v_PosMin.y, v_PosMax.y), Random.Range(v_PosMin.z, v_PosMax.z));
            transform.localEulerAngles = m_OriRot + new Vector3(Random.Range(v_RotMin.x, v_RotMax.x), Random.Range(v_RotMin.y, v_RotMax.y), Random.Range(v_RotMin.z, v_RotMax.z));
            // One factor scales all axes alike; the defaults 1 and 1 keep the size.
            transform.localScale = m_OriScale * Random.Range(v_ScaleMin, v_ScaleMax);
        }
    }
}
