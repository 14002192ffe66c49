/*
 * Has the same fields and layout as the client-bound name change message (player id, new name,
 * result byte), but getId returns 103319 instead.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResChangePlayerNameToGameMessage : Message
	{
		private long _playerId;
		private string _newName;
		private byte _result;
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		public string newName
		{
			get { return _newName; }
			set { _newName = value; }
		}
		public byte result
		{
			get { return _result; }
			set { _result = value; }
		}

		public ResChangePlayerNameToGameMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeString(newName);
			writeByte(result);
			return true;
		}

		public override int getId()
		{
			return 103319;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		/// <summary>
		/// Reads long, string, byte to mirror writing, so any change to the order must be made in
		/// both methods.
		/// </summary>
		protected override bool reading()
		{
			playerId = readLong();
			newName = readString();
			result = readByte();
			return true;
		}
	}
}
