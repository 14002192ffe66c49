/*
 * Pairs an int dungeonId with an int appraise and serializes them as two ints in that order. Here
 * dungeonId is an int, unlike the long dungeonId in DungeonBean, TempleBean and TrainBean, so
 * those values cannot be moved between them without a width check.
 */
namespace MU.Data.Net
{
	public class RaidAppraiseBean : Bean
	{
		private int _dungeonId;
		private int _appraise;
		public RaidAppraiseBean()
		{
		}
		public int dungeonId
		{
			set
			{
				this._dungeonId = value;
			}
			get
			{
				return this._dungeonId;
			}
		}
		public int appraise
		{
			set
			{
				this._appraise = value;
			}
			get
			{
				return this._appraise;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.dungeonId);
			base.writeInt(this.appraise);
			return true;
		}
		protected override bool reading()
		{
			this.dungeonId = base.readInt();
			this.appraise = base.readInt();
			return true;
		}
	}
}
