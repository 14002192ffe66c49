/*
 * Request that names one fetish by a long id and an int location, lists the long ids to be
 * swallowed, and ends with an int useDiamond value. All of it is written in that order under id
 * 813002.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqFetishStrengthenMessage : Message {
		private long _fetishId;
		private int _fetishLocation;
		/// <summary>
		/// Starts empty, so a request with nothing to swallow writes a zero count.
		/// </summary>
		private List<long> _swallowIds = new List<long>();
		private int _useDiamond;
		 public ReqFetishStrengthenMessage() 
		{
		}
		 

		public long fetishId 
		{
			get { return _fetishId;}
			set { _fetishId = value; }
		}
	
		public int fetishLocation 
		{
			get { return _fetishLocation;}
			set { _fetishLocation = value; }
		}
	
		public List<long> swallowIds 
		{
			get { return _swallowIds;}
			set { _swallowIds = value; }
		}
	
		public int useDiamond 
		{
			get { return _useDiamond;}
			set { _useDiamond = value; }
		}
	

		protected override bool writing()
		{
			writeLong(this.fetishId);
			writeInt(this.fetishLocation);
			// The id list is written as a short count followed by each long. useDiamond comes
			// after the list, so the reader has to finish the loop before it can read that value.
			writeShort(swallowIds.Count);
			for (int i=0;i<swallowIds.Count;i++ ) 
			{
				writeLong(swallowIds[i]);
			}
			writeInt(this.useDiamond);
			return true;
		}

		public override int getId() {
				return 813002;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.fetishId = readLong();
			this.fetishLocation = readInt();
			int swallowIds_Length = readShort();
			for (int i=0;i<swallowIds_Length;i++ ) 
			{
				swallowIds.Add(readLong());
			}
			this.useDiamond = readInt();
			return true;
		}

		
	}
}
