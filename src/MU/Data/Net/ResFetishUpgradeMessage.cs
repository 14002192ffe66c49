/*
 * Response carrying a long oldId, an int location, an ItemInfo bean and an int kind, serialized in
 * that sequence under id 813013.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResFetishUpgradeMessage : Message {
		private long _oldId;
		private int _fetishLocation;
		private ItemInfo _fetishInfo;
		private int _kind;
		 public ResFetishUpgradeMessage() 
		{
		}
		 

		public long oldId 
		{
			get { return _oldId;}
			set { _oldId = value; }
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
	
		public int kind 
		{
			get { return _kind;}
			set { _kind = value; }
		}
	

		protected override bool writing()
		{
			// The order is long, int, bean, int. Reading mirrors it, so kind can only be read
			// after the whole ItemInfo has been parsed.
			writeLong(this.oldId);
			writeInt(this.fetishLocation);
			writeBean(this.fetishInfo);
			writeInt(this.kind);
			return true;
		}

		public override int getId() {
				return 813013;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.oldId = readLong();
			this.fetishLocation = readInt();
			this.fetishInfo = readBean<ItemInfo>();
			this.kind = readInt();
			return true;
		}

		
	}
}
