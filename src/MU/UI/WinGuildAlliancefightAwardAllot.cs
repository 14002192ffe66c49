/*
 * Lets the guild leader give one reward item to one guild member. refresh rebuilds two lists of
 * toggle rows, rewards on the left and members on the right, by cloning hidden templates. Each
 * clone is named with its item id or player id. When a row is switched on, select1 or select2
 * parses that name back into rewardid or player. The OK button sends the deliver request with both
 * ids, but only when the player's guild power level is 1 and both ids are above zero.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Data.Net;
using MU.Data;
using MU.Data.Config;
using MU.Scence;
using MU.Scence.Battle;
using MU.Common;

namespace MU.UI
{
    /// <summary>
    /// 奖励分配面板
    /// </summary>
    public class WinGuildAlliancefightAwardAllot : BaseWindow
    {
        #region 成员变量
        [SerializeField]
        private UIButton m_BtnOK;
        [SerializeField]
        private GameObject m_goCellItem;
        [SerializeField]
        private GameObject m_goCellItem2;
        [SerializeField]
        private UILabel m_notRewardTipL;

        /// <summary>
        /// First toggle in each list. It is switched on after the rebuild so that one row starts
        /// selected.
        /// </summary>
        private UIToggle m_tog1;
        private UIToggle m_tog2;
        /// <summary>
        /// Ids of the selected reward and member, parsed from the clone names. They start at 0,
        /// which OnClickOK treats as nothing selected.
        /// </summary>
        private long rewardid;
        private long player;
        /// <summary>
        /// Clones made for the reward list and the member list, kept so the next refresh can
        /// destroy them.
        /// </summary>
        private List<GameObject> listitem = new List<GameObject>();
        private List<GameObject> listm = new List<GameObject>();

        #endregion

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnOK.onClick, OnClickOK);
        }

        public void refresh(ResCrossGuildAwardsDeliveringPanelMessage msg)
        {
            if (msg != null)
            {
                // The no-reward tip is shown only when the award list is empty.
                NGUITools.SetActive(m_notRewardTipL.gameObject, msg.awards.Count <= 0);
                refreshleft(msg.awards);
                refreshright(msg.memberInfoList);
            }

        }

        // 刷新左边
        public void refreshleft(List<MU.Data.Net.ItemInfo> items)
        {
            // Destroys the previous clones before rebuilding, so rows from the last refresh do not
            // pile up.
            foreach (GameObject item in listitem)
            {
                Destroy(item);
            }
            listitem.Clear();
            m_tog1 = null;
            int i = 0;
            foreach (MU.Data.Net.ItemInfo item in items)
            {
                GameObject gogo = GameObject.Instantiate(m_goCellItem);
                gogo.SetActive(true);
                gogo.transform.parent = m_goCellItem.transform.parent;
                gogo.transform.localScale = Vector3.one;
                // Rows are stacked 93 pixels apart. For example, the third row (i = 2) sits at
                // -186.
                gogo.transform.localPosition = new Vector3(0, -93 * i++ , 0);
                gogo.transform.FindChild("Lbl_ItemName").GetComponent<UILabel>().text = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(item.itemModelId, 0).q_name;
                // Takes the first AngmarItem under the row, including inactive children.
                AngmarItem xitem = gogo.GetComponentsInChildren<AngmarItem>(true)[0];
                xitem.F_Refresh(item.itemModelId);
                xitem.F_SetNum((int)item.num);
                xitem.F_SetBind(item.isBind > 0);
                // The item id is stored as the object name because select1 reads the id back from
                // UIToggle.current.name.
                gogo.name = item.itemId + "";
                UIToggle tog = gogo.GetComponent<UIToggle>();
                if (m_tog1 == null)
                {
                    m_tog1 = tog;
                }
                EventDelegate.Add(tog.onChange, select1);
                listitem.Add(gogo);
            }

            if (m_tog1)
            {
                m_tog1.value = true;
            }
        }

        /// <summary>
        /// Events from a toggle turning off are ignored, so only the row being switched on sets
        /// rewardid.
        /// </summary>
        void select1()
        {
            if (!UIToggle.current.value)
                return;

            rewardid = long.Parse(UIToggle.current.name);
        }

        void select2()
        {
            if (!UIToggle.current.value)
                return;

            player = long.Parse(UIToggle.current.name);
        }

        // 刷新右边
        private void refreshright(List<ShortMemberInfo> _memberInfoList)
        {
            foreach (GameObject item in listm)
            {
                Destroy(item);
            }
            m_tog2 = null;
            listm.Clear();

            // A null member list leaves the right side empty after the old rows are destroyed.
            if (_memberInfoList != null) // 右边填充内容
            {
                int x = 0;
                foreach (ShortMemberInfo item in _memberInfoList)
                {
                    GameObject gogo = GameObject.Instantiate(m_goCellItem2);
                    gogo.name = item.playerId + "";
                    gogo.SetActive(true);
                    gogo.transform.parent = m_goCellItem2.transform.parent;
                    gogo.transform.localScale = Vector3.one;
                    // Member rows are stacked 60 pixels apart. For example, the second row sits at
                    // -60.
                    gogo.transform.localPosition = new Vector3(0, -60 * x++, 0);
                    gogo.transform.FindChild("Lbl_Target").GetComponent<UILabel>().text = Util.F_GetPlayerRealName(item.playerName);
                    string contriTx = string.Empty;
                    listm.Add(gogo);
                    // Power levels 1 to 4 map to four localized labels. Any other value leaves the
                    // label empty.
                    if (item.powerLevel == 1)
                    {
                        contriTx = Localization.Get("guildfight_22");
                    }
                    else if (item.powerLevel == 2)
                    {
                        contriTx = Localization.Get("guildfight_23");
                    }
                    else if (item.powerLevel == 3)
                    {
                        contriTx = Localization.Get("guildfight_24");
                    }
                    else if (item.powerLevel == 4)
                    {
                        contriTx = Localization.Get("guildfight_25");
                    }
                    gogo.transform.FindChild("Lbl_Target (1)").GetComponent<UILabel>().text = contriTx;
                    UIToggle tog = gogo.GetComponent<UIToggle>();
                    if (m_tog2 == null)
                    {
                        m_tog2 = tog;
                    }
                    EventDelegate.Add(tog.onChange, select2);
                }

                if (m_tog2)
                {
                    m_tog2.value = true;
                }
            }
        }

        #region 按钮事件
        private void OnClickOK()
        {
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo != null
                && MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo.V_Info != null
                && MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.guildPowerLevel == 1)   // 军团权限为帮主
            {
                // A reward and a member must both have been chosen. Otherwise the click does
                // nothing, with no message shown.
                if (rewardid > 0 && player > 0)
                {
                    CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildDeliverAwardsMessage(player, rewardid);
                }
            }
            else
            {
                CSystemmessage csm = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220048);  // 您的军团等级不是帮主，无法点击分配奖励
                if (csm != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { csm.q_system_message }, false, true);
                }
            }


        }

        #endregion

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildAlliancefightAwardAllot;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        #region Unity回调
        void Update()
        {

        }
        #endregion
    }
}
