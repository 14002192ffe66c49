/*
 * Shows a tip naming one achievement and when it was completed, with a button that opens the full
 * achievement window. F_Refresh builds the text from the achievement config. For another player's
 * achievement, it also sends a check request for the same id, and AddPlayerOtherInfo can then
 * append the local player's own status.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Achievement
{
    public class WinCheckAchieveTip : Core.Panel.BaseWindow
    {
        [SerializeField] private UILabel m_txt_Show;
        [SerializeField] private UIButton m_btn_Achievement;

        protected override void Start()
        {
            // The click handler is registered once at Start. Clicking opens the achievement window
            // and then closes this tip.
            EventDelegate.Add(m_btn_Achievement.onClick, ShowAchievementPanel);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCheckAchieveTip;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void CloseTipPanel()
        {
            base.F_OnCloseToDo();
        }

        void ShowAchievementPanel()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAchievements, true, null, true, false, false);
            this.F_OnCloseToDo();
        }

        /// <summary>
        /// Appends to the label's current text instead of replacing it, so the name, the time line
        /// and any later AddPlayerOtherInfo text build up in one label. isUser chooses between the
        /// local-player time line and the other-player line.
        /// </summary>
        public void F_Refresh(int AchieveId,long completeTime,bool isUser,string pPlayerName="")
        {
           CAchieve tempAchiece = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(AchieveId);
            this.m_txt_Show.text += tempAchiece.q_name + "\n";//成就名字
           //成就显示时间 
            if (isUser)
            {
                this.m_txt_Show.text += Localization.Get("Achieve_MainCompleteTime") + MU.Common.Util.F_MilliSecondTimeToString(completeTime);
            }
            else
            {
                string playerName = string.Empty;
                if (!string.IsNullOrEmpty(pPlayerName))
                {
                    // Drops everything up to and including the first '.', so "abc.xyz" becomes
                    // "xyz". With no '.', IndexOf gives -1, _length becomes 0 and the whole name
                    // is kept.
                    int _length = pPlayerName.IndexOf('.') + 1;
                    playerName = pPlayerName.Substring(_length, pPlayerName.Length - _length);
                }
                this.m_txt_Show.text += string.Format(Localization.Get("Achieve_OtherCompleteTime"), playerName, MU.Common.Util.F_MilliSecondTimeToString(completeTime));
                //请求玩家是否也有该成就
                AchievementMgr.GetInstance().V_NetLogic.F_ReqCheckPlayerAchieve(AchieveId);
            }
        }

       public void AddPlayerOtherInfo(bool pIsComplete,long pCompleteTime)
        {
            // Appends after the text F_Refresh wrote: a completion time when pIsComplete is true,
            // otherwise the localized striving line.
            if(pIsComplete)
                this.m_txt_Show.text += string.Format(Localization.Get("Achieve_UserCompleteTime"), MU.Common.Util.F_MilliSecondTimeToString(pCompleteTime));
            else
                this.m_txt_Show.text += Localization.Get("Achieve_Strive");
        }

    }
}
