/*
 * Response describing a fashion state: a long player id, three int fashion slots (armor, weapon
 * and other weapon) and a show flag. These are written and read in exactly that sequence under id
 * 731611.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResFashionChangeMessage : Message {
		private long _playerId;
		private int _armorFashion;
		private int _weaponFashion;
		private int _weaponOtherFashion;
		private bool _show;
		 public ResFashionChangeMessage() 
		{
		}
		 

		public long playerId 
		{
			get { return _playerId;}
			set { _playerId = value; }
		}
	
		public int armorFashion 
		{
			get { return _armorFashion;}
			set { _armorFashion = value; }
		}
	
		public int weaponFashion 
		{
			get { return _weaponFashion;}
			set { _weaponFashion = value; }
		}
	
		public int weaponOtherFashion 
		{
			get { return _weaponOtherFashion;}
			set { _weaponOtherFashion = value; }
		}
	
		public bool show 
		{
			get { return _show;}
			set { _show = value; }
		}
	

		protected override bool writing()
		{
			writeLong(this.playerId);
			writeInt(this.armorFashion);
			writeInt(this.weaponFashion);
			writeInt(this.weaponOtherFashion);
			// The show flag is read last, after the long and the three ints, so any field added
			// before it must be added at the same spot in reading.
			writeBool(this.show);
			return true;
		}

		public override int getId() {
				return 731611;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.playerId = readLong();
			this.armorFashion = readInt();
			this.weaponFashion = readInt();
			this.weaponOtherFashion = readInt();
			this.show = readBool();
			return true;
		}

		
	}
}
