/*
 * Message 700239 carrying a list of int dungeon ids as a short count followed by that many ints;
 * the list starts empty from its initializer and reading() appends into it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqGetQuickTeamListMessage : Message
	{
		private List<int> _dungeonIds = new List<int>();
		
		
		public ReqGetQuickTeamListMessage()
		{
		}

		public List<int> dungeonIds
		{
			set
			{
				_dungeonIds = value;
			}
			get
			{
				return _dungeonIds;
			}
		}

		protected override bool writing()
		{
			// The count precedes the elements: ids [5, 9] go out as short 2, int 5, int 9, and an
			// empty list sends just a zero count.
			writeShort(dungeonIds.Count);
			for (int i = 0; i < dungeonIds.Count; ++i)
			{
				 writeInt(dungeonIds[i]); 
			}
			return true;
		}

		
		public override int getId()
		{
			return 700239;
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
			int _dungeonIds_length = readShort();
			for (int _dungeonIds_i = 0; _dungeonIds_i < _dungeonIds_length; ++_dungeonIds_i)
			{
				// Entries are added to the list currently held, in wire order.
				dungeonIds.Add(readInt());
			}
			
			return true;
		}
	}
}
