/*
 * Carries a list of equipped ring ids under number 139206, as a short count then one int per id;
 * the layout matches ResChangeRingEquipStatusMessage.
 */
using System;
namespace MU.Data.Net
{
	public class ResMobaRingEquippedStatusMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<int> _equippedRings = new System.Collections.Generic.List<int>();
		
		// methods
		public ResMobaRingEquippedStatusMessage()
		{
		}
		
		// properties
		public System.Collections.Generic.List<int> equippedRings{ get { return _equippedRings; } set { _equippedRings = value; } }
		
		protected override bool writing()
		{
			writeShort(equippedRings.Count);
			for (int i = 0; i < equippedRings.Count; ++i)
			{
				writeInt(equippedRings[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 139206;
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
			// Zero or negative counts add nothing; ids are appended, so reading into an instance
			// that already holds ids keeps those ahead of the new ones.
			for (int i = readShort(); 0 < i; i--)
			{
				equippedRings.Add(readInt());
			}
			return true;
		}
	}
}
