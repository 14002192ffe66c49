/*
 * Offers three actions for one statue owner. The flower and rock buttons send a worship give
 * request, with op 0 or op 1, for the id set by F_Refresh. The check button opens the statue info
 * window, and clicking the mask closes this window through F_OnCloseToDo.
 */
using Core.Panel;
using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI
{
    public class WinWorshipOperate : BaseWindow
    {
        [SerializeField]
        private UIButton m_FlowerBtn;
        [SerializeField]
        private UIButton m_RockBtn;
        [SerializeField]
        private UIButton m_CheckBtn;
        [SerializeField]
        private UIWidget mask;

        /// <summary>
        /// Stays zero until F_Refresh is called, and the give actions send nothing while it is
        /// zero.
        /// </summary>
        private long m_PlayerId;

        public WinWorshipOperate()
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWorshipOperate;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_FlowerBtn.onClick, GiveFlower);
            EventDelegate.Add(m_RockBtn.onClick, DropRock);
            EventDelegate.Add(m_CheckBtn.onClick, Check);
            UIEventListener.Get(mask.gameObject).onClick += Close;
        }

        private void Close(GameObject go)
        {
            F_OnCloseToDo();
        }

        public void F_Refresh(long playerId)
        {
            m_PlayerId = playerId;
        }

        private void Check()
        {
            // Opens only WinWorshipStatueInfo; m_PlayerId is not passed on here.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinWorshipStatueInfo);
        }

        private void GiveFlower()
        {
            if (m_PlayerId == 0)
            {
                return;
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(m_PlayerId, 0);
        }
        private void DropRock()
        {
            if (m_PlayerId == 0)
            {
                return;
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(m_PlayerId, 1);
        }
    }
}
