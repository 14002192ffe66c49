/*
 * Runs one row for an item the player has on the small market, showing its coloured name, icon,
 * count, quality, rarity and total price. For equipment the player's job can use, it also shows an
 * up or down arrow by comparing the listing's score with the equipment worn in the slot given by
 * q_kind. Clicking the row, like SoldOut, requests the listing's detail with m_ItemId and a flag
 * of 1.
 */
using UnityEngine;
using MU.Base.DB;
using MU.Data.Config;
using MU.Manager;
using MU.Common;
using MU.Property;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.Auction
{
    public class AuctionMyBagPutaway : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_txt_Name;
        [SerializeField]
        UILabel m_txt_totalCost;
        [SerializeField]
        MU.UI.Base.ItemIconBase m_baseItem;

        private long m_ItemId;
        private CItem m_Cfg;
        private CItemBase m_ItemBase;
        /// <summary>
        /// m_ItemId is kept so the click and request handlers can name this listing to the server.
        /// </summary>
        public void F_Refresh(CSmallMarketInfo pInfo)
        {
            m_ItemId = pInfo.V_ItemId;
            m_Cfg = pInfo.V_Cfg;
            int quality = 0;
            // 特定类型直接使用物品品质
            if (m_Cfg.q_type == 1 || m_Cfg.q_type == 20)
            {
                quality = pInfo.V_Quality;
            }
            else
            {
                // 否则使用物品表的品质
                quality = m_Cfg.q_quality_lv;
            }
            string name = Util.GetColorStr(quality);
            m_txt_Name.text = string.Format(name, m_Cfg.q_name);
            m_baseItem.F_Refresh(m_Cfg);
            m_baseItem.F_SetNum(pInfo.V_Num);
            m_baseItem.F_RefreshQuality(pInfo.V_Quality);
            m_baseItem.F_RefreshRare(pInfo.V_IsRare);
            m_txt_totalCost.text = pInfo.V_TotalPrice.ToString();
            // Both arrows are cleared first, so non-equipment and equipment for another job end
            // with neither arrow shown.
            m_baseItem.F_RefreshDown(false);
            m_baseItem.F_RefreshUp(false);
            if (UtilItem.F_IsEquip(m_Cfg))
            {
                bool isUp = UtilJob.F_JudgeCurJobProfession(m_Cfg.q_job_limit, BattleMgr.GetInstance().V_UserModel.V_Job);
                if (isUp)
                {
                    var dic = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                    var key = (EM_EquWearType)m_Cfg.q_kind;
                    if (dic.ContainsKey(key))
                    {
                        var temp = 0;
                        // For rings, the threshold is the lower of the two ring slot scores, with
                        // an empty slot counting as 0. For example, main 500 and second 300 give a
                        // threshold of 300, so a listing scoring 400 shows the up arrow and one
                        // scoring 250 shows the down arrow.
                        if (key == EM_EquWearType.MainRing || key == EM_EquWearType.SecondRing)
                        {
                            var main = dic.ContainsKey(EM_EquWearType.MainRing) ? dic[EM_EquWearType.MainRing].V_BaseScore : 0;
                            var second = dic.ContainsKey(EM_EquWearType.SecondRing) ? dic[EM_EquWearType.SecondRing].V_BaseScore : 0;
                            temp = Mathf.Min(main, second);
                        }
                        else
                        {
                            temp = dic[key].V_BaseScore;
                        }

                        // Equal scores show no arrow.
                        if (pInfo.V_Score > temp)
                        {
                            m_baseItem.F_RefreshUp(true);
                            m_baseItem.F_RefreshDown(false);
                        }
                        else if (pInfo.V_Score < temp)
                        {
                            m_baseItem.F_RefreshUp(false);
                            m_baseItem.F_RefreshDown(true);
                        }
                        else
                        {
                            m_baseItem.F_RefreshUp(false);
                            m_baseItem.F_RefreshDown(false);
                        }
                    }
                    else
                    {
                        // When nothing is worn in that slot, any usable piece shows the up arrow.
                        m_baseItem.F_RefreshUp(true);
                        m_baseItem.F_RefreshDown(false);
                    }
                }
            }
        }

        void Start()
        {
        }

        /// <summary>
        /// Sends the show-item request for this listing, rather than the detail query used by
        /// SoldOut and OnClick.
        /// </summary>
        void CryOunt()
        {
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingShowItemMessage(m_ItemId);
        }

        void SoldOut()
        {
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQueryDetailMessage(m_ItemId, 1);
        }

        void OnClick()
        {
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQueryDetailMessage(m_ItemId, 1);
        }
    }
}
