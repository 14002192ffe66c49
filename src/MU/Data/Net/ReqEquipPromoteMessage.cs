namespace MU.Data.Net {
	public class ReqEquipPromoteMessage : Message{

		private long _equipId;
		private byte _type;
		private byte _useDiamond;

		public ReqEquipPromoteMessage(){

		}

		/// <summary>
		/// Gets or sets the equip id.
		/// </summary>
		/// <value>The equip id.</value>
		public long equipId {
			get {
				return _equipId;
			}
			set {
				_equipId = value;
			}
		}

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public byte type {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}

		/// <summary>
		/// Gets or sets the use diamond.
		/// </summary>
		/// <value>The use diamond.</value>
		public byte useDiamond {
			get {
				return _useDiamond;
			}
			set {
				_useDiamond = value;
			}
		}


		protected override bool writing ()
		{
			// The field order here is the wire layout: equipId, then type, then useDiamond.
			// reading must take them in the same order, or every later field shifts.
			writeLong(equipId);
			writeByte(type);
			writeByte(useDiamond);
			return true;
		}

		public override int getId ()
		{
			// Fixed command number that tags this request.
			return 130216;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading ()
		{
			equipId = readLong();
			type = readByte();
			useDiamond = readByte();
			return true;
		}
			
	}
}
