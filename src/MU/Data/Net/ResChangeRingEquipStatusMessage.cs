/*
 * Carries a list of int ring ids as a short count followed by that many ints, under number 733302.
 */
using System;
namespace MU.Data.Net
{
	public class ResChangeRingEquipStatusMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<int> _equippedLadderRings = new System.Collections.Generic.List<int>();

		// methods
		public ResChangeRingEquipStatusMessage()
		{
		}
		
		// properties
		public System.Collections.Generic.List<int> equippedLadderRings{ get { return _equippedLadderRings; } set { _equippedLadderRings = value; } }
		
		protected override bool writing()
		{
			// For [4, 7] the body is short 2, int 4, int 7; an empty list writes only the count 0.
			writeShort(equippedLadderRings.Count);
			for (int i = 0; i < equippedLadderRings.Count; ++i)
			{
				writeInt(equippedLadderRings[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 733302;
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
			// The counter starts at the read count and steps down, so zero adds nothing; ids
			// append to the existing list.
			for (int i = readShort(); 0 < i; i--)
			{
				equippedLadderRings.Add(readInt());
			}
			return true;
		}
	}
}
