/*
 * Parses a dungeon-finish task config into the dungeon id, its name from the dungeon config table,
 * and an optional immediate flag.
 */
using MU.Common;
using MU.Data.Config;
using MU.Manager;


namespace MU.Base.Task
{
	public class DungeonFinishModel
	{
		public int v_iDungeon;
		public string v_DungeonName = string.Empty;
		public bool v_bAtOnce;

		public DungeonFinishModel() { }

		public void F_Init(string strConfig)
		{
			if (!string.IsNullOrEmpty(strConfig))
			{
				string[] strs = strConfig.Split('_');
				// Index 0 is skipped; the dungeon id is the second field.
				if (strs.Length > 1)
				{
					this.v_iDungeon = int.Parse(strs[1]);
					CDungeonBase dungeonTemplate = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(v_iDungeon);
					this.v_DungeonName = dungeonTemplate.q_name;
				}

				this.v_bAtOnce = false;
				if (strs.Length > 2)
				{
					// A third field above zero sets the flag; "0" or a negative value leaves it
					// false.
					v_bAtOnce = int.Parse(strs[2]) > 0 ? true : false;
				}
			}
		}
	}
}
