/*
 * Carries a player's riding state as a long id, an int layer and a status byte. Writing and
 * reading use that order, so both methods must keep the same sequence.
 */
using System;


namespace MU.Data.Net
{
	// !!!! 自动生成，不要手动修改 !!!!
	
	public class ResRidingStateMessage: Message
	{
		
		private long _playerId;
		private int _layer;
		private byte _status;
		
		public long playerId 
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	
		public int layer 
		{
			get { return _layer; }
			set { _layer = value; }
		}
	
		public byte status 
		{
			get { return _status; }
			set { _status = value; }
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(layer);
			// Status goes out as a single byte, so only values 0 to 255 fit.
			writeByte(status);
			return true;
		}

		public override int getId()
		{
			return 126102;
		}

		public String getQueue()
		{
			return null;
		}

		public String getServer()
		{
			return null;
		}


		protected override bool reading()
		{
			playerId = readLong();
			layer = readInt();
			status = readByte();
			return true;
		}

	}
}
