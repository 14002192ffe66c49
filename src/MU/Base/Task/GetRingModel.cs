/*
 * Stores a ring model id with current and needed counts, and fills in the ring's display name from
 * the ring config table.
 */
using MU.Common;
using MU.Data.Config;
using MU.Manager;


namespace MU.Base.Task
{
	public class GetRingModel
	{
		public int v_iModelid;
		public int v_iNum;
		public int v_iNeedNum = 1;
		public string v_RingName = string.Empty;

		public GetRingModel() { }

		public void F_Init(int iModelId, int iNum, int iNeedNum)
		{
			v_iModelid = iModelId;
			v_iNum = iNum;
			v_iNeedNum = iNeedNum;

			CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(v_iModelid);
			// If the lookup finds nothing, the name stays empty.
			if (ring != null)
			{
				v_RingName = ring.q_name;
			}
		}
	}

}
