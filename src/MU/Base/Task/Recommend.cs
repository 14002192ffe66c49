/*
 * Holds a recommended map position and a monster id, which are written together through Set.
 */
using MU.Data.Config;
using MU.Manager;

namespace MU.Base.Task
{
    /// <summary>
    /// 推荐模型
    /// </summary>
    public class Recommend
    {
        public int v_MapId;
        public int v_X;
        public int v_Y;
        public int v_MonsterId;

        public Recommend()
        {
            
        }
        /// <summary>
        /// Set assigns all four fields at once, in the order map, x, y, monster.
        /// </summary>
        public void Set(int mapid,int x,int y,int monsterid)
        {
            v_MapId = mapid;
            v_X = x;
            v_Y = y;
            v_MonsterId = monsterid;
        }
    }
}
