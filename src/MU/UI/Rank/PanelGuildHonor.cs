/*
 * Shows the guild honor rankings, with one tab for guild ranks, one for member ranks, and three
 * award buttons. When a toggle is switched on, it relabels the headers, requests its ranking type
 * from the server (1 for guilds, 2 for members) and scrolls the list back to the top. The
 * HonorRankList model message then rebuilds the rows from the template m_RankNode and writes the
 * player's own rank and honor. The guild table is drawn when guildInfos has entries and the player
 * table otherwise. Red dots on the award buttons follow the model's award states and refresh on
 * the HonorAward message.
 */
namespace MU.UI.Rank
{
    using static Core.MVC.Notifier;
    using Core.Panel;
    using MU;
    using MU.Data.Net;
    using MU.Define;
    using MU.Guild;
    using MU.Scence.Battle;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PanelGuildHonor : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_myselfRankLabel;
        [SerializeField]
        private UIButton m_btn_help;
        [SerializeField]
        private UIButton m_btn_award1;
        [SerializeField]
        private UIButton m_btn_award2;
        [SerializeField]
        private UIButton m_btn_award3;
        [SerializeField]
        private UIToggle m_togGuildRank;
        [SerializeField]
        private UIToggle m_togMemberRank;
        [SerializeField]
        private HonorRankInfoItem m_RankNode;
        [SerializeField]
        private UILabel m_lblHonorRank1;
        [SerializeField]
        private UILabel m_lblHonorRank2;
        /// <summary>
        /// Rows created by the last rebuild, kept so that ClearRankNode can destroy them.
        /// </summary>
        private List<GameObject> m_itemList = new List<GameObject>();
        /// <summary>
        /// Minimum number of rows drawn; shorter rankings are padded with empty rows.
        /// </summary>
        private static int MaxRankItem = 10;

        /// <summary>
        /// Destroys every row created by the previous rebuild, so a redraw never stacks new rows on
        /// top of old ones.
        /// </summary>
        private void ClearRankNode()
        {
            int count = this.m_itemList.Count;
            for (int j = 0; j < count; j++)
            {
                UnityEngine.Object.Destroy(this.m_itemList[j]);
            }
            this.m_itemList.Clear();
        }

        /// <summary>
        /// Returns the entry at the zero-based rank, or null past the end of the list; the padding
        /// rows receive that null.
        /// </summary>
        private GuildHonorRankInfo GetGuildHonorRankInfo(int rank)
        {
            List<GuildHonorRankInfo> guildInfos = GuildMgr.GetInstance().v_model.V_HonorRankList.guildInfos;
            if ((guildInfos != null) && (guildInfos.Count > rank))
            {
                return guildInfos[rank];
            }
            return null;
        }

        private PlayerHonorRankInfo GetPlayerHonorRankInfo(int rank)
        {
            List<PlayerHonorRankInfo> playerInfos = GuildMgr.GetInstance().v_model.V_HonorRankList.playerInfos;
            if ((playerInfos != null) && (playerInfos.Count > rank))
            {
                return playerInfos[rank];
            }
            return null;
        }

        /// <summary>
        /// The first two award buttons request reward panel info for type 1 or 2 and set
        /// V_ShowGuildAward to match: true for the guild award, false for the member award. The
        /// third button requests reward type 3 directly.
        /// </summary>
        private void onClickAward1()
        {
            GuildMgr.GetInstance().v_net.ReqHonorRewardPanelInfo(1);
            GuildMgr.GetInstance().v_model.V_ShowGuildAward = true;
        }

        private void onClickAward2()
        {
            GuildMgr.GetInstance().v_net.ReqHonorRewardPanelInfo(2);
            GuildMgr.GetInstance().v_model.V_ShowGuildAward = false;
        }

        private void onClickAward3()
        {
            GuildMgr.GetInstance().v_net.ReqHonorReward(3);
        }

        private void onClickHelp()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildHonorInfor, true, null, true, false, false);
        }

        private void onGuildMemberChange()
        {
            if (this.m_togMemberRank.value)
            {
                this.m_lblHonorRank1.text = Localization.Get("design_guildhonor_rank1");
                this.m_lblHonorRank2.text = Localization.Get("design_guildhonor_rank2");
                GuildMgr.GetInstance().v_net.ReqHonorRankList(2);
                // Resets the scroll panel's position and clip offset so the new ranking starts at
                // its top.
                this.m_RankNode.transform.parent.localPosition = new Vector3(103f, 162f, 0f);
                this.m_RankNode.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            }
        }

        private void onGuildRankChange()
        {
            if (this.m_togGuildRank.value)
            {
                this.m_lblHonorRank1.text = Localization.Get("design_guildhonor_rank3");
                this.m_lblHonorRank2.text = Localization.Get("design_guildhonor_rank4");
                GuildMgr.GetInstance().v_net.ReqHonorRankList(1);
                this.m_RankNode.transform.parent.localPosition = new Vector3(103f, 162f, 0f);
                this.m_RankNode.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            }
        }

        /// <summary>
        /// Button and toggle handlers and the model bindings are registered before the guild toggle
        /// is switched on. The red dots are then drawn once from the current model state.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.Init(GuildMgr.GetInstance().v_model);
            EventDelegate.Add(this.m_btn_help.onClick, new EventDelegate.Callback(this.onClickHelp));
            EventDelegate.Add(this.m_btn_award1.onClick, new EventDelegate.Callback(this.onClickAward1));
            EventDelegate.Add(this.m_btn_award2.onClick, new EventDelegate.Callback(this.onClickAward2));
            EventDelegate.Add(this.m_btn_award3.onClick, new EventDelegate.Callback(this.onClickAward3));
            EventDelegate.Add(this.m_togGuildRank.onChange, new EventDelegate.Callback(this.onGuildRankChange));
            EventDelegate.Add(this.m_togMemberRank.onChange, new EventDelegate.Callback(this.onGuildMemberChange));
            this.BindModel(EM_GuildModelMsg.HonorRankList, new StandardDelegate(this.RefreshHonorRankList));
            this.BindModel(EM_GuildModelMsg.HonorAward, new StandardDelegate(this.RefreshRedIcon));
            // Selects the guild tab when the panel opens.
            this.m_togGuildRank.value = true;
            this.RefreshRedIcon(new object[0]);
        }

        /// <summary>
        /// Rebuilds the guild table. The row count is the number of guilds but at least
        /// MaxRankItem, so 4 guilds give 10 rows, with rows 4 to 9 filled from null entries.
        /// </summary>
        private void RefreshGuildHonorRank()
        {
            this.ClearRankNode();
            if (GuildMgr.GetInstance().v_model.V_HonorRankList != null)
            {
                int rankRowCount = GuildMgr.GetInstance().v_model.V_HonorRankList.guildInfos.Count;
                if (rankRowCount < MaxRankItem)
                {
                    rankRowCount = MaxRankItem;
                }
                for (int i = 0; i < rankRowCount; i++)
                {
                    HonorRankInfoItem item = UnityEngine.Object.Instantiate<HonorRankInfoItem>(this.m_RankNode).GetComponent<HonorRankInfoItem>();
                    if (item != null)
                    {
                        item.transform.parent = this.m_RankNode.transform.parent;
                        // Rows stack downward 64 units apart under the template's parent, e.g. row
                        // 3 sits at y = -192.
                        item.transform.localPosition = new Vector3(0f, -64 * i, 0f);
                        item.transform.localScale = Vector3.one;
                        item.gameObject.SetActive(true);
                        item.F_RefreshGuildHonorRankInfo(i, this.GetGuildHonorRankInfo(i));
                        this.m_itemList.Add(item.gameObject);
                    }
                }
                // x is the 1-based rank and y the honor of the player's guild; both are 0 when the
                // guild is not listed.
                Vector2 vector = this.SearchSelfHonor(true);
                string str = Localization.Format("design_guildhonor_rank10", new object[] { vector.x, vector.y });
                this.m_myselfRankLabel.text = str;
            }
        }

        /// <summary>
        /// A non-empty guildInfos selects the guild table; otherwise the player table is drawn,
        /// which is also what happens when both lists are empty.
        /// </summary>
        private void RefreshHonorRankList(params object[] args)
        {
            if (GuildMgr.GetInstance().v_model.V_HonorRankList != null)
            {
                if (GuildMgr.GetInstance().v_model.V_HonorRankList.guildInfos.Count > 0)
                {
                    this.RefreshGuildHonorRank();
                }
                else
                {
                    this.RefreshPlayerHonorRank();
                }
            }
        }

        /// <summary>
        /// Same layout and padding as RefreshGuildHonorRank, but built from playerInfos and filled
        /// through F_RefreshPlayerHonorRankInfo.
        /// </summary>
        private void RefreshPlayerHonorRank()
        {
            this.ClearRankNode();
            if (GuildMgr.GetInstance().v_model.V_HonorRankList != null)
            {
                int rankRowCount = GuildMgr.GetInstance().v_model.V_HonorRankList.playerInfos.Count;
                if (rankRowCount < MaxRankItem)
                {
                    rankRowCount = MaxRankItem;
                }
                for (int i = 0; i < rankRowCount; i++)
                {
                    HonorRankInfoItem item = UnityEngine.Object.Instantiate<HonorRankInfoItem>(this.m_RankNode).GetComponent<HonorRankInfoItem>();
                    if (item != null)
                    {
                        item.transform.parent = this.m_RankNode.transform.parent;
                        item.transform.localPosition = new Vector3(0f, -64 * i, 0f);
                        item.transform.localScale = Vector3.one;
                        item.gameObject.SetActive(true);
                        item.F_RefreshPlayerHonorRankInfo(i, this.GetPlayerHonorRankInfo(i));
                        this.m_itemList.Add(item.gameObject);
                    }
                }
                // x is the player's 1-based rank and y their honor, matched on V_ID; both are 0
                // when the player is absent.
                Vector2 vector = this.SearchSelfHonor(false);
                string str = Localization.Format("design_guildhonor_rank11", new object[] { vector.x, vector.y });
                this.m_myselfRankLabel.text = str;
            }
        }

        /// <summary>
        /// Each button's "redIcon" child is shown only when its award state equals 2.
        /// </summary>
        private void RefreshRedIcon(params object[] args)
        {
            this.m_btn_award1.transform.FindChild("redIcon").gameObject.SetActive(GuildMgr.GetInstance().v_model.V_GuildAwardGet == 2);
            this.m_btn_award2.transform.FindChild("redIcon").gameObject.SetActive(GuildMgr.GetInstance().v_model.V_MemberAwardGet == 2);
            this.m_btn_award3.transform.FindChild("redIcon").gameObject.SetActive(GuildMgr.GetInstance().v_model.V_DailyAwardGet == 2);
        }

        /// <summary>
        /// Scans the whole list without stopping, so if an id appeared twice the later entry would
        /// win. The rank is the index plus one, e.g. index 0 is rank 1.
        /// </summary>
        private Vector2 SearchSelfHonor(bool bguild)
        {
            Vector2 vector = new Vector2();
            if (bguild)
            {
                List<GuildHonorRankInfo> guildInfos = GuildMgr.GetInstance().v_model.V_HonorRankList.guildInfos;
                for (int i = 0; i < guildInfos.Count; i++)
                {
                    if (GuildMgr.GetInstance().v_model.V_GuildId == guildInfos[i].guildId)
                    {
                        vector.Set(i + 1, guildInfos[i].honor);
                    }
                }
                return vector;
            }
            List<PlayerHonorRankInfo> playerInfos = GuildMgr.GetInstance().v_model.V_HonorRankList.playerInfos;
            for (int j = 0; j < playerInfos.Count; j++)
            {
                if (BattleMgr.GetInstance().V_UserModel.V_ID == playerInfos[j].playerId)
                {
                    vector.Set(j + 1, playerInfos[j].honor);
                }
            }
            return vector;
        }
    }
}
