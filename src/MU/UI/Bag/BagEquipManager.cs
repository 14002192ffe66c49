using System.Collections.Generic;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.UI.Bag
{
    /// <summary>
    /// The worn-equipment side of the bag page: one BagEquipItem a slot (named by its
    /// EM_EquWearType value), filled from the player's worn equipment. V_UserView is the role
    /// preview shown there while the page is open (GemStoneNetLogic updates its gem effects).
    /// </summary>
    public class BagEquipManager : MonoBehaviour
    {
        public static PlayerView V_UserView;

        [SerializeField]
        private List<BagEquipItem> m_EquipItems = new List<BagEquipItem>();

        /// <summary>
        /// Shows the worn equipment in every slot.
        /// </summary>
        public void F_ShowRole()
        {
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            for (int i = 0; i < m_EquipItems.Count; i++)
            {
                BagEquipItem slot = m_EquipItems[i];
                if (slot == null)
                {
                    continue;
                }
                CEquipItem equip = null;
                EM_EquWearType kind;
                if (System.Enum.TryParse(slot.name, out kind) && equips != null)
                {
                    equips.TryGetValue(kind, out equip);
                }
                slot.F_Refresh(equip);
            }
        }

        /// <summary>
        /// Refreshes the slot of the item's part (q_kind) with what is worn there now.
        /// </summary>
        public void F_RreshEquipView(CItemBase item)
        {
            if (item == null)
            {
                F_ShowRole();
                return;
            }
            EM_EquWearType kind = (EM_EquWearType)item.V_Cfg.q_kind;
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            CEquipItem equip = null;
            if (equips != null)
            {
                equips.TryGetValue(kind, out equip);
            }
            for (int i = 0; i < m_EquipItems.Count; i++)
            {
                if (m_EquipItems[i] != null && m_EquipItems[i].name == kind.ToString())
                {
                    m_EquipItems[i].F_Refresh(equip);
                }
            }
        }

        /// <summary>
        /// Shows the worn equipment now and again whenever the player's equipment changes.
        /// </summary>
        void Start()
        {
            F_ShowRole();
            BattleMgr.GetInstance().V_UserModel.AddEventHandlerEx(EM_PlayerEvent.EquInfoChange, OnEquipChange);
        }

        void OnEquipChange(params object[] pArgs)
        {
            F_ShowRole();
        }

        void OnDestroy()
        {
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandleEx(EM_PlayerEvent.EquInfoChange, OnEquipChange);
            V_UserView = null;
        }
    }
}
