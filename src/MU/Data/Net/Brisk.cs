/*
 * Holds one entry's id, progress, value, status and open flag, and serializes them through the
 * Bean hooks as four ints followed by one bool.
 */
namespace MU.Data.Net
{
	public class Brisk : Bean
	{

			private int _id;
	    private int _progress;
	    private int _value;
	    private int _status;
	    private bool _isOpen;

		public Brisk(){
		}

		public int id {
			set{this._id = value;}
			get{return this._id;}
		}

		public int progress {
			set{this._progress = value;}
			get{return this._progress;}
		}

		public int value {
			set{this._value = value;}
			get{return this._value;}
		}

		public int status {
			set{this._status = value;}
			get{return this._status;}
		}

		public bool isOpen {
			set{this._isOpen = value;}
			get{return this._isOpen;}
		}

		/// <summary>
		/// reading consumes the fields in exactly this order, so any change here must be mirrored
		/// there or every later field is misaligned.
		/// </summary>
		protected override bool writing(){
			writeInt(id);
			writeInt(progress);
			writeInt(value);
			writeInt(status);
			writeBool(isOpen);
			return true;
		}

		protected override bool reading(){
			id = readInt();
			progress = readInt();
			value = readInt();
			status = readInt();
			isOpen = readBool();
			return true;
		}
		
	}
}
