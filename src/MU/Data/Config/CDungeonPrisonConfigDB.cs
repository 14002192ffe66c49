/*
 * Keeps the boss space rows as a list loaded from the config manager. Rows are found by dungeon id
 * or by floor through linear scans that return the first match, or null when none matches. The
 * highest floor is computed on first read and kept in m_MaxFloor.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CDungeonPrisonConfigDB : ConfigBase
    {
        /// <summary>
        /// -1 marks the maximum floor as not yet computed.
        /// </summary>
        private int m_MaxFloor = -1;
        private List<CBossSpace> m_spaceList = new List<CBossSpace>();

        public CDungeonPrisonConfigDB(){}

        public override void F_InitConfigInfo()
        {
            m_spaceList = CfgManager.GetInstance().getAllCfgItems<CBossSpace>(CBossSpace.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_spaceList.Clear();
        }

        public CBossSpace F_GetDungeonPrisonInfo(int id)
        {
            for (int i = 0; i < m_spaceList.Count; i++)
            {
                if (m_spaceList[i].q_dungeonid == id)
                {
                    return m_spaceList[i];
                }
            }
            return null;
        }
        public CBossSpace F_GetDungeonPrisonInfoByFloor(int floor)
        {
            for (int i = 0; i < m_spaceList.Count; i++)
            {
                if (m_spaceList[i].q_floor == floor)
                {
                    return m_spaceList[i];
                }
            }
            return null;
        }

        public int V_MaxFloor
        {
            get 
            {
                // With an empty list, or only floors of -1 or lower, the value stays -1 and the
                // scan repeats on each read.
                if (m_MaxFloor < 0)
                {
                    for (int i = 0; i < m_spaceList.Count; i++)
                    {
                        if (m_spaceList[i].q_floor > m_MaxFloor)
                        {
                            m_MaxFloor = m_spaceList[i].q_floor;
                        }
                    }
                }
                return m_MaxFloor; 
            }
        }
    }
}
