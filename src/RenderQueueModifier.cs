/*
 * Places the renderers under this object just in front of or behind a UI widget's draw call by
 * offsetting that call's render queue. The renderers are collected once in Start.
 */
using UnityEngine;

#region Attributes

public class EnumFilterAttribute : PropertyAttribute
{
    public EnumFilterAttribute()
    {
    }
}

#endregion

#region Classes
public class RenderQueueModifier : MonoBehaviour
{
    public enum RenderType
    {
        FRONT = 0,
        BACK
    }

    [SerializeField] private UIWidget m_target;
    [SerializeField] private RenderType m_type;
    private Renderer[] m_renderers;
    private int m_lastQueue;
    private int m_currentQueue;

    void Start()
    {
        m_renderers = GetComponentsInChildren<Renderer>();
    }

    void FixedUpdate()
    {
        if (m_target == null || m_target.drawCall == null)
            return;

        m_currentQueue = m_target.drawCall.renderQueue;
        // FRONT adds 1 and BACK subtracts 1, so a draw-call queue of 3000 gives 3001 or 2999.
        // Materials are rewritten only when that result changes.
        m_currentQueue += m_type == 0 ? 1 : -1;
        if (m_lastQueue != m_currentQueue)
        {
            m_lastQueue = m_currentQueue;
            foreach (var item in m_renderers)
            {
                item.material.renderQueue = m_lastQueue;
            }
        }
    }
}
#endregion
