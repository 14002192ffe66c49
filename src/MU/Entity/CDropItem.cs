/*
 * Turns a network drop record into a client-side dropped item and decides whether the local player
 * may pick it up. The decision uses the owner list, a pickup timeout and, for boss drops, a
 * throttled proximity tip. It also derives an equipment quality level that takes the critical-hit
 * flag into account.
 */
using System.Collections.Generic;
using MU.Scence.Battle;
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Property;

namespace MU.Entity
{
    //掉落物信息
    public class CDropItem:CItemBase
    {
        public enum DropType
        {
            Nono,
            Boss
        }

        //掉落物最长拾取时间
        public static readonly int V_PickUpTimeOut = 30;
        //可拾取掉落物距离
        private const float m_fCanPickItemDistance = 2.5f;
        //拥有者ID
        private List<long> m_ownerId;
        //掉落时间
        private long m_dropTime;
        //强化等级
        private int m_intensify;
        //追加属性
        private int m_addition;
        //位置(像素)
        private Vector2 m_position;
        //是否有暴击
        private bool m_havecriticalhit;

        /// <summary>
        /// Cast straight from the network indicator, so values other than 0 or 1 fall outside the
        /// named members.
        /// </summary>
        private DropType m_isBoss;

        /// <summary>
        /// Tick count of the last boss-drop tip. It starts at 0, so the first check always passes
        /// the throttle.
        /// </summary>
        private long m_showtipsTick;

        public CDropItem(DropGoodsInfo info)
        {
            V_ID = info.dropGoodsId;
            V_ModelID = info.itemModelId;
            V_Num = info.num;
            V_OwnerId = info.ownerId;
            V_DropTime = info.dropTime;
            V_Intensify = info.intensify;
            V_Addition = info.addition;
            V_Position = new Vector2(info.x,info.y);
            // The flag is set only when the field equals exactly 1.
            V_HaveCriticalHit = info.knowingAttackpercent == 1?true:false;
            m_isBoss = (DropType) info.indicator;
        }

        public List<long> V_OwnerId
        {
            get { return m_ownerId; }
            set { m_ownerId = value; }
        }

        public long V_DropTime
        {
            get { return m_dropTime; }
            set { m_dropTime = value; }
        }

        public int V_Intensify
        {
            get { return m_intensify; }
            set { m_intensify = value; }
        }

        public int V_Addition
        {
            get { return m_addition; }
            set { m_addition = value; }
        }

        public Vector2 V_Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public bool V_HaveCriticalHit
        {
            get { return m_havecriticalhit; }
            set { m_havecriticalhit = value; }
        }

        public bool F_CanPickUp()
        {
            // An empty owner list means anyone may pick the item up.
            if(V_OwnerId.Count == 0)
            {
                return true;
            }
            if(V_OwnerId.Contains(BattleMgr.GetInstance().V_UserModel.V_ID)||F_IsTimeOut())
            {
                return true;
            }
            if (m_isBoss == DropType.Boss )
            {
                // DateTime ticks are 100 ns, so 30000000 ticks limits the tip to once every 3
                // seconds.
                if (System.DateTime.Now.Ticks - m_showtipsTick > 30000000)
                {
                    // The drop position is in pixels, so it is converted to grid units to compare
                    // with the player's grid position against the 2.5 range.
                    Vector2 d = EntityPos.F_Pixel2Grid(V_Position.x,V_Position.y);
                    if (BattleMgr.GetInstance().V_UserModel != null && Vector2.Distance(BattleMgr.GetInstance().V_UserModel.V_GridPosition, d) < m_fCanPickItemDistance)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("Drop_boss_tips") }, false, true);
                        m_showtipsTick = System.DateTime.Now.Ticks;
                    }
                }
                
            }
            // A boss drop still returns false after the tip is shown.
            return false;
        }

        public bool F_CanGuardPick()
        {
            // Unlike F_CanPickUp, an unowned drop is not guard-pickable.
            if (V_OwnerId.Count == 0)
            {
                return false;
            }
            if (V_OwnerId.Contains(BattleMgr.GetInstance().V_UserModel.V_ID) || F_IsTimeOut())
            {
                return true;
            }
            return false;
        }

        public bool F_IsTimeOut()
        {
            // Drop time is in milliseconds and server time in seconds. For example, a drop at
            // 1000000 ms (1000 s) times out at server time 1031, but not at 1030.
            return BattleMgr.V_ServerTime - (V_DropTime / 1000L) > V_PickUpTimeOut;
        }

        public int F_GetQuality()
        {
            if(V_IsEquip)
            {
                // A temporary equipment object gets the critical-hit attribute so the quality
                // reflects it. Non-equipment returns 0.
                CEquipItem equip = new CEquipItem(V_Cfg);
                if (V_HaveCriticalHit)equip.V_GoodAttributes.Add((int)EM_GoodAttributes.knowingAttackpercent, 1);
                return UtilItem.F_GetEquipQualityLv(equip);
            }
            return 0;
        }
    }
}
