/*
 * Shows the object, plays on each animator the state named at the same index in m_AniNameList,
 * then hides the object one second later.
 */
using UnityEngine;

namespace MU.UI.EquipMake
{
    public class RefineEffect : BaseMonoBehaviour
    {
        [SerializeField]
        Animator[] m_AniList;
        [SerializeField]
        string[] m_AniNameList;

        public void F_Show()
        {
            gameObject.SetActive(true);

            for (int i = 0; i < m_AniList.Length; i++)
            {
                m_AniList[i].Play(m_AniNameList[i]);
            }

            // Clears any pending HideMe so a repeated call restarts the full one-second timer.
            CancelInvoke();
            Invoke("HideMe", 1f);
        }

        void HideMe()
        {
            gameObject.SetActive(false);
        }
    }
}
