using System.Collections.Generic;
using MU.Common;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Bag
{
    /// <summary>
    /// The item shown in one bag cell (PageListObj): the item's icon, name and count, and for equipment the
    /// player's job can wear an up or down arrow comparing its score with what is worn in that
    /// slot (for rings, the weaker of the two; an empty slot counts as an upgrade).
    /// </summary>
    public class BagItemView : ItemIconBase
    {
        private int m_GridPos;
        private CItemBase m_Item;

        public int V_GridPos
        {
            get { return m_GridPos; }
        }

        public CItemBase V_Item
        {
            get { return m_Item; }
        }

        public void F_Refresh(int pGridPos, CItemBase pItem)
        {
            m_GridPos = pGridPos;
            m_Item = pItem;
            base.F_Refresh(pItem);
            F_SetNum(pItem == null ? 0 : pItem.V_Num);
            F_FreshFightScore();
        }

        public void F_FreshFightScore()
        {
            F_RefreshUp(false);
            F_RefreshDown(false);
            CEquipItem equip = m_Item as CEquipItem;
            if (equip == null || !UtilItem.F_IsEquip(equip.V_Cfg))
            {
                return;
            }
            if (!UtilJob.F_JudgeCurJobProfession(equip.V_Cfg.q_job_limit, BattleMgr.GetInstance().V_UserModel.V_Job))
            {
                return;
            }
            Dictionary<EM_EquWearType, CEquipItem> worn = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            EM_EquWearType key = (EM_EquWearType)equip.V_Cfg.q_kind;
            if (!worn.ContainsKey(key))
            {
                F_RefreshUp(true);
                return;
            }
            int current;
            if (key == EM_EquWearType.MainRing || key == EM_EquWearType.SecondRing)
            {
                int main = worn.ContainsKey(EM_EquWearType.MainRing) ? worn[EM_EquWearType.MainRing].V_BaseScore : 0;
                int second = worn.ContainsKey(EM_EquWearType.SecondRing) ? worn[EM_EquWearType.SecondRing].V_BaseScore : 0;
                current = Mathf.Min(main, second);
            }
            else
            {
                current = worn[key].V_BaseScore;
            }
            F_RefreshUp(equip.V_Score > current);
            F_RefreshDown(equip.V_Score < current);
        }
    }
}
