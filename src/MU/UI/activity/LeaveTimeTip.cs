/*
 * Turns the referenced toggle off when OnClick runs.
 */
using UnityEngine;

namespace MU.UI.activity
{
    public class LeaveTimeTip : BaseMonoBehaviour
    {
        [SerializeField] UIToggle m_Tog;
        private void OnClick()
        {
            m_Tog.value = false;
        }
    }
}
