/*
 * Starts the rune unlock effect: F_Play enables the serialized animator and activates both light
 * objects, and this class never disables them again.
 */
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 解锁动画
    /// </summary>
    public class RuneUnlockController : BaseMonoBehaviour
    {
        [SerializeField]
        Animator m_ani;
        [SerializeField]
        GameObject m_light1;
        [SerializeField]
        GameObject m_light2;
        /// <summary>
        /// 播放动画
        /// </summary>
        public void F_Play()
        {
            m_ani.enabled = true;
            m_light1.SetActive(true);
            m_light2.SetActive(true);
        }
    }
}
