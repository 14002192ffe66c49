/*
 * Carries maxShield, stage and star as three ints in that order. writing() and reading() use the
 * same sequence, so reordering one side without the other swaps values on the wire.
 */
namespace MU.Data.Net
{
	public class ResShieldAdvancedMessage : Message
	{
		
		private int _maxShield = 0;
		private int _stage = 0;
		private int _star = 0;

		public ResShieldAdvancedMessage()
		{
		}

		public int maxShield
		{ 
			set {this._maxShield = value;}
			get { return this._maxShield;}
		}
		public int stage
		{ 
			set {this._stage = value;}
			get { return this._stage;}
		}
		public int star
		{ 
			set {this._star = value;}
			get { return this._star;}
		}

		protected override bool writing()
		{

				writeInt(maxShield);
				writeInt(stage);
				writeInt(star);
				return true;
		
		}

		public override int getId()
		{
			return 744103;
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
		/// Assigns through the properties in the same order writing() emitted the values.
		/// </summary>
		protected override bool reading()
		{

				maxShield = readInt();
				stage = readInt();
				star = readInt();
				return true;
		}
	}
}
