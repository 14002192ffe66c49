using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle.Model;
using MU.Task;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// NPC 对话 (EM_WinType.NpcChat, prefab Npc/WinNpcChat): the dialog of an npc with a function, opened
    /// when the user talks to it. It shows the npc's name and words (q_dialog), a task button while the
    /// npc has a task for the user (it opens the task dialog, TaskDeliver) and the function's button:
    /// a shop npc's (TaskText.v_ShangDian) asks for its shop's goods (q_shop; the list opens WinNpcShop),
    /// a warehouse npc's (TaskText.v_CangKu) opens the store (WinOpenStoreGrid).
    /// </summary>
    public class WinNpcChat : BaseWindow
    {
        [SerializeField]
        private UILabel m_NpcName;
        [SerializeField]
        private UILabel m_TaskDes;
        [SerializeField]
        private UIButton m_TaskBtn;
        [SerializeField]
        private UIButton m_FunctionBtn;
        [SerializeField]
        private UILabel m_FunctionLabel;

        private CNpc m_Npc;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.NpcChat;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_TaskBtn.onClick, F_OnClickTask);
            EventDelegate.Add(m_FunctionBtn.onClick, F_OnClickFunction);
        }

        public void F_Init(NpcView pNpc)
        {
            m_Npc = pNpc.m_NpcModel.V_NpcConfigInfo;
            m_NpcName.text = m_Npc.q_name;
            m_TaskDes.text = m_Npc.q_dialog;
            TaskModel tasks = TaskMgr.GetInstance().v_model;
            m_TaskBtn.gameObject.SetActive(tasks.F_GetNpcTask(m_Npc.q_id).Count > 0 || tasks.F_GetNpcDailyTask(m_Npc) != null || tasks.F_GetNpcGuildTask(m_Npc) != null);
            m_FunctionLabel.text = IsWarehouse(m_Npc) ? TaskText.v_CangKu : TaskText.v_ShangDian;
        }

        public void F_OnClickTask()
        {
            CNpc npc = m_Npc;
            OnClickCloseBtn();
            TaskMgr.GetInstance().v_net.F_TalkTaskNpc(npc);
        }

        public void F_OnClickFunction()
        {
            CNpc npc = m_Npc;
            OnClickCloseBtn();
            if (IsWarehouse(npc))
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinOpenStoreGrid, true);
            }
            else
            {
                BattleMgr.GetInstance().V_ShopNetLogic.F_ReqShopList(npc.q_shop);
            }
        }

        private static bool IsWarehouse(CNpc pNpc)
        {
            return pNpc.q_function == ((int)EM_NpcFunction.Warehouse).ToString();
        }
    }
}
