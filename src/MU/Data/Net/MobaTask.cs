/*
 * Holds five ints, qid, type, progress, totality and status, and moves them through the Bean base
 * in that order on both write and read.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.MobaTask
	public class MobaTask : Bean
	{
		private int _qid;

		private int _type;

		/// <summary>
		/// progress and totality are stored as given. This class neither compares them nor clamps
		/// progress to totality.
		/// </summary>
		private int _progress;

		private int _totality;

		private int _status;

		public int qid
		{
			get
			{
				return this._qid;
			}
			set
			{
				this._qid = value;
			}
		}

		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public int progress
		{
			get
			{
				return this._progress;
			}
			set
			{
				this._progress = value;
			}
		}

		public int totality
		{
			get
			{
				return this._totality;
			}
			set
			{
				this._totality = value;
			}
		}

		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		public MobaTask()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.qid);
			base.writeInt(this.type);
			base.writeInt(this.progress);
			base.writeInt(this.totality);
			base.writeInt(this.status);
			return true;
		}

		/// <summary>
		/// All five reads use the int reader, so the order alone keeps each value in its own field.
		/// </summary>
		protected override bool reading()
		{
			this.qid = base.readInt();
			this.type = base.readInt();
			this.progress = base.readInt();
			this.totality = base.readInt();
			this.status = base.readInt();
			return true;
		}
	}
}
