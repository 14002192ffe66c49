/*
 * Sends a request to change profession using an item and handles the reply. The constructor
 * registers the reply handler at once, so creating an instance is enough to receive replies.
 * Whatever the result, the reply closes the job change and bag windows. On success it switches the
 * role and resets dungeon, task and horse skill state; on failure it shows an alert with the
 * configured system message.
 */
using Core.Net.Sockets;
using Core.Panel;
using MU.Base.DB;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using MU.Skill;
using MU.Task;
using MU.UI;

namespace MU.Scence.Battle.Logic
{
    public class JobChangeNetLogic
    {
        public JobChangeNetLogic()
        {
            this.InitEvent();
        }

        private void InitEvent()
        {
            MessagePool.GetInstance().F_Register(103228, typeof(ResAlterProfessionByItemMessage), this.OnResChangeJob);
        }

        public void F_ReqChangeJob(int jid, long item)
        {
            ReqAlterProfessionByItemMessage msg = new ReqAlterProfessionByItemMessage();
            msg.targetJob = jid;
            msg.itemId = item;
            SocketManager.GetInstance().F_SendMsg(msg);
        }


        private void OnResChangeJob(Message info)
        {
            ResAlterProfessionByItemMessage res = info as ResAlterProfessionByItemMessage;
            // Only a result of 1 counts as success; any other value takes the alert path.
            bool success = res.result == 1;

            // The windows are closed before the download check, so they close even when the rest
            // is skipped.
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinJobChange);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);

            //如果切换角色时候正好在下载资源则不进行角色切换
            if (GameResDownLoad.GameResDownLoadMgr.GetInstance().V_IsInLogin)
            {
                // Neither the success nor the failure handling runs in this case.
                return;
            }

            if (success)
            {
                BattleMgr.GetInstance().F_ChangeRole();
                MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                // Unity's object test is also false for a destroyed window, so the dungeon panels
                // are hidden only when the main UI is present.
                if (mainView)
                {
                    mainView.V_DungeonDetail.gameObject.SetActive(false);
                    mainView.CloseDungeonRoundInfoPanel();
                }

                DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.None;
                // The current task is marked breakable before F_BreakCurTask is called, and the
                // cached horse skill data is then cleared.
                TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
                TaskMgr.GetInstance().v_net.F_BreakCurTask();
                SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
            }
            else
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, (view) =>
                {
                    SystemOneAlert alert = view as SystemOneAlert;
                    if (alert != null)
                    {
                        CSystemmessageConfigDB cConfigDB = DBMgr.GetInstance().V_SystemmessageConfigDB;
                        CSystemmessage cInfo = cConfigDB.GetSystemMessageConfig(191004);
                        // If message 191004 has no config entry, the alert shows an empty string.
                        alert.F_Refresh(cInfo == null ? string.Empty : cInfo.q_system_message);
                    }
                }, null, false);
            }
        }
    }
}
