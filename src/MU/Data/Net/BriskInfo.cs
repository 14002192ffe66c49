/*
 * Carries per-entry state (id, progress, totality, score, cool time and three flags) and
 * serializes it field by field through the Bean hooks. writing and reading use the same order, so
 * a round trip restores every property.
 */
namespace MU.Data.Net
{
	public class BriskInfo : Bean
	{


		private int _id;
	    private int _progress;
	    private int _totality;
	    private int _score;
	    private bool _isDot;
	    private bool _isComplete;
	    private bool _isOpen;
	    private int _coolTime;

		public BriskInfo(){
		}

		public int id {
			set{this._id = value;}
			get{return this._id;}
		}

		public int progress {
			set{this._progress = value;}
			get{return this._progress;}
		}

		public int totality {
			set{this._totality = value;}
			get{return this._totality;}
		}

		public int score {
			set{this._score = value;}
			get{return this._score;}
		}

		public bool isDot {
			set{this._isDot = value;}
			get{return this._isDot;}
		}

		public bool isComplete {
			set{this._isComplete = value;}
			get{return this._isComplete;}
		}

		public bool isOpen {
			set{this._isOpen = value;}
			get{return this._isOpen;}
		}

		public int coolTime {
			set{this._coolTime = value;}
			get{return this._coolTime;}
		}

		/// <summary>
		/// The order is four ints, then three bools, then coolTime as a final int. reading must
		/// consume the same sequence.
		/// </summary>
		protected override bool writing(){
			writeInt(id);
			writeInt(progress);
			writeInt(totality);
			writeInt(score);
			writeBool(isDot);
			writeBool(isComplete);
			writeBool(isOpen);
			writeInt(coolTime);
			return true;
		}

		/// <summary>
		/// Assigns through the public setters, so each property ends up with the value read at its
		/// position.
		/// </summary>
		protected override bool reading(){
			id = readInt();
			progress = readInt();
			totality = readInt();
			score = readInt();
			isDot = readBool();
			isComplete = readBool();
			isOpen = readBool();
			coolTime = readInt();
			return true;
		}
		
	}
}
