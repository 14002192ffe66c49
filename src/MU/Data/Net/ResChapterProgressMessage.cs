/*
 * A message carrying three ints: currChapter, increase and progress. getId returns 736151, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResChapterProgressMessage : Message
	{

		private int _currChapter;
	    private int _increase;
	    private int _progress;

	    public ResChapterProgressMessage(){
		}

		public int currChapter {
			set{
				this._currChapter = value;
			}get{
				return this._currChapter;
			}
		}

		public int increase {
			set{
				this._increase = value;
			}get{
				return this._increase;
			}
		}

	    public int progress {
			set{
				this._progress = value;
			}get{
				return this._progress;
			}
		}

		/// <summary>
		/// The order is currChapter, increase, then progress, and reading takes them back in that
		/// order. All three are ints written one after another.
		/// </summary>
		protected override bool writing(){
		    writeInt(currChapter);
		    writeInt(increase);
		    writeInt(progress);
			return true;
		}

		public override int getId(){
			return 736151;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    currChapter = readInt();
		    increase = readInt();
		    progress = readInt();
			return true;
		}
		
	}
}
