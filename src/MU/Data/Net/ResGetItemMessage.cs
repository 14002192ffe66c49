/*
 * A reply carrying a list of ints: a short count, then each value with writeInt. reading() appends
 * that many ints to the list.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResGetItemMessage : Message
	{

		private List<int> _idxs = new List<int>();
		public ResGetItemMessage()
		{
		}
		public List<int> idxs
		{
			get
			{
				return _idxs;
			}
			set
			{
				_idxs = value;
			}
		}

		protected override bool writing()
		{
			writeShort((short)idxs.Count);
			for (int i=0; i<idxs.Count; i++)
			{
				writeInt(idxs[i]);
			}
			return true;
		}

		public override int getId() { return 528212; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			// A zero count leaves idxs empty. Because reading appends, decoding into a used
			// instance keeps the earlier entries.
			int __idxsLen = readShort();
			for (int i=0; i<__idxsLen; ++i)
			{
				idxs.Add(readInt());
			}
			return true;
		}
	}
}
