/*
 * Plays the chain's "Take 001" animation when the chain trigger is clicked, and on every render of
 * the background sprite copies its material's render queue onto the rope renderer.
 */
using UnityEngine;

public class TopCommonBGView : BaseMonoBehaviour {

    [SerializeField] private UISprite m_spCommonBG;
    [SerializeField] private GameObject m_uiRope;
    [SerializeField] private UIEventTrigger m_EventChain;
    [SerializeField] private GameObject m_Chain;

    void Start() {
        EventDelegate.Add(m_EventChain.onClick, new EventDelegate.Callback(ClickChain));
        m_spCommonBG.onRender += (Material mat) =>
        {
            m_uiRope.GetComponent<Renderer>().material.renderQueue = mat.renderQueue;
        };
    }

    void  ClickChain() {
        if (m_Chain != null)
        {
            // Nothing plays if the chain has no Animator.
            Animator m_Anim = m_Chain.GetComponent<Animator>();
            if (m_Anim)
            {
                m_Anim.Play("Take 001");
            }
        }
    }

}
