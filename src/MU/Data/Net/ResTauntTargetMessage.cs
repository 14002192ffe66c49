/*
 * Response whose whole payload is one long targetId, written with writeLong and read with
 * readLong, under message id 630303; getQueue and getServer both return null.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResTauntTargetMessage : Message {
		private long _targetId;
		 public ResTauntTargetMessage() 
		{
		}
		 

		public long targetId 
		{
			get { return _targetId;}
			set { _targetId = value; }
		}
	

		protected override bool writing()
		{
			writeLong(this.targetId);
			return true;
		}

		public override int getId() {
				return 630303;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.targetId = readLong();
			return true;
		}

		
	}
}
