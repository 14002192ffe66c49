/*
 * A reply with the same layout as ResStorageInfoMessage: a short count followed by that many
 * FindTreasureGrid beans, under its own id.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResTidyStorageMessage : Message
	{

		private List<FindTreasureGrid> _grids = new List<FindTreasureGrid>();

		public ResTidyStorageMessage()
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

		public override int getId() { return 528214; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			// The grids are appended to the current list, so each decode expects a new instance.
			int __gridsLen = readShort();
			for (int i=0; i<__gridsLen; ++i)
			{
				grids.Add(readBean<FindTreasureGrid>());
			}
			return true;
		}
	}
}
