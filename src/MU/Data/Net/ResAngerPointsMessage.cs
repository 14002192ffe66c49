/*
 * Message 700083 carrying playerId and monsterId as longs and value as an int, serialized in that
 * order.
 */
namespace MU.Data.Net
{
	public class ResAngerPointsMessage : Message
	{
		private long _playerId;
		private long _monsterId;
		/// <summary>
		/// Inside the setter of the value property, value means the incoming argument; elsewhere in
		/// the class, value reads this property.
		/// </summary>
		private int _value;
		
		
		public ResAngerPointsMessage()
		{
		}

		public long playerId
		{
			set
			{
				_playerId = value;
			}
			get
			{
				return _playerId;
			}
		}

		public long monsterId
		{
			set
			{
				_monsterId = value;
			}
			get
			{
				return _monsterId;
			}
		}

		public int value
		{
			set
			{
				_value = value;
			}
			get
			{
				return _value;
			}
		}

		protected override bool writing()
		{
			// Two longs then one int; reading() follows the same sequence, so reordering here
			// breaks parsing.
			writeLong(playerId);
			writeLong(monsterId);
			writeInt(value);
			return true;
		}

		
		public override int getId()
		{
			return 700083;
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
			playerId = readLong();
			monsterId = readLong();
			value = readInt();
			
			return true;
		}
	}
}
