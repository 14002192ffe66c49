/*
 * Guild battle introduction window that always allows opening, playing the second-level window
 * effect, and marks the guild battle guide obsolete whenever it closes through OnClickCloseBtn,
 * before the base close runs.
 */
using Core.Panel;
using UnityEngine;
using MU.Define;
using MU.Scence.Battle;
using MU.Data;
using MU;

namespace MU.UI
{
    class WinGuildBattleIntroduce : BaseWindow
    {
        #region public method
        public WinGuildBattleIntroduce()
        {
        }
        protected override void Start()
        {
            base.Start();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildBattleIntroduce;
        }

        public void Close()
        {
            OnClickCloseBtn();
        }

        protected override void OnClickCloseBtn()
        {
            // Close routes here too, so both close paths mark the guide obsolete.
            GuideMgr.GetInstance().F_SetGuideObsolete(EM_GuideType.GuildBattleGuide);
            base.OnClickCloseBtn();
        }
        #endregion
        #region private method
        #endregion
    }
}
