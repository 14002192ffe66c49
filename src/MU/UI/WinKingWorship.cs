/*
 * Drives the panel for a worship activity. F_Refresh fills the panel from a CActiveEvent config:
 * the time range, the required level in a color that depends on whether the user meets it, the
 * type text, and the reward icons. Start hooks Goto to the go button. Goto refuses to move while
 * the user is in Attack PK state. Otherwise it takes the cross-server route when Island2 is open,
 * or jumps on the local map to a grid position from the map config. In both of those cases it then
 * closes this window and the activity window.
 */
using System;
using Core.Panel;
using UnityEngine;
using MU.Define;
using MU.Data.Config;

namespace MU.UI
{
    public class WinKingWorship : BaseWindow
    {
        [SerializeField]
        private UIButton m_GoBtn;
        [SerializeField]
        private UILabel m_TimeLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UILabel m_TypeLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;

        /// <summary>
        /// Holds the config last passed to F_Refresh, so the level check reads the same record
        /// whose times and rewards are shown.
        /// </summary>
        protected CActiveEvent m_EventCfg;

        public WinKingWorship()
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinKingWorship;
        }

        protected override void Awake()
        {
            base.Awake();
        }
        protected override void Start()
        {
            base.Start();
            // Goto runs on every click of the go button.
            EventDelegate.Add(m_GoBtn.onClick, Goto);
        }

        private void Goto()
        {
            // In Attack state only a system tip is shown, and the early return also skips both
            // window closes at the end.
            if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_PkState == EM_PkState.Attack)
            {
                CSystemmessage cSystemmessage = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273023);
                if (cSystemmessage != null)
                {
                    string desc = cSystemmessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { desc });
                }
                return;
            }
            
            // The worship place string is looked up by the user's level and split on '_' into map
            // id, grid x and grid y. For example, "7_30_40" gives map 7 and grid cell (30, 40). A
            // value with fewer than three numeric parts makes int.Parse or the indexing throw.
            long iPlayerLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            string ret = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetWorshipPlaceAxis(iPlayerLv);
            string[] rets = ret.Split(new char[] { '_' });
            int iMapId = int.Parse(rets[0]);
            Vector3 pos = Entity.EntityPos.F_Grid2World(int.Parse(rets[1]), int.Parse(rets[2]));
            // In this branch the map id and position computed above are not used, because travel
            // goes through the cross-server logic.
            if (Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Island2))
            {
                // A user already in cross-server state but outside the cross game hall has the
                // play type switched. Anyone else sends an enter-apply request with arguments 0,
                // 5, 0.
                if (Core.Net.Sockets.LightSocket.F_GetInstance().V_CrossServerState&&!Scence.Battle.DungeonMgr.GetInstance().V_Model.F_IsInCrossGameHall())
                {
                    Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ChangePlayType(2);
                }
                else
                {
                    Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqEnterApplyMessage(0, 5, 0);

                }
                

            }
            else
            {
                if (iMapId == 200051)// 越王宫转世敬拜地图与原来默认敬拜地图不是同一个
                {
                    // The map is replaced by 100001, and only the grid coordinates are taken from
                    // the level-0 axis entry; that entry's own map id in rets1[0] is ignored.
                    iMapId = 100001;
                    string ret1 = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetWorshipPlaceAxis(0);
                    string[] rets1 = ret1.Split(new char[] { '_' });
                    pos = Entity.EntityPos.F_Grid2World(int.Parse(rets1[1]), int.Parse(rets1[2]));
                }
                // The callback passed to F_JumpMapMove clears the user's auto-fight state.
                Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_JumpMapMove(iMapId, pos, 2, () =>
                {
                    Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                }
                );
            }

            // Both closes run after either travel branch has been started.
            UIManager.GetInstance().F_CloseWin(F_GetWinType());
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
        }

        public void F_Refresh( CActiveEvent cfg)
        {
            m_EventCfg = cfg;
            SetTimeText(cfg.q_open_time, cfg.q_end_time);
            InitDropItems(cfg.q_reward_show);
            long lv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            // The color tag is white when the user's level meets q_level and red otherwise. For
            // example, level 45 against q_level 50 gives "[ff0000]50".
            string prefix = lv >= m_EventCfg.q_level ? "[ffffff]" : "[ff0000]";
            m_LevelLabel.text = prefix+ m_EventCfg.q_level;
            // The text comes from a localization key built from q_type, so q_type 3 looks up
            // "Activity_Type_3".
            m_TypeLabel.text = Localization.Get(string.Format("Activity_Type_{0}",cfg.q_type));
        }

        /// <summary>
        /// txt is a ';'-separated list of item ids, so "1001;1002" creates two icons. A null or
        /// empty string adds nothing, and a non-numeric entry makes int.Parse throw.
        /// </summary>
        private void InitDropItems(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            string[] itemList = txt.Split(new char[]{';'});
            if (itemList.Length > 0)
            {
                for (int i = 0; i < itemList.Length; ++i)
                {
                    int iItemId = int.Parse(itemList[i]);
                    GameObject vEquObj = Instantiate(m_ItemPrefab);
                    if (null != vEquObj)
                    {
                        vEquObj.SetActive(true);
                        // Parenting under the grid and then resetting scale and local position
                        // places each copy at unit scale inside the grid.
                        vEquObj.transform.parent = m_Grid.transform;
                        vEquObj.transform.localScale = Vector3.one;
                        vEquObj.transform.localPosition = Vector3.zero;

                        MU.UI.Base.ItemIconBase vItem =
                            vEquObj.GetComponent<MU.UI.Base.ItemIconBase>();
                        if (null != vItem)
                        {
                            vItem.F_Refresh(iItemId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each time string may hold several '|'-separated entries. Only the first entry is used,
        /// and only the part after its first '_' is shown. For example, "1_10:00|2_12:00" and
        /// "1_22:00" produce "10:00-22:00".
        /// </summary>
        private void SetTimeText(string txt,string endTxt)
        {
            string[] rets = txt.Split(new char[] { '|' });
            string[] rets1 = endTxt.Split(new char[] { '|' });
            string[] timerets = rets[0].Split(new char[] { '_' });
            string[] timeret1s = rets1[0].Split(new char[] { '_' });
            m_TimeLabel.text = string.Format("{0}-{1}", timerets[1], timeret1s[1]);
        }
    }
}
