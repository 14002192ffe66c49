/*
 * Holds a progress count and a required count; the required count comes from the second '_' field
 * of the config.
 */
using MU.Common;


namespace MU.Base.Task
{
	public class EquipStarNumModel
	{
		public int v_iNum;
		public int v_iNeedNum = 1;

		public EquipStarNumModel() { }

		public void F_Init(string strConfig)
		{
			if (!string.IsNullOrEmpty(strConfig))
			{
				string[] strs = strConfig.Split('_');
				this.v_iNeedNum = int.Parse(strs[1]);
			}
		}
	}
}
