/*
 * Shows one equipment slot when viewing another player's gear. F_Refresh stores the item and the
 * viewed player, and turns on an expiry marker when the item's lost time is at or before
 * BattleMgr's server time. A later click opens an item tip built from the stored item and player.
 */
using System;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.Property;
using MU.UI.Base;

namespace MU.UI.Bag
{
    public class OtherBagEquipItem : ItemIconBase
    {
        [SerializeField]
        private UISprite m_sp_OverDue = null;
        private CEquipItem m_EquipItem = null;
        MU.Entity.Player m_player;

        public OtherBagEquipItem()
        {

        }

        /// <summary>
        /// The player is stored even when pItem is null; OnClick reads it only when an item is
        /// held.
        /// </summary>
        public void F_Refresh(CEquipItem pItem, MU.Entity.Player pPlayer)
        {
            base.F_Refresh(pItem);
            m_player = pPlayer;
           
            if (null != pItem)
            {
                m_EquipItem = pItem;
                if (m_sp_OverDue)
                {
                    // Negative or zero remaining time means the item has expired; a positive value
                    // turns the marker off.
                    int lostTime = pItem.V_LostTime - BattleMgr.V_ServerTime;
                    if (lostTime <= 0)
                    {
                        m_sp_OverDue.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_sp_OverDue.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Clearing the item also hides the marker and turns OnClick into a no-op.
                m_EquipItem = null;
                if (m_sp_OverDue)
                {
                    m_sp_OverDue.gameObject.SetActive(false);
                }
            }
        }

        protected override void OnClick()
        {
            if (null != m_EquipItem)
            {
                // Besides the tip source and two false flags, the tip gets the viewed player's
                // job, level and the player itself.
                UtilTip.F_ShowTip(m_EquipItem, new System.Object[] { EM_ItemTipType.FromBagEquip, false, false, m_player.V_Job, m_player.V_Level, m_player });
            }
        }
    }
}
