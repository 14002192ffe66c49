using Core.Panel;
using MU.Define;
using MU.Manager;

namespace MU.UI.Compound
{
    /// <summary>
    /// 合成 window (EM_WinType.WinCompound). Each page (PanelYonghengCompound, ...) registers itself
    /// as the active sub-window when enabled (F_SetCurPage + F_SetSubWin); CompoundNetLogic hands
    /// the server's compound result to it (F_OnCompoundResult), which redraws the active page and
    /// plays the success sound.
    /// </summary>
    public class WinCompound : BaseWindow
    {
        private EM_CompoundPage m_CurPage = EM_CompoundPage.None;
        private CompoundSubWinBase m_SubWin;

        public EM_CompoundPage V_CurPage { get { return m_CurPage; } }
        public CompoundSubWinBase V_SubWin { get { return m_SubWin; } }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCompound;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_SetCurPage(EM_CompoundPage pPage)
        {
            m_CurPage = pPage;
        }

        public void F_SetSubWin(CompoundSubWinBase pSubWin)
        {
            m_SubWin = pSubWin;
        }

        /// <summary>
        /// Whether a pack item may go into an ingredient slot of the active page: not when the
        /// page already holds it in another slot (one item can't be used twice).
        /// </summary>
        public bool F_CanPutCastItem(long id)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            return yongheng == null || id <= 0 || !yongheng.F_HasEquip(id);
        }

        /// <summary>
        /// An ingredient slot was filled with pack item id (0: emptied); the active page
        /// recomputes what depends on its slots (the success chance).
        /// </summary>
        public void OnPutCastItem(long id)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            if (yongheng != null)
            {
                yongheng.OnPutCastItem(id);
            }
        }

        /// <summary>
        /// The active page shows the bag after the compound (materials used, result added).
        /// </summary>
        public void F_OnCompoundResult(bool pSuccess)
        {
            PanelYonghengCompound yongheng = m_SubWin as PanelYonghengCompound;
            if (yongheng != null)
            {
                yongheng.F_Refresh();
            }
            if (pSuccess)
            {
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.CommomComplete);
            }
        }
    }
}
