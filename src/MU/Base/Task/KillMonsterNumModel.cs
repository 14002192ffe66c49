/*
 * Parses a kill-count config into the needed kills, a map id and an optional position.
 */
using MU.Common;


namespace MU.Base.Task
{
	public class KillMonsterNumModel
	{
		public int m_KillNum;
		public int m_NeedKillNum;		//需要杀死的数量
		public int m_MapId;				//任务怪物所在地图
		public int m_Pos_x;				//坐标
		public int m_Pos_y;				//坐标
		public KillMonsterNumModel() { }

		public void F_Init(string strConfig)
		{
			string[] strs = strConfig.Split('_');
			this.m_NeedKillNum = int.Parse(strs[1]);
			// The map id may open a '{'-wrapped group; for example, "1_10_{3_40_50}" gives 10
			// kills, map 3, x 40 and y 50.
			string mapId = strs[2].Replace("{", string.Empty);
			this.m_MapId = int.Parse(mapId);
			if (strs.Length >= 5)
			{
				m_Pos_x = int.Parse(strs[3]);
				string pos_y = strs[4].Replace("}", string.Empty);
				m_Pos_y = int.Parse(pos_y);
			}
		}
	}
}
