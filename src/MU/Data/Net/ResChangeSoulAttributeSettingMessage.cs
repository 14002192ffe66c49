/*
 * Answers a swallow setting change with one int setting. It uses the same one-int layout as the
 * matching request, and reading takes back exactly what writing sends.
 */
namespace MU.Data.Net
{
	public class ResChangeSoulAttributeSettingMessage : Message
	{
		private int _swallowSetting;
		
		public ResChangeSoulAttributeSettingMessage()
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
			return 731407;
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
