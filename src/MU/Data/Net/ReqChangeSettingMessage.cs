/*
 * Sends or receives a single setting string, the same kind of field that ArtifactInfo carries
 * last. writing and reading each handle only that string, so the body is exactly one string.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ReqChangeSettingMessage : Message {
		
		
		
		private string _setting;
		public string setting {
			get {
				return _setting;
			}
			set {
				_setting = value;
			}
		}
		
		protected override bool writing(){
			writeString(setting);
			return true;
		}
		
		public override int getId() {
			return 511217;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			setting = readString();
			return true;
		}
		
	}
}
