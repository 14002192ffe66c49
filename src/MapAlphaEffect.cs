/*
 * Fades the alpha of a renderer's material over time. begin puts a copy of the current material on
 * a fading shader and sets the rate. Update then writes the alpha each frame until the target is
 * reached. It can then restore the saved material and remove the component.
 */
using UnityEngine;
public class MapAlphaEffect : BaseMonoBehaviour {
    public MeshRenderer mt;
    float m_from, m_to, m_delta;

    public float v_from
    {
        get
        {
            return m_from;
        }
    }
    bool isBegin;
    bool m_isDestroy;
    Material m_old;

    public void begin(float from, float to, float time, bool isDestroy = false)
    {
        isBegin = true;
        if (mt != null && mt.material != null)
        {
            if (m_old == null)
            {
                // Only the first call saves the material, so repeated begin calls still restore
                // the renderer's first material rather than a fade copy.
                m_old = mt.material;
            }
        
            Material m = new Material(Shader.Find("Custom/Other/DiffuseColorAlphaZ"));
            m.CopyPropertiesFromMaterial(mt.material);
            m.color = Color.grey * 1.5f;
            mt.material = m;
            m_from = from;
            m_to = to;
            // The rate is per second: fading from 1 to 0 over 2 seconds gives -0.5, and its sign
            // picks which end test in Update applies.
            m_delta = (to - from) / time;
            m_isDestroy = isDestroy;
        }
        else
        {
            Destroy(this);
        }
    }

    private void Update()
    {
        if (mt != null && isBegin)
        {
            if (isBegin)
            {
                if (m_delta > 0 && m_from >= m_to ||
                    m_delta < 0 && m_from <= m_to)
                {
                    Color end = mt.material.color;
                    end.a = m_to;
                    mt.material.color = end;
                    isBegin = false;
                    if (m_isDestroy)
                    {
                        mt.material = m_old;
                        Destroy(this);
                    }
                    return;
                }
            }
            // The alpha written is the value from before this frame's step, so it lags by one
            // step; the end branch then sets m_to exactly.
            Color c = mt.material.color;
            c.a = m_from;
            mt.material.color = c;
            m_from += m_delta * Time.deltaTime;
        }
    }
}
