/*
 * Holds a name string and three ints (quality, suiteId and modelId) and moves them through the
 * Bean base. writing sends the string first and the ints after it, and reading takes them back in
 * the same sequence.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ItemNameParam
	public class ItemNameParam : Bean
	{
		private string _name;

		private int _quality;

		private int _suiteId;

		private int _modelId;

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public int quality
		{
			get
			{
				return this._quality;
			}
			set
			{
				this._quality = value;
			}
		}

		public int suiteId
		{
			get
			{
				return this._suiteId;
			}
			set
			{
				this._suiteId = value;
			}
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

		public ItemNameParam()
		{
		}

		protected override bool writing()
		{
			base.writeString(this.name);
			base.writeInt(this.quality);
			base.writeInt(this.suiteId);
			base.writeInt(this.modelId);
			return true;
		}

		/// <summary>
		/// The string must be read before the ints because writing put it first.
		/// </summary>
		protected override bool reading()
		{
			this.name = base.readString();
			this.quality = base.readInt();
			this.suiteId = base.readInt();
			this.modelId = base.readInt();
			return true;
		}
	}
}
