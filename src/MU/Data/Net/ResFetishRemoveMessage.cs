/*
 * Response listing the long ids to remove, sent as a short count followed by each id, under
 * message id 813016.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFetishRemoveMessage : Message {
		private List<long> _removeIds = new List<long>();
		 public ResFetishRemoveMessage() 
		{
		}
		 

		public List<long> removeIds 
		{
			get { return _removeIds;}
			set { _removeIds = value; }
		}
	

		protected override bool writing()
		{
			writeShort(removeIds.Count);
			for (int i=0;i<removeIds.Count;i++ ) 
			{
				writeLong(removeIds[i]);
			}
			return true;
		}

		public override int getId() {
				return 813016;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Reading appends the decoded ids to the list; a count of zero leaves the list as it
			// was constructed, which is empty on a fresh instance.
			int removeIds_Length = readShort();
			for (int i=0;i<removeIds_Length;i++ ) 
			{
				removeIds.Add(readLong());
			}
			return true;
		}

		
	}
}
