/*
 * A request message whose payload is one int, chapter, written and read as a single int. getId
 * returns the fixed id 736050, while getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqChapterCheckMessage : Message
	{


		private int _chapter;

		public ReqChapterCheckMessage(){
		}

		public int chapter {
			set{
				this._chapter = value;
			}get{
				return this._chapter;
			}
		}

		protected override bool writing(){
			writeInt(chapter);
			return true;
		}

		public override int getId(){
			return 736050;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			chapter = readInt();
			return true;
		}
		
	}
}
