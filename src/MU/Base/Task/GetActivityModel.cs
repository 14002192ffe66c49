/*
 * Holds a progress count toward a required count parsed from the whole config string.
 */
using MU.Common;


namespace MU.Base.Task
{
	public class GetActivityModel
	{
		public int v_iNum;
		public int v_iModelId = 20;
		public int v_iNeedNum = 1;

		public GetActivityModel() { }

		public void F_Init(string strConfig)
		{
			this.v_iNeedNum = int.Parse(strConfig);
			this.v_iModelId = 20;
		}

	}
}
