/*
 * Sends a list of long ids as a count followed by each id in order, and reading() rebuilds the
 * list in that same order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ReqResolveTalisman : Message
	{
		private List<long> _resolveIds = new List<long>(); 
		public ReqResolveTalisman()
		{
		}
		 		 
			public List<long> resolveIds
			{
				get{ return _resolveIds; }
				set{ _resolveIds = value; }
			}
		
		protected override bool writing()
		{
			// The count prefix comes first so the reader knows how many longs follow; for ids [5,
			// 9] the layout is 2, 5, 9, and an empty list writes just the count 0.
			writeShort(resolveIds.Count);
			for (int i=0; i<resolveIds.Count; i++)
			{
				writeLong(resolveIds[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 139562;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			int resolveIdsSize = readShort();
			for (int i=0; i<resolveIdsSize; i++)
			{
				resolveIds.Add(readLong());
			}
			return true;
		}
	}

}
