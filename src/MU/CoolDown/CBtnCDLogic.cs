using System;
using System.Collections.Generic;
using MU.Base.CoolDown;
using MU.Define;

namespace MU.CoolDown
{
	/// <summary>
	/// Button cooldowns by group: a click starts the group's cooldown, and every button of the group
	/// reads the same info (never null; a group not clicked yet has ended).
	/// </summary>
	public class CBtnCDLogic : CBaseCDLogic
	{
		/// <summary>
		/// Seconds a group waits after a click (no config names them): sorting and searching 5 s,
		/// sharing 60 s, the chat channels 3 s (world and horn 10 s), the others 5 s.
		/// </summary>
		public static float F_GetGroupCDTime(EM_BtnCDGroup pGroup)
		{
			switch (pGroup)
			{
				case EM_BtnCDGroup.ShareCD:
					return 60f;
				case EM_BtnCDGroup.ChatWorld:
				case EM_BtnCDGroup.ChatHorn:
					return 10f;
				case EM_BtnCDGroup.ChatPrivate:
				case EM_BtnCDGroup.ChatTeam:
				case EM_BtnCDGroup.ChatGroup:
				case EM_BtnCDGroup.ChatScene:
				case EM_BtnCDGroup.ChatAll:
				case EM_BtnCDGroup.ChatMap:
					return 3f;
				default:
					return 5f;
			}
		}

		private Dictionary<EM_BtnCDGroup, CBaseCDInfo> m_GroupCDs = new Dictionary<EM_BtnCDGroup, CBaseCDInfo>();

		public override void F_InitCoolDownInfo()
		{
			V_CDLogicType = EM_CoolDownType.BtnCoolDown;
			m_GroupCDs.Clear();
			foreach (EM_BtnCDGroup group in Enum.GetValues(typeof(EM_BtnCDGroup)))
			{
				m_GroupCDs[group] = new CBaseCDInfo();
			}
		}

		public void F_ClickBtnCoolDownGroup(EM_BtnCDGroup pGroup)
		{
			F_GetBtnGroupCDInfo(pGroup).F_SetCoolDownInfo(F_GetGroupCDTime(pGroup));
		}

		public CBaseCDInfo F_GetBtnGroupCDInfo(EM_BtnCDGroup pGroup)
		{
			CBaseCDInfo info;
			if (!m_GroupCDs.TryGetValue(pGroup, out info))
			{
				info = new CBaseCDInfo();
				m_GroupCDs[pGroup] = info;
			}
			return info;
		}
	}
}
