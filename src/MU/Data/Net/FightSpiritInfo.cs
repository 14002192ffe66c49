/*
 * Serializes a type and num int pair as one entry of ArrowInfo's fightspiritList; writing and
 * reading keep the same field order, type first then num.
 */
namespace MU.Data.Net
{
	public class FightSpiritInfo : Bean
	{
		public FightSpiritInfo()
		{
		}
		
		private int _type;
		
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
		
		private int _num;
		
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
		
		protected override bool writing()
		{
			this.writeInt(this.type);
			this.writeInt(this.num);
			return true;
		}
		
		protected override bool reading()
		{
			this.type = this.readInt();
			this.num = this.readInt();
			return true;
		}
	}
}
