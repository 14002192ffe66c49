/*
 * Shows the guild fortress reward list in a fixed set of item slots. Awake attaches to the guild
 * model and refreshes whenever a fortress panel response arrives. Start refreshes once with
 * whatever data is already there.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Guild;
using MU.Property;
using MU.Scence.Battle;
using MU.Base.Guild;
using static Core.MVC.Notifier;
using MU.Base;

namespace MU.UI.Guild
{
    public class WinGuildRuleView : BaseWindow
    {
        #region 控件

        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GuildGoodItem[] m_ItemList;

        #endregion
        #region 系统方法

        protected override void Awake()
        {
            base.Awake();

            Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.ResFortressPanelMessage, ResFortressPanel);
        }

        protected override void Start()
        {
            base.Start();

            F_Init();
            F_Refresh();
        }

        #endregion
        #region 虚方法

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildRule;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        #endregion
        #region 协议

        void ResFortressPanel(params object[] obj)
        {
            F_Refresh();
        }

        #endregion
        #region 函数

        public void F_Init()
        {
            
        }

        public void F_Refresh()
        {
            GuildFortress fortress = GuildMgr.GetInstance().v_model.V_GuildFortress;

            if (fortress != null)
            {
                // Slots beyond the reward count are hidden, and rewards beyond the slot count are
                // not shown; if the fortress is null, nothing is changed.
                for (int i = 0; i < m_ItemList.Length; i++)
                {
                    if (i < fortress.V_RewardList.Count)
                    {
                        m_ItemList[i].F_Init(fortress.V_RewardList[i]);
                        m_ItemList[i].F_SetVisible(true);
                    }
                    else
                    {
                        m_ItemList[i].F_SetVisible(false);
                    }
                }

                // Asks the NGUI grid to lay out again on its next update, since slot visibility
                // just changed.
                m_Grid.repositionNow = true;
                // Moves the grid left 60 units for each reward after the first, e.g. 3 rewards put
                // it at x -120, with y fixed at -146.
                m_Grid.transform.localPosition = new Vector3(-(fortress.V_RewardList.Count - 1) * 60, -146, 0);
            }
        }

        #endregion
    }
}
