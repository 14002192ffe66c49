/*
 * A request carrying an int dungeonId and a one-byte type. getId returns 135001, and getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqEnterCrossDungeonMessage : Message
	{


		private int _dungeonId;
	    private byte _type;

	    public ReqEnterCrossDungeonMessage(){
		}

		public int dungeonId {
			set{
				this._dungeonId = value;
			}get{
				return this._dungeonId;
			}
		}

	    public byte type {
			set{
				this._type = value;
			}get{
				return this._type;
			}
		}
	    /// <summary>
	    /// type is a byte written with writeByte, so only values from 0 to 255 fit. reading takes
	    /// the int first, then the byte.
	    /// </summary>
	    protected override bool writing(){
		    writeInt(dungeonId);
		    writeByte(type);
		    return true;
		}

		public override int getId(){
			return 135001;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    dungeonId = readInt();
		    type = readByte();
		    return true;
		}
		
	}
}
