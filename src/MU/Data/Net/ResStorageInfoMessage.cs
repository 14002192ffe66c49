/*
 * A reply carrying only a list of FindTreasureGrid beans: a short count, then each grid via
 * writeBean. reading() appends that many beans read with readBean. This matches the grid section
 * at the end of ResFindTreasureMessage.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResStorageInfoMessage : Message
	{

		/// <summary>
		/// Starts empty, so an unfilled message writes a zero count.
		/// </summary>
		private List<FindTreasureGrid> _grids = new List<FindTreasureGrid>();

		public ResStorageInfoMessage()
		{
		}
		public List<FindTreasureGrid> grids
		{
			get
			{
				return _grids;
			}
			set
			{
				_grids = value;
			}
		}

		protected override bool writing()
		{
			writeShort((short)grids.Count);
			for (int i=0; i<grids.Count; i++)
			{
				writeBean(grids[i]);
			}
			return true;
		}

		public override int getId() { return 528211; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			int __gridsLen = readShort();
			for (int i=0; i<__gridsLen; ++i)
			{
				grids.Add(readBean<FindTreasureGrid>());
			}
			return true;
		}
	}
}
