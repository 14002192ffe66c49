/*
 * Carries a player id, a recharge gold amount and a recharge time. Writing and reading handle them
 * in the same order, long, int, long, so the two methods stay in step.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ReqSyncPlayerRechargeMessage : Message
	{
		private long _playerId;
		private int _rechargeGold;
		private long _rechargeTime;
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		public int rechargeGold
		{
			get { return _rechargeGold; }
			set { _rechargeGold = value; }
		}
		public long rechargeTime
		{
			get { return _rechargeTime; }
			set { _rechargeTime = value; }
		}

		public ReqSyncPlayerRechargeMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(rechargeGold);
			writeLong(rechargeTime);
			return true;
		}

		public override int getId()
		{
			return 542302;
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
		/// The field order here has to match writing, or rechargeGold would take bytes that were
		/// meant for the time.
		/// </summary>
		protected override bool reading()
		{
			playerId = readLong();
			rechargeGold = readInt();
			rechargeTime = readLong();
			return true;
		}
	}
}
