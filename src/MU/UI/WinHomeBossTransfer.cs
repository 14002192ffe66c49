/*
 * Window opened beside an npc to move the player from one home boss dungeon to the next.
 * F_RefreshTransfer stores the npc and its grid position and fills the labels from its config. The
 * enter button maps dungeon 50001 to 50002 and 50002 to 50003, then either requests entry or shows
 * a VIP alert. Opening hides the main UI anchors except the exp bar, and closing restores them and
 * clears the selected entity. One second after Start, Update closes the window once the player
 * walks away.
 */
using UnityEngine;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;

namespace MU.UI
{
    public class WinHomeBossTransfer : BaseWindow
    {
        #region Field & Property Definitions

        #region SerializeFields
        [SerializeField]
        UILabel m_TaskName;
        [SerializeField]
        UILabel m_TaskDes;
        [SerializeField]
        UILabel m_NpcName;
        [SerializeField]
        UIButton m_BtnSingleEnter;
        #endregion

        #region Normal Members

        int m_iDungeonId = 0;

        /// <summary>
        /// Seconds since Start, counted only up to 1, so the distance check waits one second after
        /// opening.
        /// </summary>
        float m_fOpenTime = 0;
        #endregion
        /// <summary>
        /// Grid position of the npc at refresh time; it stays zero until F_RefreshTransfer runs.
        /// </summary>
        private Vector2 m_NpcPos = Vector2.zero;
        private NpcView m_NpcView;
        #endregion

        #region Unity Built in Methods

        protected override void Awake()
        {
            base.Awake();
        }

        public override void F_OnCloseToDo()
        {
            MainUIView _mainUi = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != _mainUi)
            {
                _mainUi.F_ShowAllAnchor(null);
            }

            // Clears the player's entity selection only when an npc was given to this window.
            if (m_NpcView != null)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null);
            }

            base.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinFunctionOpenTips);
            var _mainUi = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView)as MainUIView;
            if (null != _mainUi)
            {
                // If the left-centre anchor is already hidden, opening is refused. Otherwise every
                // anchor except the exp bar is hidden until close.
                if (_mainUi.F_IsAnchorShow(EM_MainUIAnchorType.LeftCenter_pos))
                {
                    _mainUi.F_HideAllAnchor(new EM_MainUIAnchorType[] { EM_MainUIAnchorType.expBar_pos });
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        protected override void Start()
        {
            m_fOpenTime = 0;
            base.Start();
            // The click handler is added in Start, so the button does nothing before then.
            EventDelegate.Add(m_BtnSingleEnter.onClick,OnClickSingleEnter);
        }

        #region Custom Methods

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinHomeBossTransfer;
        }

        public void F_RefreshTransfer(NpcView _NpcView)
        {
            m_NpcView = _NpcView;
            // Expects a non-null view whose entity model is an Npc; the name and dialog come from
            // its config.
            m_NpcPos = m_NpcView.V_EntityPos.V_Grid;
            m_TaskName.text = Localization.Get("script_WinHomeBossTransfer_desc0");
            m_NpcName.text = (m_NpcView.F_GetEntityModel() as Entity.Npc).V_NpcConfigInfo.q_name;
            m_TaskDes.text = (m_NpcView.F_GetEntityModel() as Entity.Npc).V_NpcConfigInfo.q_dialog;
        }

        private void OnClickSingleEnter()
        {
            // From any other current dungeon module the button does nothing.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId == 50001)
            {
                ReqJumpDungeon(50002);
            }
            else if (DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId == 50002)
            {
                ReqJumpDungeon(50003);
            }
        }

        private void ReqJumpDungeon(int _id)
        {
            var _dungeonInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(_id);
            if (_dungeonInfo != null)
            {
                // A VIP level below the target dungeon's requirement opens the alert and enters
                // nothing; for 50003 the alert uses a different text.
                if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel) < _dungeonInfo.q_vip)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinHomeBossAlert, false, delegate(BaseWindow win)
                    {
                        string str = Localization.Get("script_WinHomeBossTransfer_desc1");
                        if (_id == 50003)
                        {
                            str = Localization.Get("script_WinHomeBossTransfer_desc2");
                        }
                        ((WinHomeBossAlert)win).ShowDungeonEnter(str, _dungeonInfo.q_map_id, null);
                    }, true, false, false);
                    return;
                }
                // Requests entry to the dungeon and then closes this window.
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(_id);
                OnClickCloseBtn();
            }
        }

        void Update()
        {
            if (m_fOpenTime<1)
            {
                m_fOpenTime += Time.deltaTime;
            }
            else
            {
                float _distance = Vector2.Distance(BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_EntityPos.V_Grid, m_NpcPos);
                // Distance is in grid units; past 8.5 the window closes itself.
                if (_distance > 8.5f)
                {
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinHomeBossTransfer);
                }
            }
        }
        #endregion
        #endregion


    }
}
