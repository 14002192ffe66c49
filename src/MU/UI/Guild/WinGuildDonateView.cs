/*
 * Lists the bag equipment that can be donated to the guild, with a score for each item, and
 * removes a row when the guild model reports a donation. Awake subscribes to DonateItemMessage,
 * and Start calls F_Init, which wires the row-load callback and then fills the list. m_ItemList
 * and m_ScoreList are kept parallel by index, and m_iItemNum tracks how many rows the scroll list
 * currently holds.
 */
namespace MU.UI.Guild
{
    using Core.Panel;
    using MU;
    using MU.UI.Base;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class WinGuildDonateView : BaseWindow
    {
        [SerializeField]
        private MU.UI.Base.ScrollItemList m_ListView;
        /// <summary>
        /// Row count of m_ListView; it is set to m_ItemList.Count after each rebuild and drops by
        /// one for each donation that matches an item.
        /// </summary>
        private int m_iItemNum;
        private List<MU.Property.CEquipItem> m_ItemList = new List<MU.Property.CEquipItem>();
        private List<int> m_ScoreList = new List<int>();

        protected override void Awake()
        {
            base.Awake();
            this.Init(MU.Guild.GuildMgr.GetInstance().v_model);
            base.BindModel(MU.Define.EM_GuildModelMsg.DonateItemMessage, new Core.MVC.Notifier.StandardDelegate(this.DonateItem));
        }

        public override bool F_CheckCanOpen()
        {
            base.ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_Init()
        {
            this.m_ListView.F_Init();
            this.m_ListView.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitItem));
            this.F_InitEquipList();
        }

        public void F_InitEquipList()
        {
            List<object> list = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackItemAssginType();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] is MU.Property.CEquipItem)
                {
                    MU.Property.CEquipItem item = (MU.Property.CEquipItem) list[i];
                    // An item qualifies only if it is unwashed and unbound, has no strengthening
                    // level or proficiency, no effective time, no gems and no suit, and is either
                    // rare or of kind 5 or 9 with step level and quality both at least 4.
                    if (((((!item.V_IsWashed && (item.V_IsBind == 0)) && ((item.V_StrengLv <= 0) && (item.V_StrengthProficientVal <= 0))) && (item.V_Cfg.q_effective_time <= 0)) && ((item.V_GemInfo.Count == 0) && (item.V_CurMaxSuitId == 0))) && (item.V_IsRare || (((item.V_Cfg.q_kind == 5) || (item.V_Cfg.q_kind == 9)) && ((item.V_Cfg.q_equip_steplv >= 4) && (item.V_Quality >= 4)))))
                    {
                        this.m_ItemList.Add(item);
                        int stepLv = item.V_Cfg.q_equip_steplv;
                        int quality = item.V_Quality;
                        // The score key is stepLv_quality, so step 5 and quality 4 give "5_4". An
                        // item with no matching banner store entry scores 0, which keeps the score
                        // list aligned with the item list.
                        string name = string.Empty + stepLv + "_" + quality;
                        MU.Data.Config.CBannerStore store = MU.Manager.DBMgr.GetInstance().V_GuildConfigDB.F_GetCBannerStoreById(name);
                        if (store != null)
                        {
                            this.m_ScoreList.Add(store.q_value);
                        }
                        else
                        {
                            this.m_ScoreList.Add(0);
                        }
                    }
                }
            }
            for (int k = 0; k < this.m_ItemList.Count; k++)
            {
                this.m_ListView.F_ResetItem(k, true);
            }
            // Rows left over from an earlier, longer list are removed. The index stays fixed
            // because each deletion shifts the later rows down: going from 5 rows to 3 deletes at
            // index 3 twice.
            if (this.m_ItemList.Count < this.m_iItemNum)
            {
                int index = this.m_ItemList.Count;
                for (int m = this.m_ItemList.Count; m < this.m_iItemNum; m++)
                {
                    this.m_ListView.F_DelItem(index);
                }
            }
            this.m_iItemNum = this.m_ItemList.Count;
            this.m_ListView.F_UpdateItemList();
        }

        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
        }

        private void OnInitItem(GameObject Obj, int iIndex)
        {
            GuildDonateItem component = Obj.GetComponent<GuildDonateItem>();
            // Rows at or past the item count are left as they are.
            if (iIndex < this.m_ItemList.Count)
            {
                component.F_Init(this.m_ItemList[iIndex], this.m_ScoreList[iIndex]);
            }
        }

        private void DonateItem(params object[] obj)
        {
            // The donated item's id arrives as a long in the first argument. The matching scroll
            // row is removed first, then the matching entry is removed from both parallel lists,
            // and m_iItemNum drops only when a list entry matched.
            long donatedId = (long) obj[0];
            for (int i = 0; i < this.m_iItemNum; i++)
            {
                GameObject row = this.m_ListView.F_GetItem(i);
                if (row.GetComponent<GuildDonateItem>().V_Id == donatedId)
                {
                    this.m_ListView.F_DelItem(i);
                    break;
                }
            }
            for (int j = 0; j < this.m_iItemNum; j++)
            {
                if (this.m_ItemList[j].V_ID == donatedId)
                {
                    this.m_ItemList.RemoveAt(j);
                    this.m_ScoreList.RemoveAt(j);
                    this.m_iItemNum--;
                    break;
                }
            }
            this.m_ListView.F_UpdateItemList();
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinGuildDonate;
        }

        protected override void Start()
        {
            base.Start();
            this.F_Init();
        }
    }
}
