/*
 * Response listing added items as ItemInfo beans, followed by an int newAdd, under id 813015. The
 * list goes first with a short count, and the int comes after it.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFetishAddMessage : Message {
		private List<ItemInfo> _addInfos = new List<ItemInfo>();
		private int _newAdd;
		 public ResFetishAddMessage() 
		{
		}
		 

		public List<ItemInfo> addInfos 
		{
			get { return _addInfos;}
			set { _addInfos = value; }
		}
	
		public int newAdd 
		{
			get { return _newAdd;}
			set { _newAdd = value; }
		}
	

		protected override bool writing()
		{
			writeShort(addInfos.Count);
			for (int i=0;i<addInfos.Count;i++ ) 
			{
				writeBean(addInfos[i]);
			}
			writeInt(this.newAdd);
			return true;
		}

		public override int getId() {
				return 813015;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Reading parses the count, builds that many ItemInfo beans in order, and only then
			// reads newAdd; with a zero count it reads newAdd straight away.
			int addInfos_Length = readShort();
			for (int i=0;i<addInfos_Length;i++ ) 
			{
					addInfos.Add(readBean<ItemInfo>());
			}
			this.newAdd = readInt();
			return true;
		}

		
	}
}
