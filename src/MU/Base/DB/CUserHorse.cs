/*
 * Builds the player's horse state from a horse info message: ride status, the displayed layer, its
 * level and the current property values.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Base.DB
{
	public class CUserHorse : CBaseHorse
	{
		public List<int> V_currProps = new List<int>();
		public CUserHorse(ResHorseInfoMessage msg)
		{
			this.m_horseRecords = msg.horseRecords;
			this.V_IsRideState = (msg.status == 1);
			this.V_DisplayLayer = msg.displayLayer;
			// V_DisplayLevel comes from the first record whose layer equals displayLayer; with no
			// match or no records it keeps its inherited value.
			if (this.m_horseRecords != null && this.m_horseRecords.Count > 0)
			{
				HorseInfo horseInfo = null;
				for (int i = 0; i < this.m_horseRecords.Count; i++)
				{
					horseInfo = this.m_horseRecords[i];
					if (horseInfo.layer == msg.displayLayer)
					{
						this.V_DisplayLevel = horseInfo.level;
						break;
					}
				}
			}
			this.V_currProps = msg.currProps;
			this.V_IsPlayer = false;
			this.V_IsPlayerLevel = 0;
		}
		public CUserHorse()
		{
		}
		/// <summary>
		/// Example: with currProps [120, 0], index 0 gives "120", while index 1 (a zero) and index
		/// 5 (out of range) both give an empty string.
		/// </summary>
		public string F_GetCurAttribe(int index)
		{
			if (this.V_currProps.Count > index && this.V_currProps[index] != 0)
			{
				return this.V_currProps[index].ToString();
			}
			return string.Empty;
		}
	}
}
