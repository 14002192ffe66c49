/*
 * Holds one ring entry of two ints, ring id and mastery id, serialized as a bean that
 * ResDrogonRingInfoMessage reads in a list.
 */
namespace MU.Data.Net
{
	public class DrogonRingInfo : Bean
	{
		// constants
		// variables
		private int _ringId;
		private int _masteryId;

		// methods
		public DrogonRingInfo()
		{
		}

		// properties
		public int ringId{ get { return _ringId; } set { _ringId = value; } }
		/// <summary>当前选择的真传秘诀ID</summary>
		public int masteryId{ get { return _masteryId; } set { _masteryId = value; } }
		
		protected override bool writing()
		{
			writeInt(ringId);
			writeInt(masteryId);
			return true;
		}

		/// <summary>
		/// Must read ringId before masteryId, mirroring writing.
		/// </summary>
		protected override bool reading()
		{
			ringId = readInt();
			masteryId = readInt();
			return true;
		}
	}
}
