/*
 * Fills the lower part of an item tooltip and then stacks whichever of its blocks are visible.
 * F_Refresh is the entry point. It switches on or off the description, the purchase-limit label,
 * the donate section, the job and slot rows, the bag and gather limit text and the artifact
 * labels, using the item's config, the tip type and any shop data passed in. After that,
 * reposition reads each block's activeSelf and shifts it down by a running offset kept in
 * m_deltaY, and F_GetOffY reports that offset to callers. For a DiamondConsumeGift item, a timer
 * callback keeps rewriting the description with the remaining time until that time runs out or the
 * component is destroyed.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Common;
using MU.Manager;
using MU.Data.Net;
using MU.Define;
using MU.Property;
using Core.Panel;

namespace MU.UI.Tip
{
    public class TipTail : BaseMonoBehaviour
    {
        // 垂直间距
        private const int VERTICAL_GAP = 15;

        [SerializeField]
        private GameObject m_cashBase;      // 点卷星钻父节点
        [SerializeField]
        private GameObject m_buyParent;     // 点卷星钻传奇父节点

        [SerializeField] 
		private UIButton m_wayBtn;

        [SerializeField]
        private GameObject m_jobParent;
        [SerializeField]
        private UILabel m_jobLabel;

        [SerializeField]
        private GameObject m_partParent;
        [SerializeField]
        private UILabel m_partLabel;

        [SerializeField]
        private UILabel m_equipDesc;     // 装备描述


        [SerializeField]
        private GameObject m_donateParent;       // 酒馆必须字段
        [SerializeField]
        private UILabel m_requiredLabel;       // 需要多少金币才能赠送

        [SerializeField]
        private UILabel m_peiyangStateL;
        [SerializeField]
        private UILabel m_artifactPosNameL;

        [SerializeField]
        private UILabel m_txtLimit;
        
        /// <summary>
        /// Set on every successful F_Refresh and read by all the refresh helpers and by the
        /// countdown callback.
        /// </summary>
        private CItemBase m_itemBase;
        /// <summary>
        /// Assigned only when the refreshed item is a CEquipItem; the artifact, job and step logic
        /// checks it for null.
        /// </summary>
        private CEquipItem m_equipItem;

        /// <summary>
        /// Running vertical offset, zero or negative, that reposition lowers by each visible
        /// block's height; F_Refresh does not reset it.
        /// </summary>
        private float m_deltaY;
        /// <summary>
        /// Id of the countdown timer; 0 means no timer is registered, which is what stops F_Refresh
        /// from adding a second one.
        /// </summary>
        private uint m_ConsumptionTimer = 0;
        /// <summary>
        /// Returns how far the stacked content reaches past the first 45 units, never less than
        /// zero: m_deltaY of -120 gives 75, and -30 gives 0.
        /// </summary>
        public float F_GetOffY()
        {
            return Mathf.Max(0, -m_deltaY - 45);
        }

        /// <param name="pItem">Item.</param>
        /// <param name="pRedJob">是否show职业红色.</param>
        public void F_Refresh(CItemBase pItem, bool pRedJob = true, EM_ItemTipType pTipType = EM_ItemTipType.None, ShopItemInfo pShopInfo = null, GoodsItemInfo goodsItem = null, UI.activity.NationalShopItemConfig haiShopInfo = null)
        {
            // A null item leaves every label, the stored item and the layout exactly as they were.
            if (pItem == null)
            {
                return;
            }
            m_itemBase = pItem;

            if (pItem is CEquipItem)
            {
                m_equipItem = pItem as CEquipItem;
                // Config text holds literal backslash-n pairs, and Replace turns them into real
                // line breaks for the label.
                if (string.IsNullOrEmpty(m_equipItem.V_Cfg.q_describe))
                {
                    m_equipDesc.gameObject.SetActive(false);
                }
                else
                {
                    m_equipDesc.gameObject.SetActive(true);
                    m_equipDesc.text =  m_equipItem.V_Cfg.q_describe.Replace("\\n", "\n");
                }
            }
            else {
                m_equipDesc.gameObject.SetActive(false);
            }

            // The fashion tip types force the description on, even for items that are not
            // equipment, overriding the choice made just above.
            switch (pTipType)
            {
                case EM_ItemTipType.Donate:
                case EM_ItemTipType.Exchange:
                    m_donateParent.SetActive(true);
                    break;
                case EM_ItemTipType.BagFashion:
                case EM_ItemTipType.NotButtonFashion:
                case EM_ItemTipType.FlashSaleFashion:
                    m_equipDesc.gameObject.SetActive(true);
                    m_equipDesc.text = pItem.V_Cfg.q_describe.Replace("\\n", "\n");
                    m_donateParent.SetActive(false);
                    break;
                default:
                    m_donateParent.SetActive(false);
                    break;
            }

            // Priority for the limit label: shop info first, then the goods item, and otherwise it
            // is hidden.
            if(pShopInfo != null)
            {
                var cfg = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(pShopInfo.sellId);
                int requried = 0; int vipCnt = 0; int cnt = 0;
                // The helper fills cnt, vipCnt and requried through ref; the VIP text shows cnt,
                // vipCnt and the difference requried - cnt.
                UtilItem.F_GetLimitPrice(cfg, ref cnt, ref vipCnt, ref requried);
                if (vipCnt > 0)
                {
                    m_requiredLabel.gameObject.SetActive(true);
                    m_requiredLabel.text = string.Format(Localization.Get("design_vip_desc49"), cnt, vipCnt, requried - cnt);
                }
                else if (!string.IsNullOrEmpty(cfg.q_vip_num))
                {
                    m_requiredLabel.text = string.Format(Localization.Get("design_vip_desc50"), cnt);
                    m_requiredLabel.gameObject.SetActive(true);
                }
                else
                {
                    m_requiredLabel.gameObject.SetActive(false);
                }
            }
            else if(goodsItem != null)
            {
                // Remaining purchases; for type 1 this is capped by worldLimit, so buyLimit 5,
                // buyCount 2 and worldLimit 1 give 3, capped to 1.
                int count = goodsItem.buyLimit - goodsItem.buyCount;
                if(goodsItem.type == 1)
                {
                    count = count > goodsItem.worldLimit ? goodsItem.worldLimit : count;
                }
                m_requiredLabel.text = string.Format(Localization.Get("design_vip_desc50"), count);
                m_requiredLabel.gameObject.SetActive(true);
            }
            else if(haiShopInfo != null){
                m_requiredLabel.gameObject.SetActive(false);
            }
            else
            {
                m_requiredLabel.gameObject.SetActive(false);
            }
            

            // Order matters here. These helpers switch the job and part rows on, and the fashion
            // and artifact checks below then switch them off again. refreshGatherLimit runs after
            // refreshLimit, so for its item type its text replaces the bag-limit text.
            refreshJob(pRedJob);
            refreshPart();
            refreshLimit();
            refreshGatherLimit();

            if (pTipType == EM_ItemTipType.Fashion || pTipType == EM_ItemTipType.BagFashion 
                || pTipType == EM_ItemTipType.NotButtonFashion || pTipType == EM_ItemTipType.FlashSaleFashion)
            {
                m_jobParent.SetActive(false);
                m_partParent.SetActive(false);
            }


            // Artifacts swap the job, part and description rows for the two artifact labels; if
            // the fetish lookup returns null, those labels are shown with whatever text they held
            // before.
            if (m_equipItem != null && m_equipItem.V_ItemType == EM_ItemType.Artifact)
            {
                m_jobParent.SetActive(false);
                m_partParent.SetActive(false);

                
                m_artifactPosNameL.gameObject.SetActive(true);
                m_peiyangStateL.gameObject.SetActive(true);

                m_jobParent.SetActive(false);

                m_equipDesc.gameObject.SetActive(false);
                


                var fetish = DBMgr.GetInstance().V_NewArtifactDB.GetFetishById(m_equipItem.V_Cfg.q_id);
                if (fetish != null)
                {
                    //培养状态
                    if (fetish.q_culture == 1)
                    {
                        m_peiyangStateL.text = Localization.Get("Artifact_Peiyang_State3");
                    }
                    else
                    {
                        m_peiyangStateL.text = Localization.Get("Artifact_Peiyang_State4");
                    }

                    //几阶几部位
                    if (VersionManager.V_CurVersion == VersionType.english)
                    {
                        m_artifactPosNameL.text = Localization.Get("Artifact_Peiyang_JieShu" + m_equipItem.V_Cfg.q_equip_steplv) +
                        " " +
                        Localization.Get("Artifact_Peiyang_BuWei" + fetish.q_kind);
                    }
                    else
                    {
                        m_artifactPosNameL.text = Localization.Get("Artifact_Peiyang_BuWei" + fetish.q_kind) +
                        Localization.Get("Artifact_Peiyang_JieShu" + m_equipItem.V_Cfg.q_equip_steplv);
                    }


                }

	
            }
            else
            {
                m_artifactPosNameL.gameObject.SetActive(false);
                m_peiyangStateL.gameObject.SetActive(false);
            }

            // The timer is added only when none is running, so refreshing the same tip again does
            // not stack callbacks.
            if (pItem.V_ItemType == EM_ItemType.DiamondConsumeGift)
            {
                CPackItem cPackItem = pItem as CPackItem;
                if (cPackItem != null)
                {
                    m_equipDesc.gameObject.SetActive(true);
                    if (m_ConsumptionTimer == 0)
                        m_ConsumptionTimer = Core.Timer.TimerHeap.AddTimer(0, 1000, updateLeftTime);
                }
            }


            // Must run last, because it lays out by the active flags that every step above has
            // set.
            reposition();
        }

        /// <summary>
        /// Removes the countdown so updateLeftTime is not called after the labels are gone.
        /// </summary>
        private void OnDestroy()
        {
            Core.Timer.TimerHeap.DelTimer(m_ConsumptionTimer);
            m_ConsumptionTimer = 0;
        }
        /// <summary>
        /// Builds the countdown text from V_ConsumptionEndTime minus the server time. If the end is
        /// 1000 and the server time is 940, the 60 left is formatted into the desc1 text. Once
        /// consumption reaches the requirement, the desc3 text replaces both the countdown and the
        /// expired text. The timer is removed only when the time left reaches zero or below, so it
        /// keeps ticking while the completed text shows.
        /// </summary>
        private void updateLeftTime()
        {
            var item = m_itemBase as CPackItem;
            if (item == null)
                return;
            int leftTime = item.V_ConsumptionEndTime - MU.Scence.Battle.BattleMgr.V_ServerTime;
            string msg = string.Empty;
            if (leftTime <= 0)
            {
                msg = Localization.Get("design_costbox_time_desc2");
            }
            else
            {
                msg = MU.Common.Util.F_Time2TimeString2(leftTime);
                msg = string.Format(Localization.Get("design_costbox_time_desc1"), msg);
            }
            if (item.V_Consumption >= item.V_ConsumptionRequired)
            {
                msg = Localization.Get("design_costbox_time_desc3");
            }
            m_equipDesc.text = msg;
            if (leftTime <= 0)
            {
                Core.Timer.TimerHeap.DelTimer(m_ConsumptionTimer);
                m_ConsumptionTimer = 0;
            }

        }

        /// <summary>
        /// Walks the blocks in a fixed top-to-bottom order. Each visible block is moved by the
        /// current offset, and then the offset grows by that block's label height plus the gap, or
        /// by a fixed amount. The limit label and the donate section only take up space: with a
        /// 20-high limit label and the donate section shown, the offset goes 0, -30, -70, and the
        /// buy block is then moved down by 70.
        /// </summary>
        private void reposition()
        {
            if (m_requiredLabel.gameObject.activeSelf)
            {
                m_deltaY -= m_requiredLabel.height + 10;
            }

            if (m_donateParent.activeSelf)
            {
                m_deltaY -= 40;
            }

            if (m_buyParent.activeSelf)
            {
                m_buyParent.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= 50;
            }

            if (m_cashBase.activeSelf)
            {
                m_cashBase.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= 54;
            }

            // Job and part share one row, so both move together and the row height is taken from
            // the job label alone.
            if (m_jobParent.activeSelf || m_partParent.activeSelf)
            {
                m_jobParent.transform.localPosition += new Vector3(0, m_deltaY);
                m_partParent.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= m_jobLabel.height + VERTICAL_GAP;
            }

            if (m_equipDesc.gameObject.activeSelf)
            {
                m_equipDesc.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= m_equipDesc.height + VERTICAL_GAP;
            }

            if (m_artifactPosNameL.gameObject.activeSelf)
            {
                m_artifactPosNameL.transform.localPosition += new Vector3(0, m_deltaY);
                // The culture-state label keeps its own x but takes the artifact label's new y, so
                // the two sit on one line.
                m_peiyangStateL.transform.localPosition = new Vector3(m_peiyangStateL.transform.localPosition.x, m_artifactPosNameL.transform.localPosition.y);
                m_deltaY -= m_artifactPosNameL.height + VERTICAL_GAP;
            }

            if (m_wayBtn.gameObject.activeSelf)
            {
                m_wayBtn.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= 90;
            }

            if (m_txtLimit.gameObject.activeSelf)
            {
                m_txtLimit.transform.localPosition += new Vector3(0, m_deltaY);
                m_deltaY -= m_txtLimit.height + VERTICAL_GAP;
            }
        }

        /// <summary>
        /// An empty q_job_limit leaves the job row's active state untouched. A job of "0", or one
        /// with no name, shows the generic text for equipment and hides the row for other items. A
        /// job the player cannot use is wrapped in the red format only when pShowRed is set. Totem
        /// and TotemProps items always hide the row.
        /// </summary>
        private void refreshJob(bool pShowRed)
        {
            string job = m_itemBase.V_Cfg.q_job_limit;
            if (!string.IsNullOrEmpty(job))
            {
                string jobName = UtilJob.GetJobName(job);
                if (string.IsNullOrEmpty(jobName) || job == "0")
                {
                    if (m_equipItem != null)
                    {
                        m_jobParent.gameObject.SetActive(true);
                        m_jobLabel.text = Localization.Get("design_tips_desc2");
                    }
                    else
                    {
                        m_jobParent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_jobParent.gameObject.SetActive(true);
                    Entity.User pModel = Scence.Battle.BattleMgr.GetInstance().V_UserModel;
                    int userJob = (int)pModel.F_GetProperty(EM_Property.JOB);
                    // 职业判断
                    if (!UtilJob.IsFitJob(job, userJob) && pShowRed)
                    {
                        m_jobLabel.text = string.Format(Localization.Get("design_tips_color_red"), jobName);
                    }
                    else
                    {
                        m_jobLabel.text = jobName;
                    }
                }
            }

            if (m_itemBase != null)
            {
                if (m_itemBase.V_ItemType == EM_ItemType.Totem ||
                    m_itemBase.V_ItemType == EM_ItemType.TotemProps)
                {
                    m_jobParent.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// q_item_limit has the form limit_suffix. For "10_1" the text uses key design_item_limit_1
        /// with the bag count and 10. "0" hides the label, and a value with no underscore leaves
        /// the label as it was.
        /// </summary>
        private void refreshLimit()
        {
            if (m_txtLimit != null)
            {
                if (m_itemBase.V_Cfg != null)
                {
                    if (!string.IsNullOrEmpty(m_itemBase.V_Cfg.q_item_limit))
                    {
                        if (m_itemBase.V_Cfg.q_item_limit == "0")
                        {
                            m_txtLimit.gameObject.SetActive(false);
                            return;
                        }
                        string[] arr = m_itemBase.V_Cfg.q_item_limit.Split('_');
                        if (arr.Length > 1)
                        {
                            int limit = int.Parse(arr[0]);
                            int cnt = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetBagLimitById(m_itemBase.V_Cfg.q_id);
                            m_txtLimit.text = string.Format(Localization.Get("design_item_limit_" + arr[1]), cnt, limit);
                            m_txtLimit.gameObject.SetActive(true);
                        }

                    }
                    else
                    {
                        m_txtLimit.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_txtLimit.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only for q_type 83: shows the gathers left and the limit read from global config 828,
        /// and a count of zero or less is written as a red "0" using the label's colour tags.
        /// </summary>
        private void refreshGatherLimit()
        {
            if (m_txtLimit != null && m_itemBase.V_Cfg!= null && m_itemBase.V_Cfg.q_type == 83)
            {
                int limit = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(828).q_int_value;
                var leftGatherCnt = Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_LeftGatherCnt;
                string s = leftGatherCnt <= 0 ? "[ff0000]" + "0" + "[-]" : leftGatherCnt.ToString();
                m_txtLimit.gameObject.SetActive(true);
                m_txtLimit.text = string.Format(Localization.Get("ItemTip_Desc_GatherLimitInfo"), s, limit);
            }
        }

        /// <summary>
        /// For non-equipment of types 71, 74 or 76 the row is hidden before any lookup. The step
        /// suffix is added only for equipment with steplv above 0. An empty slot name hides the
        /// row.
        /// </summary>
        private void refreshPart()
        {
            if (!UtilItem.F_IsEquip(m_itemBase.V_Cfg))
            {
                if (m_itemBase.V_Cfg.q_type == 71 || m_itemBase.V_Cfg.q_type == 74 || m_itemBase.V_Cfg.q_type == 76)
                {
                    m_partParent.SetActive(false);
                    return;
                }
            }
            int kind = m_itemBase.V_Cfg.q_kind;
            string part = UtilItem.F_GetPart(kind);
            string level = string.Empty;
            if (m_equipItem != null)
            {
                int steplv = m_equipItem.V_Cfg.q_equip_steplv;
                level = MU.Common.Util.F_Num2CNString(steplv);
                if (steplv > 0)
                {
                    level = string.Format(Localization.Get("ItemTip_Step_Desc"), level);
                }
                else
                {
                    level = string.Empty;
                }
            }
            if (string.IsNullOrEmpty(part))
            {
                m_partParent.SetActive(false);
            }
            else
            {
                m_partParent.SetActive(true);
                m_partLabel.text = part + level;

                if (VersionManager.V_CurVersion == VersionType.english)
                {
                    m_partLabel.text = level + " " + part;
                }
            }
        }
    }
}
