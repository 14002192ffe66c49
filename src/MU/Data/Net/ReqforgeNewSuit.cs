/*
 * Request message carrying an equipment id and an int type, tagged with the fixed value returned
 * by getId.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 锻造天饰套装
	/// </summary>
	public class ReqforgeNewSuit : Message
	{
		public ReqforgeNewSuit () {
		}
		
		public  override int getId() {
			return 600001;
		}
		
		private long _equipId;
		public  long equipId  {
			set {_equipId = value;}
			get { return _equipId; }
		}
		
		private int _type;
		public  int type  {
			set {_type = value;}
			get { return _type; }
		}
				
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}

		/// <summary>
		/// The payload is the long, then the int. Reading expects this order, so swapping the two
		/// calls would misread both fields.
		/// </summary>
		protected override bool writing() {
			writeLong(equipId);
			writeInt(type);
			return true;
		}

		protected override bool reading() {
			this.equipId  = readLong();
			this.type  = readInt();
			return true;
		}


	}
}
