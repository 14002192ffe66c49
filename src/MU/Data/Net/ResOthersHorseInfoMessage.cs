/*
 * Carries another player's horse state: a player id, a display layer, a status byte and an info
 * bean. Writing and reading handle these four fields in the same order, so the two methods must
 * change together.
 */
using System;


namespace MU.Data.Net
{
	// !!!! 自动生成，不要手动修改 !!!!
	
	public class ResOthersHorseInfoMessage: Message
	{
		
		private long _playerId;
		private int _displayLayer;
		private byte _status;
		private OthersHorseInfo _info;
		
		public long playerId 
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	
		public int displayLayer 
		{
			get { return _displayLayer; }
			set { _displayLayer = value; }
		}
	
		public byte status 
		{
			get { return _status; }
			set { _status = value; }
		}
	
		public OthersHorseInfo info 
		{
			get { return _info; }
			set { _info = value; }
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(displayLayer);
			writeByte(status);
			// The bean is written last, and reading expects it right after the status byte.
			writeBean(info);
			return true;
		}

		public override int getId()
		{
			return 126111;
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
			displayLayer = readInt();
			status = readByte();
			info = readBean<OthersHorseInfo>();
			return true;
		}

	}
}
