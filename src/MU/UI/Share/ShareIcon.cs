/*
 * Shows one share entry's sprite and localized text and, on click, tries to jump to the feature
 * that entry points to. Each branch first requires the entry's function id to be open. It then
 * closes the weekly share window and sets the FaceBookMgr effect flag, which ShareButton reads
 * when it is enabled. Window ids 244 and 110 get special handling, and any other id uses the
 * generic fast jump with page and index. When the function is closed, a system tip is shown
 * instead.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Ring;
using UnityEngine;

namespace MU.UI.Share
{
    public class ShareIcon : MonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;

        [SerializeField]
        private UILocalize m_Text;
        
        private ShareInfo m_Info;

        /// <summary>
        /// F_Init must run before a click, because while m_Info is null F_Click does nothing.
        /// </summary>
        public void F_Init(ShareInfo Info)
        {
            this.m_Info = Info;

            this.m_Icon.spriteName = Info.m_IconName;
            this.m_Text.key = Info.m_Localization;
        }

        public void F_Click()
        {
            if (this.m_Info != null)
            {
                // For window 244 nothing is opened here; after closing the share window, only a
                // guild stage home panel request is sent.
                if (this.m_Info.m_winId == 244)
                {
                    //点击快捷跳转触发关闭“分享好友窗口”
                    if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen((EM_FunctionType)this.m_Info.m_FunctonId))
                    {
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinWeekShare);
                        FaceBookMgr.GetInstance().v_model.V_bShowEffect = true;
                        //更新下个人骰子副本次数
                        MU.Guild.GuildMgr.GetInstance().v_net.ReqGuildStageHomePanelMessage();
                        return;
                    }
                }
                else if (this.m_Info.m_winId == 110)
                {
                    if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen((EM_FunctionType)this.m_Info.m_FunctonId))
                    {
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinWeekShare);
                        FaceBookMgr.GetInstance().v_model.V_bShowEffect = true;

                        // The callback calls F_ShowRingBase(5) only if the shown view really is a
                        // WinRingView.
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, (view) => 
                        {
                            var winview = view as WinRingView;
                            if(winview!=null)
                            {
                                winview.F_ShowRingBase(5);
                            }
                        });
                        return;
                    }
                }
                else
                {
                    if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen((EM_FunctionType)this.m_Info.m_FunctonId))
                    {
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinWeekShare);
                        FaceBookMgr.GetInstance().v_model.V_bShowEffect = true;

                        // Every other window id is passed on with its page and index ids.
                        MU.Common.Util.F_FastToOtherPanel(this.m_Info.m_winId, this.m_Info.m_PageId, this.m_Info.m_IndexId);
                        return;
                    }
                }
                
                // This is reached only when the function is closed, since each successful branch
                // returns. If the config is missing, no tip is shown.
                CSystemmessage Config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999030);
                if (Config != null)
                {
                    object[] Args = { Config.q_system_message };

                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, Args);
                }
            }
        }
    }
}
