/*
 * Reads a dungeon id and an experience value from an underscore-separated config string.
 */
using MU.Common;


namespace MU.Base.Task
{
	public class DungeonExpModel
	{
		public int v_iDungeon;
		public int v_iExp;

		public DungeonExpModel() { }

		public void F_Init(string strConfig)
		{
			// Null or empty input leaves both at zero.
			if (!string.IsNullOrEmpty(strConfig))
			{
				string[] strs = strConfig.Split('_');
				this.v_iDungeon = int.Parse(strs[0]);
				this.v_iExp = int.Parse(strs[1]);
			}
		}
	}
}
