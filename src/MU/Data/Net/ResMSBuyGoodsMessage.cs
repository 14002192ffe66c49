/*
 * Carries two ints, id then num, through the Message base. It uses the same layout as
 * ReqMSBuyGoodsMessage but has its own getId number.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ResMSBuyGoodsMessage
	public class ResMSBuyGoodsMessage : Message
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

		public ResMSBuyGoodsMessage()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.id);
			base.writeInt(this.num);
			return true;
		}

		public override int getId()
		{
			return 741103;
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
		/// Reads in write order. The two ints carry no markers, so swapping these lines would swap
		/// id and num.
		/// </summary>
		protected override bool reading()
		{
			this.id = base.readInt();
			this.num = base.readInt();
			return true;
		}
	}
}
