/*
 * Each frame, pushes V_R and V_Delta into the radius and delta of the main camera's
 * BloomAndLensFlares. It keeps searching for that component every frame until it finds one.
 */
using UnityEngine;
using MU;
using MU.Effect;

public class SpreadCamera : MonoBehaviour
{
    BloomAndLensFlares m_spread;

    [Range(0.0F, 4.0F)]
    [SerializeField]
    public float V_R = 1f;

    [SerializeField]
    public float V_Delta = 1f;

    void Update()
    {
        if (null == m_spread)
        {
            if (null != Camera.main)
            {
                m_spread = Camera.main.gameObject.GetComponent<BloomAndLensFlares>();
            }
        }

        if (null != m_spread)
        {
            m_spread.radius = V_R;
            m_spread.delta = V_Delta;
        }
    }
}
