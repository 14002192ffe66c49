/*
 * One slot in the worn star-soul panel, showing either an equipped item's stage and total star or
 * an empty slot with an add button. The slot index comes from parsing the GameObject name into
 * m_kind. The add/change and remove buttons pass that index to callbacks supplied through
 * F_AddAction. For empty slots only, F_CheckSuitEquip asks the bag model for wearable candidates
 * and shows the "can replace" label when a list comes back.
 */
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Soul
{
    /// <summary>
    /// 星魂穿戴条目
    /// </summary>
    public class SoulEquipItem : ItemIconBase
    {
        #region 控件
        [SerializeField]
        private UILabel m_txt_stageAndStar = null; //阶级,星级
        [SerializeField]
        private UIButton m_btn_Remove = null; //脱下
        [SerializeField]
        private UIButton m_btn_Add = null; //添加,添加替换用一个按钮,
        [SerializeField]
        private UIButton m_btn_Change = null; //可替换提示
        [SerializeField]
        private UILabel m_txt_no = null; //不可替换
        [SerializeField]
        private UILabel m_txt_can = null; //可替换
        #endregion
        /// <summary>
        /// 装备数据
        /// </summary>
        private CEquipItem m_EquipItem;
        /// <summary>
        /// 添加动作
        /// </summary>
        Action<int> AddItemAction;
        /// <summary>
        /// 移除动作
        /// </summary>
        Action<int> RemoveItemAction;
        /// <summary>
        /// 当前穿戴的类型，索引
        /// </summary>
        private int m_kind;

        /// <summary>
        /// V_StepLv and V_TotalStar are only written when F_Refresh gets a non-null item, so after
        /// F_Clear they still hold the last shown item's values.
        /// </summary>
        [HideInInspector]
        public int V_StepLv; //选择突破等级(用于检查其他武魂的是否可以穿戴,因为可以看的是有突破等级的，可以用来计算列表中物品详情)
        [HideInInspector]
        public int V_TotalStar; //总星级(用于检查其他武魂的是否可以穿戴)
        
        #region event
        protected override void Start()
        {
            // A non-numeric name leaves m_kind at 0, so a slot named "2" reports index 2 to the
            // callbacks and a slot named "a" reports 0.
            int.TryParse(this.name, out m_kind);
            EventDelegate.Add(m_btn_Remove.onClick, OnRemove);
            // Add and Change share one handler, so both report m_kind through AddItemAction.
            EventDelegate.Add(m_btn_Add.onClick, OnAddOrChange);
            EventDelegate.Add(m_btn_Change.onClick, OnAddOrChange);
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="pItem"></param>
        public void F_Refresh(CEquipItem pItem)
        {
            // With a null item, the stored item, the label and the button states are left
            // untouched, which lets F_Clear set up the empty look first and then reuse this
            // method.
            if (pItem != null)
            {
                m_EquipItem = pItem;

                V_StepLv = m_EquipItem.V_Cfg.q_equip_steplv; //用于检查其他武魂是否可以穿戴时传入作为筛选条件
                V_TotalStar = m_EquipItem.V_TotalStar; //总星级(用于检查其他武魂的是否可以穿戴)
                
                // The stage text and star text come from two separate localization templates and
                // are joined into one label.
                m_txt_stageAndStar.text = string.Format(Localization.Get("SoulEquip_Stage"), m_EquipItem.V_Cfg.q_equip_steplv) + //阶
                          string.Format(Localization.Get("SoulEquip_Star"), m_EquipItem.V_TotalStar); //星

                m_txt_stageAndStar.gameObject.SetActive(true);
                m_btn_Add.gameObject.SetActive(false);
                m_btn_Remove.gameObject.SetActive(true);
            }
            // The base icon is refreshed with the stored m_EquipItem, not pItem, so a null pItem
            // redraws the previously stored item unless F_Clear has nulled it first.
            base.F_Refresh(m_EquipItem);
            // Both replace hints are hidden on every refresh; only F_CheckSuitEquip turns
            // m_txt_can back on.
            m_txt_can.gameObject.SetActive(false);
            m_txt_no.gameObject.SetActive(false);
        }

        /// <summary>
        /// 清空成没内容状态
        /// </summary>
        public void F_Clear()
        {
            // The item is nulled before F_Refresh, so the base icon refreshes with null and later
            // F_CheckSuitEquip calls run their check for this slot.
            m_EquipItem = null;
            m_txt_stageAndStar.gameObject.SetActive(false);
            m_btn_Add.gameObject.SetActive(true);
            m_btn_Remove.gameObject.SetActive(false);
            F_Refresh(m_EquipItem);
        }

        /// <summary>
        /// 移除
        /// </summary>
        private void OnRemove()
        {
            // The callbacks are optional; until F_AddAction is called, both buttons do nothing.
            if (RemoveItemAction != null)
            {
                RemoveItemAction(m_kind);
            }
        }

        /// <summary>
        /// 添加--替换
        /// </summary>
        private void OnAddOrChange()
        {
            if (AddItemAction != null)
            {
                AddItemAction(m_kind);
            }
        }

        /// <summary>
        /// 传入 添加，修改 移除事件
        /// </summary>
        /// <param name="addAction"></param>
        /// <param name="removeAction"></param>
        public void F_AddAction(Action<int> addAction, Action<int> removeAction)
        {
            this.AddItemAction = addAction;
            this.RemoveItemAction = removeAction;
        }

        /// <summary>
        /// 检查是否有替换的星魂
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="pStepLv"></param>
        public void F_CheckSuitEquip(EM_JobSystemType pType, int pStepLv)
        {
            // Only empty slots look for candidates; filled slots keep the hints that F_Refresh
            // hid.
            if (m_EquipItem != null)
            {
                return;
            }
            // m_kind is parsed again here, so it is set even when this runs before Start.
            int.TryParse(this.name, out m_kind);
            object suitEquipList;
            // EM_JobSystemType.None uses the slot-only overload; any other type also filters by
            // job system type and step level.
            if (pType == EM_JobSystemType.None)
            {
                suitEquipList = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(m_kind);
            }
            else
            {
                suitEquipList = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(m_kind, pType, pStepLv);
            }
            // The result is typed as object, and only an actual List<CEquipItem> counts as a
            // match; null or any other type hides both labels, and m_txt_no stays hidden in both
            // branches.
            if (suitEquipList is List<CEquipItem>)
            {
                m_txt_can.gameObject.SetActive(true);
                m_txt_no.gameObject.SetActive(false);
            }
            else
            {
                m_txt_can.gameObject.SetActive(false);
                m_txt_no.gameObject.SetActive(false);
            }
        }

        #endregion

    }
}
