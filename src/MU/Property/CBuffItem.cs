using MU.Data.Config;
using MU.Manager;

namespace MU.Property
{
	/// <summary>
	/// A buff an entity has now: which buff (model id, its q_buff row), the instance id the
	/// server removes it by, time left and stack count, and the values its description is
	/// filled with ({0} value, {1} percent, {2} second value of q_buff_describe). A buff the
	/// client adds itself (e.g. the VIP buffs) takes its model id as instance id.
	/// </summary>
	public class CBuffItem
	{
		public long V_ID;
		public int V_ModelID;
		/// <summary>Seconds left; 0 or less means no expiry shown.</summary>
		public int V_RemainTime;
		/// <summary>Stacks; shown from 2.</summary>
		public int V_OverLay = 1;
		public int V_Value;
		public int V_Value2;
		public int V_Percent;

		private CBuff m_BuffInfo;

		public CBuffItem(int pModelId)
		{
			V_ID = pModelId;
			V_ModelID = pModelId;
		}

		/// <summary>The q_buff row of the buff (null when the config does not have it).</summary>
		public CBuff V_BuffInfo
		{
			get
			{
				if (m_BuffInfo == null || m_BuffInfo.q_buff_id != V_ModelID)
				{
					m_BuffInfo = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(V_ModelID);
				}
				return m_BuffInfo;
			}
		}

		/// <summary>Icon of the buff (q_ico), empty without a config row.</summary>
		public string V_IconName
		{
			get
			{
				CBuff info = V_BuffInfo;
				return info != null ? info.q_ico : string.Empty;
			}
		}
	}
}
