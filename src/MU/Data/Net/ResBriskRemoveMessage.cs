/*
 * A message whose body is one int, q_id, written and read as a single int. getId returns 732103,
 * while getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResBriskRemoveMessage : Message
	{


	    private int _q_id;

	    public ResBriskRemoveMessage(){
		}

	    public int q_id {
			set{
				this._q_id = value;
			}get{
				return this._q_id;
			}
		}

		protected override bool writing(){
		    writeInt(q_id);
			return true;
		}

		public override int getId(){
			return 732103;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    q_id = readInt();
			return true;
		}
		
	}
}
