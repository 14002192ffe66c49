/*
 * Response message with an int successIndex, an int cost and one nested CardInfo bean, which
 * itself carries an AwardsInfo. writing emits the two ints and then the card; reading restores
 * them in that order and builds the card through readBean.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResDoFlopMessage:Message
	{
		private int _successIndex;
		private int _cost;
		private CardInfo _cardInfo;
		public ResDoFlopMessage()
		{
		}
		
		public int successIndex
		{
			get
			{
				return this._successIndex;
			}
			set
			{
				this._successIndex = value;
			}
		}
		
		public int cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		
		public CardInfo cardInfo
		{
			get
			{
				return this._cardInfo;
			}
			set
			{
				this._cardInfo = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.successIndex);
			base.writeInt(this.cost);
			// The card bean, with its nested awards, is written whole after the two ints.
			base.writeBean(this.cardInfo);
			return true;
		}
		
		public override int getId()
		{
			return 129202;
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
			this.successIndex = base.readInt();
			this.cost = base.readInt();
			this.cardInfo = this.readBean<CardInfo>(0f);
			return true;
		}
	}
}
