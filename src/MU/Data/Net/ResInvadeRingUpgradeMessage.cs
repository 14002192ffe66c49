/*
 * Reports one ring's id, level and skill ids under number 743102, in the same field layout as an
 * InvadeRingInfo bean but written inline rather than as a bean.
 */
using System;
//包描述：侵略戒战

namespace MU.Data.Net
{
	public class ResInvadeRingUpgradeMessage : Message
	{
		// constants
		// variables
		private int _ringId;
		private int _ringLevel;
		private System.Collections.Generic.List<int> _skillList = new System.Collections.Generic.List<int>();

		// methods
		public ResInvadeRingUpgradeMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int ringId{ get { return _ringId; } set { _ringId = value; } }
		/// <summary>戒指等级</summary>
		public int ringLevel{ get { return _ringLevel; } set { _ringLevel = value; } }
		/// <summary>技能列表</summary>
		public System.Collections.Generic.List<int> skillList{ get { return _skillList; } set { _skillList = value; } }
		
		protected override bool writing()
		{
			writeInt(ringId);
			writeInt(ringLevel);
			// For ring 8 at level 3 with skills [11, 12] the body is int 8, int 3, short 2, int
			// 11, int 12.
			writeShort(skillList.Count);
			for (int i = 0; i < skillList.Count; ++i)
			{
				writeInt(skillList[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 743102;
		}
		
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			ringId = readInt();
			ringLevel = readInt();
			// Skills append to skillList; a zero count leaves it unchanged.
			for (int i = readShort(); 0 < i; i--)
			{
				skillList.Add(readInt());
			}
			return true;
		}
	}
}
