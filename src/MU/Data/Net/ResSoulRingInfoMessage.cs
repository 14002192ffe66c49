/*
 * Holds four scalar values and serializes them through the Message helpers in a fixed order:
 * modelId as int, active as bool, level as int and exp as long, with reading consuming them in
 * that same order.
 */
namespace MU.Data.Net
{
	public class ResSoulRingInfoMessage : Message
	{
		private int _modelId;

		private bool _active;

		private int _level;

		private long _exp;

		public ResSoulRingInfoMessage()
		{
		}

		public int modelId
		{
			get
			{
				return this._modelId;
			}
			set
			{
				this._modelId = value;
			}
		}

		public bool active
		{
			get
			{
				return this._active;
			}
			set
			{
				this._active = value;
			}
		}

		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		public long exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		/// <summary>
		/// Changing the order or type of any write here needs the same change in reading, or later
		/// fields decode from the wrong place.
		/// </summary>
		protected override bool writing()
		{
			base.writeInt(this.modelId);
			base.writeBool(this.active);
			base.writeInt(this.level);
			base.writeLong(this.exp);
			return true;
		}

		public override int getId()
		{
			return 733112;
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
			this.modelId = base.readInt();
			this.active = base.readBool();
			this.level = base.readInt();
			this.exp = base.readLong();
			return true;
		}
	}
}
