namespace MU.Data.Net
{
	/// <summary>
	/// 100314: sent by the gate after a character is created, for the SDK create-role report.
	/// Fields in the order SelNetLogic reads them: playerId, playerName.
	/// </summary>
	public class ResRolesCreateReportToGateMessage : Message
	{
		private long _playerId;

		public long playerId
		{
			get { return this._playerId; }
			set { this._playerId = value; }
		}

		private string _playerName;

		public string playerName
		{
			get { return this._playerName; }
			set { this._playerName = value; }
		}

		protected override bool writing()
		{
			this.writeLong(this.playerId);
			this.writeString(this.playerName);
			return true;
		}

		protected override bool reading()
		{
			this.playerId = this.readLong();
			this.playerName = this.readString();
			return true;
		}

		public override int getId()
		{
			return 100314;
		}
	}
}
