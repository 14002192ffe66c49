/*
 * Carries a list of DrogonRingInfo beans, each two ints, prefixed by a short count and identified
 * by 133202.
 */
using System;
namespace MU.Data.Net
{
	public class ResDrogonRingInfoMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<DrogonRingInfo> _rings = new System.Collections.Generic.List<DrogonRingInfo>();

		// methods
		public ResDrogonRingInfoMessage()
		{
		}
		
		// properties
		public System.Collections.Generic.List<DrogonRingInfo> rings{ get { return _rings; } set { _rings = value; } }
		
		protected override bool writing()
		{
			writeShort(rings.Count);
			for (int i = 0; i < rings.Count; ++i)
			{
				writeBean(rings[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 133202;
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
			// Each pass gets one bean from readBean, consuming its two ints; a zero count leaves
			// rings unchanged, and new beans are appended after any already held.
			for (int i = readShort(); 0 < i; i--)
			{
				rings.Add(readBean<DrogonRingInfo>());
			}
			return true;
		}
	}
}
