/*
 * Tells the player how much data the update will download. The player can close the window to
 * continue the game, or close it and start a logout that cleans resources.
 */
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameResDownLoad;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 开始更新提示页
    /// </summary>
   public class WinUpdateTip : BaseWindow
    {
        [SerializeField]
        private UILabel m_SizeLab;
        protected override void Start()
        {
            base.Start();
            // The total size is read once at Start and formatted by CountSize; it is not refreshed
            // while the window stays open.
            long size = GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_GetAllLoadSize();
            m_SizeLab.text = string.Format(Localization.Get("design_updatetip_desc4"), MU.Common.FileUtil.CountSize(size));
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinUpdateTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnClickContinueGame()
        {
            this.F_OnCloseToDo();
        }

        public void OnClickUpdate()
        {
            // This window closes before the logout cleanup call.
            this.F_OnCloseToDo();
            BattleMgr.GetInstance().F_LoginOutCleanRes(true);
        }

    } 
}
