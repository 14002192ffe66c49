/*
 * Carries an alliance invitation of five fields and converts it to and from the byte stream of the
 * Message base class. writing and reading handle the fields in the same order, so changing one
 * without the other breaks decoding.
 */
namespace MU.Data.Net{
	public class ResInviteAllianceMessage : Message
	{
		private long _guildId;
		private string _guildName;
		private int _associationSort;
		private string _serverName;
		private int _warGrade;
		public ResInviteAllianceMessage()
		{
		}

		public long guildId
		{
			get
			{
				return this._guildId;
			}
			set
			{
				this._guildId = value;
			}
		}
		public string guildName
		{
			get
			{
				return this._guildName;
			}
			set
			{
				this._guildName = value;
			}
		}
		public int associationSort
		{
			get
			{
				return this._associationSort;
			}
			set
			{
				this._associationSort = value;
			}
		}
		public string serverName
		{
			get
			{
				return this._serverName;
			}
			set
			{
				this._serverName = value;
			}
		}

		public int warGrade
		{
			get
			{
				return this._warGrade;
			}
			set
			{
				this._warGrade = value;
			}
		}
		protected override bool writing()
		{
			// Field order here is the wire layout: long, string, int, string, int.
			this.writeLong(guildId);
			this.writeString(guildName);
			this.writeInt(associationSort);
			this.writeString(serverName);
			this.writeInt(warGrade);
			// Returning true reports a completed write to the base class.
			return true;
		}

		public override int getId()
		{
			// Fixed identifier that this message type reports for itself.
			return 730358;
		}

		public string getQueue()
		{
			// Both getQueue and getServer return null.
			return null;
		}

		public string getServer()
		{
			return null;
		}

		protected override bool reading()
		{
			// Reads back in exactly the order writing emits.
			this.guildId = this.readLong();
			this.guildName = this.readString();
			this.associationSort = this.readInt();
			this.serverName = this.readString();
			this.warGrade = this.readInt();
			return true;
		}
	}
}
