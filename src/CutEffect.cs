/*
 * Every frame, writes the serialized value a and the reverse flag (as 1 or 0) into the _CutX and
 * _Rev properties of this object's mesh material.
 */
using UnityEngine;

public class CutEffect:MonoBehaviour
{
    [SerializeField]
    private float a = 0f;

    [SerializeField]
    private bool isReverce;

    private MeshRenderer m_renderer;

    void Start()
    {
        m_renderer = this.gameObject.GetComponent<MeshRenderer>();
    }

    void Update()
    {
        if (m_renderer != null)
        {
            // Reading renderer.material gives this renderer its own material instance, so other
            // objects sharing the material are unaffected.
            Material mat = m_renderer.material;
            if (mat != null)
            {
                mat.SetFloat("_CutX", a);
                mat.SetFloat("_Rev", isReverce ? 1 : 0);
            }
        }
    }
}
