/*
 * Request message whose whole payload is one equipment id sent as a long, tagged with the fixed id
 * returned by getId.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 分解天饰套装装备
	/// </summary>
	public class ReqResolveNewSuit : Message
	{
		public ReqResolveNewSuit () {
		}
		
		public  override int getId() {
			return 600002;
		}
		
		private long _equipId;
		public  long equipId  {
			set {_equipId = value;}
			get { return _equipId; }
		}
				
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}

		/// <summary>
		/// The single long is the entire body, and reading takes it back in one matching step.
		/// </summary>
		protected override bool writing() {
			writeLong(equipId);
			return true;
		}

		protected override bool reading() {
			this.equipId  = readLong();
			return true;
		}


	}
}
