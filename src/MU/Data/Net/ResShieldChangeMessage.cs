/*
 * Reports a player's new shield value. The long player id is sent before the int shield, and
 * reading expects the same order.
 */
namespace MU.Data.Net
{
	public class ResShieldChangeMessage : Message
	{
		private long _playerId;
		private int _shield;
		
		public ResShieldChangeMessage()
		{
		}
		
		public long playerId{
			get{
				return _playerId;
			}
			set{ 
				_playerId = value;
			}
		}
		
		public int shield{
			get{
				return _shield;
			}
			set{ 
				_shield = value;
			}
		}


		protected override bool writing()
		{
			// The id comes first, so a receiver reads the long before the int; swapping the writes
			// would break decoding.
			this.writeLong(this.playerId);
			this.writeInt(this.shield);
			
			return true;
		}
		public override int getId()
		{
			return 744106;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		protected override bool reading()
		{
			this.playerId=readLong();
			this.shield=readInt();

			return true;
		}
	}
}
