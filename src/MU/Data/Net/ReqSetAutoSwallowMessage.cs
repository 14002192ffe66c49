/*
 * Switches automatic swallowing on or off. The flag travels as a single bool, written with
 * writeBool and restored with readBool.
 */
namespace MU.Data.Net
{
	public class ReqSetAutoSwallowMessage : Message
	{
		private bool _autoSwallow;
		
		public ReqSetAutoSwallowMessage()
		{
		}
		
		public bool autoSwallow{
			get{
				return _autoSwallow;
			}
			set{ 
				_autoSwallow = value;
			}
		}


		protected override bool writing()
		{
			this.writeBool(this.autoSwallow);
			
			return true;
		}
		public override int getId()
		{
			return 731205;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		protected override bool reading()
		{
			this.autoSwallow=readBool();

			return true;
		}
	}
}
