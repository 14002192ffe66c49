/*
 * Serializes one ring's id, level and skill ids as a nested bean, which ResInvadeRingInfoMessage
 * reads in a list; the skill list is length-prefixed, so both directions keep one field order.
 */
using System;
//包描述：魂戒信息

namespace MU.Data.Net
{
	public class InvadeRingInfo : Bean
	{
		// constants
		// variables
		private int _ringId;
		private int _level;
		private System.Collections.Generic.List<int> _skillList = new System.Collections.Generic.List<int>();

		// methods
		public InvadeRingInfo()
		{
		}

		// properties
		/// <summary>戒指ID</summary>
		public int ringId{ get { return _ringId; } set { _ringId = value; } }
		/// <summary>戒指等级</summary>
		public int level{ get { return _level; } set { _level = value; } }
		/// <summary>技能列表</summary>
		public System.Collections.Generic.List<int> skillList{ get { return _skillList; } set { _skillList = value; } }
		
		protected override bool writing()
		{
			writeInt(ringId);
			writeInt(level);
			// For skillList [5, 9] the body is ringId, level, short 2, int 5, int 9.
			writeShort(skillList.Count);
			for (int i = 0; i < skillList.Count; ++i)
			{
				writeInt(skillList[i]);
			}
			return true;
		}

		protected override bool reading()
		{
			ringId = readInt();
			level = readInt();
			// Counts down from the short prefix, so zero or negative adds nothing; skills append
			// to the existing list.
			for (int i = readShort(); 0 < i; i--)
			{
				skillList.Add(readInt());
			}
			return true;
		}
	}
}
