/*
 * Sends a list of InvadeRingInfo beans under number 743101, as a short count and then each bean's
 * ring id, level and own length-prefixed skill list.
 */
using System;
//包描述：服务器到客户

namespace MU.Data.Net
{
	public class ResInvadeRingInfoMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<InvadeRingInfo> _ringInfos = new System.Collections.Generic.List<InvadeRingInfo>();

		// methods
		public ResInvadeRingInfoMessage()
		{
		}
		
		// properties
		/// <summary>戒指信息</summary>
		public System.Collections.Generic.List<InvadeRingInfo> ringInfos{ get { return _ringInfos; } set { _ringInfos = value; } }
		
		protected override bool writing()
		{
			writeShort(ringInfos.Count);
			for (int i = 0; i < ringInfos.Count; ++i)
			{
				writeBean(ringInfos[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 743101;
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
			// Counts nest: the outer short gives the number of beans, and each bean reads its own
			// short skill count, so a two-ring body holds three counts.
			for (int i = readShort(); 0 < i; i--)
			{
				ringInfos.Add(readBean<InvadeRingInfo>());
			}
			return true;
		}
	}
}
