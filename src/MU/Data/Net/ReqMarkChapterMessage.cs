/*
 * A request carrying a single int, chapter, written and read as one int. getId returns 736051, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqMarkChapterMessage : Message
	{


		private int _chapter;

		public ReqMarkChapterMessage(){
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
			return 736051;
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
