using System.Collections.Generic;
using MU.UI.Bag;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The bag window (EM_WinType.WinBag, prefab roleMainPanel/WinBag): the role main panel with
    /// the bag pack beside it. Its tab panels (PanelBag, talisman, artifact...) switch the pack,
    /// the gold line and the clear-up button on and off; locked cells register themselves so the
    /// window can open them in order.
    /// </summary>
    public class WinBag : MU.UI.MainPanel.MainPanelView
    {
        [SerializeField]
        private GameObject m_BagPack;
        [SerializeField]
        private GameObject m_GoldInfo;
        [SerializeField]
        private GameObject m_ClearUpBtn;
        [SerializeField]
        private GameObject m_EquSpliteEff;

        private List<PackLockItem> m_UnLockList = new List<PackLockItem>();

        public void F_ShowBagPack(bool show)
        {
            if (m_BagPack != null)
            {
                m_BagPack.SetActive(show);
            }
        }

        public void F_SetGoldInfoShow(bool show)
        {
            if (m_GoldInfo != null)
            {
                m_GoldInfo.SetActive(show);
            }
        }

        public void F_ShowClearUpBtn(bool show)
        {
            if (m_ClearUpBtn != null)
            {
                m_ClearUpBtn.SetActive(show);
            }
        }

        /// <summary>
        /// Plays the equipment split effect once (it is switched off again after a second).
        /// </summary>
        public void F_PlayEquSpliteEff()
        {
            if (m_EquSpliteEff == null)
            {
                return;
            }
            m_EquSpliteEff.SetActive(false);
            m_EquSpliteEff.SetActive(true);
            CancelInvoke("HideEquSpliteEff");
            Invoke("HideEquSpliteEff", 1f);
        }

        void HideEquSpliteEff()
        {
            if (m_EquSpliteEff != null)
            {
                m_EquSpliteEff.SetActive(false);
            }
        }

        /// <summary>
        /// A locked cell; the list stays ordered by cell so the first locked one is at the front.
        /// </summary>
        public void F_PushToUnLockList(PackLockItem item)
        {
            if (item == null || m_UnLockList.Contains(item))
            {
                return;
            }
            m_UnLockList.Add(item);
            m_UnLockList.Sort((a, b) => a.LockPos.CompareTo(b.LockPos));
        }

        public List<PackLockItem> V_UnLockList
        {
            get
            {
                m_UnLockList.RemoveAll(i => i == null);
                return m_UnLockList;
            }
        }
    }
}
