/*
 * Reads the treasure table on init and picks the row that matches the local player's level.
 */
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;

namespace MU.Data.Config
{
	public class CTreasureDB : ConfigBase 
	{
        private Dictionary<int, CTreasure> m_CacheTreasure;
		public CTreasureDB()
		{
		}
		
		public override void F_InitConfigInfo()
		{
            m_CacheTreasure = ReadTable<int, CTreasure>(CTreasure.TableName);
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			if(m_CacheTreasure != null)
            {
                m_CacheTreasure.Clear();
            }
		}

        /// <summary>
        /// 获取当前自己的所属等级的记录
        /// </summary>
        /// <returns></returns>
        public CTreasure F_GetMySelfStep()
        {
            // Chooses the row with the highest q_lv that is not above the player's level. For
            // example, rows at 1, 10 and 20 with player level 15 give the row at 10. Returns null
            // when there is no player or table, or when every q_lv is above the level. A q_lv of 0
            // or less is never chosen, since it must exceed the running best, which starts at 0.
            User mySelf = BattleMgr.GetInstance().V_UserModel;
            CTreasure rec = null;
            if (mySelf != null && m_CacheTreasure != null)
            {
                int mylv =(int) mySelf.F_GetProperty(EM_Property.LEVEL);
                int curReqTime = 0;
                foreach (CTreasure curTreasure in m_CacheTreasure.Values)
                {
                    if (curTreasure.q_lv <= mylv && curReqTime < curTreasure.q_lv)
                    {
                        curReqTime = curTreasure.q_lv;
                        rec = curTreasure;

                    }
                }
                
            }
            return rec;
        }

        
	}
	
}
