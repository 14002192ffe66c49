/*
 * A reply of two ints: score first, then item model id.
 */
namespace MU.Data.Net
{
	public class ResExchangeMessage : Message
	{
		private int _score;
		private int _itemModelId;
		public ResExchangeMessage()
		{
		}
		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				_score = value;
			}
		}

		public int itemModelId
		{
			get
			{
				return _itemModelId;
			}
			set
			{
				_itemModelId = value;
			}
		}

		/// <summary>
		/// Both fields are ints, so reordering them here without the same change in reading() would
		/// swap the values silently.
		/// </summary>
		protected override bool writing()
		{
			writeInt(score);
			writeInt(itemModelId);
			return true;
		}

		public override int getId() { return 528213; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			score = readInt();
			itemModelId = readInt();
			return true;
		}
	}
}
