/*
 * Response giving an int fetish location, an ItemInfo bean and an int leftNum, in that order under
 * id 813012. The location and leftNum fields share name and type with fields in
 * ReqFetishStrengthenMessage and ResFetishInfoMessage.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 圣器强化
    ///</summary>
    public class ResFetishStrengthenMessage : Message {
		private int _fetishLocation;
		private ItemInfo _fetishInfo;
		private int _leftNum;
		 public ResFetishStrengthenMessage() 
		{
		}
		 

		public int fetishLocation 
		{
			get { return _fetishLocation;}
			set { _fetishLocation = value; }
		}
	
		public ItemInfo fetishInfo 
		{
			get { return _fetishInfo;}
			set { _fetishInfo = value; }
		}
	
		public int leftNum 
		{
			get { return _leftNum;}
			set { _leftNum = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.fetishLocation);
			// The bean sits between the two ints, so reading must parse the whole ItemInfo before
			// it can read leftNum.
			writeBean(this.fetishInfo);
			writeInt(this.leftNum);
			return true;
		}

		public override int getId() {
				return 813012;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.fetishLocation = readInt();
			this.fetishInfo = readBean<ItemInfo>();
			this.leftNum = readInt();
			return true;
		}

		
	}
}
