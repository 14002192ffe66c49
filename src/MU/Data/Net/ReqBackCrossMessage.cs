/*
 * A request message whose whole payload is the single int teleporIdt. getId returns the fixed id
 * 800016, and both getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqBackCrossMessage : Message
	{

		private int _teleporIdt;

		public ReqBackCrossMessage(){
		}

		public int teleporIdt {
			set{
				this._teleporIdt = value;
			}get{
				return this._teleporIdt;
			}
		}

		protected override bool writing(){
			writeInt(teleporIdt);
			return true;
		}

		public override int getId(){
			return 800016;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			teleporIdt = readInt();
			return true;
		}
		
	}
}
