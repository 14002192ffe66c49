/*
 * A message whose body is one int, score, written with writeInt and read with readInt. getId
 * returns 731008, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResGetBriskLineMessage : Message
	{

		private int _score;

		public ResGetBriskLineMessage(){
		}

		public int score {
			set{
				this._score = value;
			}get{
				return this._score;
			}
		}

		protected override bool writing(){
			writeInt(score);
			return true;
		}

		public override int getId(){
			return 731008;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			score = readInt();
			return true;
		}
		
	}
}
