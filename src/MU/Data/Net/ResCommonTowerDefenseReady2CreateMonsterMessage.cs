/*
 * Carries three ints, dungeonPrototype, type and leftTime, serialized in that order, and reports
 * its fixed message id from getId.
 */
namespace MU.Data.Net
{
	public class ResCommonTowerDefenseReady2CreateMonsterMessage : Message
	{
		private int _dungeonPrototype;
		private int _type;
		private int _leftTime;
		public ResCommonTowerDefenseReady2CreateMonsterMessage()
		{
		}
		public int dungeonPrototype
		{
			set
			{
				this._dungeonPrototype = value;
			}
			get
			{
				return this._dungeonPrototype;
			}
		}
		public int type
		{
			set
			{
				this._type = value;
			}
			get
			{
				return this._type;
			}
		}
		public int leftTime
		{
			set
			{
				this._leftTime = value;
			}
			get
			{
				return this._leftTime;
			}
		}
		protected override bool writing()
		{
			// All three values are ints, so the payload is a fixed run of three int writes.
			// Reordering them in only one method would swap dungeonPrototype, type or leftTime
			// without any error.
			base.writeInt(this.dungeonPrototype);
			base.writeInt(this.type);
			base.writeInt(this.leftTime);
			return true;
		}
		public override int getId()
		{
			return 700196;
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
			this.dungeonPrototype = base.readInt();
			this.type = base.readInt();
			this.leftTime = base.readInt();
			return true;
		}
	}
}
