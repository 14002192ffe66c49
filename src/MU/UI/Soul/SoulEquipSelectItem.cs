/*
 * One candidate row in the star-soul selection list, showing the item's stage and total star. On
 * click it marks itself selected and sends a wear request with the stored slot index and item ID.
 * It then closes the selection window if that window is open.
 */
using MU.Define;
using MU.UI.Base;
using UnityEngine;
using MU.Bag;
using MU.Property;
using MU.Scence.Battle;
using Core.Panel;

namespace MU.UI.Soul
{
    /// <summary>
    /// 星魂可选择穿戴的条目
    /// </summary>
    public class SoulEquipSelectItem : ItemIconBase
    {
        [SerializeField]
        private UISprite m_IconSelect = null; //已选择
        [SerializeField]
        private UILabel m_txt_stageAndStar = null; //阶级,星级

        /// <summary>
        /// 装备数据
        /// </summary>
        private CEquipItem m_EquipItem;
        /// <summary>
        /// 位置
        /// </summary>
        private int soulEquipIndex;

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="pItem"></param>
        public void F_Refresh(int pIndex, CEquipItem pItem)
        {
            // A null item is ignored entirely, so the index, label and icon keep their previous
            // content.
            if (pItem != null)
            {
                soulEquipIndex = pIndex;
                m_EquipItem = pItem;

                m_txt_stageAndStar.text = string.Format(Localization.Get("SoulEquip_Stage"), m_EquipItem.V_Cfg.q_equip_steplv) + //阶
                      string.Format(Localization.Get("SoulEquip_Star"), m_EquipItem.V_TotalStar); //星
                base.F_Refresh(m_EquipItem);
            }
        }

        protected override void OnClick()
        {
            // Rows never filled by F_Refresh ignore clicks.
            if (m_EquipItem != null)
            {
                m_IconSelect.gameObject.SetActive(true);
                SoulEquipMgr.GetInstance().V_NetLogic.F_ReqWearSoulEquip(soulEquipIndex, m_EquipItem.V_ID);

                // The window is only closed when the UI manager returns it, so nothing is closed
                // that is not open.
                if (UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSoulEquipSelect) != null)
                {
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinSoulEquipSelect);
                }
            }
        }
    }
}
