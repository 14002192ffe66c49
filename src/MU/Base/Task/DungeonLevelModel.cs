/*
 * Parses a "dungeonId_grade" task config into the dungeon's configured name and a letter grade
 * text.
 */
using MU.Common;
using MU.Data.Config;
using MU.Manager;


namespace MU.Base.Task
{
	public class DungeonLevelModel
	{
		public int v_iDungeon;
		public string v_DungeonName = string.Empty;
		public int v_iAssessLevel;
		public string v_AssessLevelText = string.Empty;

		public DungeonLevelModel() { }

		public void F_Init(string strConfig)
		{
			if (!string.IsNullOrEmpty(strConfig))
			{
				string[] strs = strConfig.Split('_');
				// Unlike the finish model, the dungeon id here is the first field.
				this.v_iDungeon = int.Parse(strs[0]);
				CDungeonBase dungeonTemplate = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(v_iDungeon);
				this.v_DungeonName = dungeonTemplate.q_name;

				v_iAssessLevel = int.Parse(strs[1]);
				// Grades 1 to 5 map to D, C, B, A and S plus the TaskText suffix; for example, 4
				// gives "A" plus that suffix. Any other value leaves the text empty.
				switch (v_iAssessLevel)
				{
					case 1:
						v_AssessLevelText = "D" + TaskText.v_Ji;
						break;
					case 2:
						v_AssessLevelText = "C" + TaskText.v_Ji;
						break;
					case 3:
						v_AssessLevelText = "B" + TaskText.v_Ji;
						break;
					case 4:
						v_AssessLevelText = "A" + TaskText.v_Ji;
						break;
					case 5:
						v_AssessLevelText = "S" + TaskText.v_Ji;
						break;
				}
			}
		}
	}
}
