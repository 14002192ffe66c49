// 法印背包item
using System;
using System.Collections.Generic;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TalismanUI
{
    /// <summary>
    /// One pack cell. F_Init fills the icon, level text, strengthen effect and new mark from the
    /// talisman and the model, or blanks the cell for null. A click forwards the talisman and its
    /// shown level to SelectCallBack.
    /// </summary>
    public class TalismanBagItem : ItemIconBase
    {
        #region FIELD
        // 强化等级
        [SerializeField]
        private UILabel m_LvL;
        // 可强化特效
        [SerializeField]
        private GameObject m_EffectGo;
        // 新法印标识
        [SerializeField]
        private GameObject m_newMaskGo;

        // 当前显示的法印
        private MU.Data.Net.Talisman itemInfo;
        // 点击回调(法印, 强化等级)
        public Action<MU.Data.Net.Talisman, int> SelectCallBack;
        // 是否为空格子
        private bool isEmpty = true;
        // 显示的强化等级，-1表示取插槽等级
        private int customStrengthLv = -1;
        #endregion

        #region METHOD
        /// <summary>
        /// 设置显示的法印，info为空时显示空格子
        /// </summary>
        public void F_Init(MU.Data.Net.Talisman info, int iCustomStrengthLv = -1)
        {
            // isEmpty is reset first and cleared only for a non-null talisman, even when its
            // config is missing.
            isEmpty = true;
            itemInfo = info;
            customStrengthLv = iCustomStrengthLv;

            // A null talisman hides every part of the cell and returns early, so OnClick then
            // ignores clicks.
            if (itemInfo == null)
            {
                if (m_EffectGo != null)
                    m_EffectGo.SetActive(false);
                if (m_lock != null)
                    m_lock.gameObject.SetActive(false);
                if (m_LvL != null)
                    m_LvL.gameObject.SetActive(false);
                NGUITools.SetActive(m_Icon.gameObject, false, false);
                if (m_newMaskGo != null)
                    m_newMaskGo.SetActive(false);
                return;
            }

            NGUITools.SetActive(m_Icon.gameObject, true, false);
            var cTalisman = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemInfo.itemId);
            isEmpty = false;

            if (cTalisman != null)
            {
                var itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(cTalisman.q_id, 0);
                F_Refresh(itemConfig);

                // 未指定等级时取对应插槽的强化等级
                if (customStrengthLv == -1 && cTalisman.q_type == 1)
                {
                    // The slot is found from q_attribute_type minus one. For example, type 3 reads
                    // slot 2. The level falls back to 0 when the hole is missing, locked or
                    // negative.
                    var hole = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(cTalisman.q_attribute_type - 1);
                    customStrengthLv = (hole != null && hole.available && hole.level >= 0) ? hole.level : 0;
                }

                if (m_LvL != null)
                {
                    NGUITools.SetActive(m_LvL.gameObject, true, false);
                    // q_type 2 shows blank level text. Other types show "Lv." with the level.
                    m_LvL.text = cTalisman.q_type == 2 ? string.Empty : "Lv." + customStrengthLv;
                }
            }

            if (m_EffectGo != null)
            {
                List<long> effEquips = TalismanMgr.GetInstance().V_Model.F_ShowEffEquips();
                // The strengthen effect shows only when the model lists this talisman's id.
                m_EffectGo.SetActive(effEquips.Contains(itemInfo.id));
            }

            if (m_newMaskGo != null)
            {
                // The new mark follows the model's V_NewTalisman ids, which PanelTalisman clears
                // when it is destroyed.
                m_newMaskGo.SetActive(TalismanMgr.GetInstance().V_Model.V_NewTalisman.Contains(itemInfo.id));
            }
        }

        protected override void OnClick()
        {
            // Clicks on blank cells, or with no callback assigned, are ignored.
            if (!isEmpty && SelectCallBack != null)
            {
                SelectCallBack(itemInfo, customStrengthLv);
            }
        }
        #endregion
    }
}
