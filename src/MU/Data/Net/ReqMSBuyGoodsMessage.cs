/*
 * Sends two ints, id then num, through the Message base and tags itself with a fixed number from
 * getId.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqMSBuyGoodsMessage
	public class ReqMSBuyGoodsMessage : Message
	{
		private int _id;

		private int _num;

		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public int num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
			}
		}

		public ReqMSBuyGoodsMessage()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.id);
			base.writeInt(this.num);
			return true;
		}

		/// <summary>
		/// ResMSBuyGoodsMessage has the same two fields but returns a different number here. This
		/// value is what tells the two apart.
		/// </summary>
		public override int getId()
		{
			return 741003;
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
			this.id = base.readInt();
			this.num = base.readInt();
			return true;
		}
	}
}
