/*
 * Packs modelId, a single byte dead and reviveTime into the stream in that order, and reads them
 * back the same way.
 */
namespace MU.Data.Net
{
	public class BHPanelBean : Bean
	{
		private int _modelId;
		private byte _dead;
		private int _reviveTime;
		public BHPanelBean()
		{
		}
		public int modelId
		{
			set
			{
				this._modelId = value;
			}
			get
			{
				return this._modelId;
			}
		}
		public byte dead
		{
			set
			{
				this._dead = value;
			}
			get
			{
				return this._dead;
			}
		}
		public int reviveTime
		{
			set
			{
				this._reviveTime = value;
			}
			get
			{
				return this._reviveTime;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.modelId);
			// dead is a byte field written with the byte call, so the middle value uses a
			// different call from the ints on either side.
			base.writeByte(this.dead);
			base.writeInt(this.reviveTime);
			return true;
		}
		protected override bool reading()
		{
			this.modelId = base.readInt();
			this.dead = base.readByte();
			this.reviveTime = base.readInt();
			return true;
		}
	}
}
