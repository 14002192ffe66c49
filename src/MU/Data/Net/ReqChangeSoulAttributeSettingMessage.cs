/*
 * Holds one int swallow setting for a request. writing sends it as a single int and reading reads
 * one int back, so both sides must keep this one-field layout.
 */
namespace MU.Data.Net
{
	public class ReqChangeSoulAttributeSettingMessage : Message
	{
		private int _swallowSetting;
		
		public ReqChangeSoulAttributeSettingMessage()
		{
		}
		
		public int swallowSetting{
			get{
				return _swallowSetting;
			}
			set{ 
				_swallowSetting = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.swallowSetting);
			
			return true;
		}
		public override int getId()
		{
			return 731207;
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
			this.swallowSetting=readInt();

			return true;
		}
	}
}
