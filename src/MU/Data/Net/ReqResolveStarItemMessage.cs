/*
 * Sends a list of long ids to resolve. The count goes first and the ids follow, so the reader
 * knows how many longs to consume.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqResolveStarItemMessage : Message
	{
		private List<long> _ids = new List<long>();
		
		public ReqResolveStarItemMessage()
		{
		}
		
		public List<long> ids{
			get{
				return _ids;
			}
			set{ 
				_ids = value;
			}
		}


		protected override bool writing()
		{
			// The count is sent as a short ahead of the elements, so for ids [5, 9, 12] the stream
			// is 3, then 5, 9 and 12.
			this.writeShort(this.ids.Count);
			for(int _i425=0;_i425<this.ids.Count;_i425++){
				this.writeLong(this.ids[_i425]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 744007;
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
			int _e425 = readShort();
			for (int _i425 = 0; _i425 < _e425; ++_i425){
				// Elements are appended to the existing list rather than replacing it, so decoding
				// into a reused instance would add to the ids already there.
				this.ids.Add(readLong());
			}

			return true;
		}
	}
}
