/*
 * Holds one card's index, state and fuZi value plus a nested AwardsInfo bean, serialized as three
 * ints followed by that bean. Reading takes the fields back in exactly the order writing emits
 * them, so changing one side means changing the other. ResDoFlopMessage and ResFlopDataMessage
 * both embed this bean.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class CardInfo:Bean
	{
		private int _index;
		private int _state;
		private int _fuZi;
		private AwardsInfo _awardsInfo;
		public CardInfo()
		{
		}
		
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}
		
		public int fuZi
		{
			get
			{
				return this._fuZi;
			}
			set
			{
				this._fuZi = value;
			}
		}
		
		public AwardsInfo awardsInfo
		{
			get
			{
				return this._awardsInfo;
			}
			set
			{
				this._awardsInfo = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.index);
			base.writeInt(this.state);
			base.writeInt(this.fuZi);
			base.writeBean(this.awardsInfo);
			return true;
		}
		
		protected override bool reading()
		{
			this.index = base.readInt();
			this.state = base.readInt();
			this.fuZi = base.readInt();
			// The nested rewards bean comes last, matching its position in writing.
			this.awardsInfo = this.readBean<AwardsInfo>(0f);
			return true;
		}
	}
}
