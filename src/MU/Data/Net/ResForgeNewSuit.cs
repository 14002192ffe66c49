/*
 * Message carrying a single equipment id as a long under its own fixed id. Writing and reading
 * each handle just that one field.
 */
namespace MU.Data.Net
{
	public class ResForgeNewSuit : Message
	{
		public ResForgeNewSuit () {
		}
		
		public  override int getId() {
			return 600021;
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
