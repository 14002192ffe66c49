/*
 * Request whose whole payload is a list of long ids, sent as a short count followed by each id,
 * under message id 731503.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqSwallowFashionMessage : Message {
		private List<long> _list = new List<long>();
		 public ReqSwallowFashionMessage() 
		{
		}
		 

		public List<long> list 
		{
			get { return _list;}
			set { _list = value; }
		}
	

		protected override bool writing()
		{
			writeShort(list.Count);
			for (int i=0;i<list.Count;i++ ) 
			{
				writeLong(list[i]);
			}
			return true;
		}

		public override int getId() {
				return 731503;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Reading adds to the existing list, so a fresh instance ends up holding exactly the
			// counted ids; an empty list is written as a zero count.
			int list_Length = readShort();
			for (int i=0;i<list_Length;i++ ) 
			{
				list.Add(readLong());
			}
			return true;
		}

		
	}
}
