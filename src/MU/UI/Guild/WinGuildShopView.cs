/*
 * Lists the guild shop's goods and the player's contribution. Awake binds the guild model so that
 * shop changes rerun F_Refresh and contribution changes update the label. Start sends a shop list
 * request and then refreshes with the current model data. F_Refresh keeps a pool of item instances
 * that it reuses, grows by cloning a template, and hides when there are more items than goods, so
 * items are never destroyed while the window lives.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Guild;
using System.Collections.Generic;
using MU.Property;
using MU.Scence.Battle;
using MU.Base.Guild;
using static Core.MVC.Notifier;
using MU.Base;
using MU.Data.Config;

namespace MU.UI.Guild
{
    public class WinGuildShopView : BaseWindow
    {
        #region 控件

        [SerializeField]
        private UILabel m_ShopName;
        [SerializeField]
        private UILabel m_ContLabel;

        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private UIGrid m_grid;
        [SerializeField]
        private GameObject m_GuildShopItem;

        private List<GuildShopItem> m_itemList = new List<GuildShopItem>();

        #endregion
        #region 系统方法

        protected override void Awake()
        {
            base.Awake();

            Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.ResShopChangeMessage, ResShopChange);
            BindModel(EM_GuildModelMsg.ResGuildContributionChangeMessage, ResGuildContributionChange);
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
            return EM_WinType.WinGuildShop;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        #endregion
        #region 协议

        void ResShopChange(params object[] obj)
        {
            F_Refresh();
        }

        public void ResGuildContributionChange(params object[] obj)
        {
            // F_Refresh writes this same label from V_UserContribution, so the label shows
            // whichever of the two ran last.
            m_ContLabel.text = "" + GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.historyContributionPoint;
        }

        #endregion
        #region 函数

        public void F_Init()
        {
            BattleMgr.GetInstance().V_ShopNetLogic.F_ReqShopList(305, 0, 0);
        }

        public void F_Refresh()
        {
            // Taken before the loop because the loop adds clones to m_itemList; it marks which
            // pooled items existed and may need hiding. For example, with 5 pooled and 3 goods,
            // items 3 and 4 are hidden; with 2 pooled and 4 goods, two clones are added and none
            // are hidden.
            int pooledCount = m_itemList.Count;

            GuildShop guildShop = GuildMgr.GetInstance().v_model.V_GuildShop;
            CGuildbanner guildeBalker = GuildMgr.GetInstance().v_model.V_Guildbanner;

            // Goods show only when both shop data and banner config exist and the banner's
            // shop-open value is positive; otherwise every pooled item is hidden.
            if (guildShop != null && guildeBalker != null && guildeBalker.q_shop_open > 0)
            {

                for (int i = 0; i < guildShop.v_ShopList.Count; i++)
                {
                    if (i < m_itemList.Count)
                    {
                        m_itemList[i].V_bVisible = true;
                        m_itemList[i].F_Init(guildShop.v_ShopList[i]);
                    }
                    else
                    {
                        if (m_GuildShopItem != null)
                        {
                            GameObject itemObj = GameObject.Instantiate(m_GuildShopItem);
                            itemObj.name = "ShopItem" + i;
                            // After parenting under the grid, the local transform is reset so the
                            // clone starts at the grid origin with unit scale; the grid
                            // repositions it later.
                            itemObj.transform.parent = m_grid.transform;
                            itemObj.transform.localPosition = Vector3.zero;
                            itemObj.transform.localScale = Vector3.one;
                            itemObj.transform.localRotation = Quaternion.identity;

                            GuildShopItem item = itemObj.GetComponent<GuildShopItem>();
                            item.F_Init(guildShop.v_ShopList[i]);

                            m_itemList.Add(item);
                        }
                        else
                        {
                            // Without the template, goods at this index and beyond get no item,
                            // and only an error is logged.
                            Debuger.LogError("m_GuildShopItem 丢失引用");
                        }
                    }
                }

                m_ShopName.text = guildeBalker.q_shop_name;

                if (pooledCount > guildShop.v_ShopList.Count)
                {
                    //吧没用的隐藏
                    for (int j = guildShop.v_ShopList.Count; j < pooledCount; j++)
                    {
                        m_itemList[j].V_bVisible = false;
                    }
                }

                // The scroll view returns to its start and the grid lays out again on its next
                // update, so changed visibility and new clones are placed.
                m_ScrollView.ResetPosition();

                m_grid.repositionNow = true;


            }
            else
            {

                //把所有数据隐藏
                for (int i = 0; i < m_itemList.Count; i++)
                {
                    m_itemList[i].V_bVisible = false;
                }
                m_ScrollView.ResetPosition();

                m_grid.repositionNow = true;


            }

            m_ContLabel.text = "" + GuildMgr.GetInstance().v_model.V_UserContribution;


        }

        #endregion
    }
}
