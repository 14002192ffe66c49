namespace MU.Data.Net {
	public class ReqNRefineMessage : Message{

		private long _equipId;
		private byte _useDiamond;
		private byte _typeModel;

		public ReqNRefineMessage(){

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

		/// <summary>
		/// Gets or sets the type model.
		/// </summary>
		/// <value>The type model.</value>
		public byte typeModel {
			get {
				return _typeModel;
			}
			set {
				_typeModel = value;
			}
		}


		protected override bool writing ()
		{
			// Here useDiamond comes before typeModel, unlike the promote request, where the type
			// byte precedes useDiamond. reading must keep this same order.
			writeLong(equipId);
			writeByte(useDiamond);
			writeByte(typeModel);
			return true;
		}

		public override int getId ()
		{
			// Fixed command number for this request, distinct from the promote request's 130216.
			return 130212;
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
			useDiamond = readByte();
			typeModel = readByte();
			return true;
		}
			
	}
}
