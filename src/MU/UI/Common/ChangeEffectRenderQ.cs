/*
 * Keeps this object's renderer drawing just after a UI widget: each time the widget renders, the
 * renderer's material queue is set to the widget material's queue plus m_StepQ. The handler is
 * added in Start and removed on destroy.
 */
using UnityEngine;
namespace MU.UI.Common
{
    public class ChangeEffectRenderQ : BaseMonoBehaviour
    {
        [SerializeField]
        private UIWidget m_Target;

        [SerializeField]
        private int m_StepQ = 1;

        // Use this for initialization
        void Start()
        {
            m_Target.onRender += new UIDrawCall.OnRenderCallback(onTargetRender);
        }

        void OnDestroy()
        {
            if (m_Target != null)
            {
                m_Target.onRender -= new UIDrawCall.OnRenderCallback(onTargetRender);
            }
        }

        void onTargetRender(Material mat)
        {
            Renderer render= gameObject.GetComponent<Renderer>();
            if (render != null && render.material != null)
            {
                render.material.renderQueue = mat.renderQueue + m_StepQ;
            }
        }

    }
}
