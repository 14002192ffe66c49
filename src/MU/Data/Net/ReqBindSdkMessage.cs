/*
 * Message with id 600301 that carries one integer: writing sends it as a single int, and reading
 * reads it back into the same property.
 */
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;


namespace MU.Data.Net {
	public class ReqBindSdkMessage : Message {
		
		
		private int _type;
		
		
		
		public ReqBindSdkMessage() {
		}
		
		public    int  type 
        {
            get{ return _type; }
            set{ _type = value; }
        }
		
		protected override bool writing() {
			writeInt(this.type);
			return true;
		}
		public override int getId() {
			return 600301;
		}
		public string getQueue() {
			return null;
		}
		public string getServer() {
			return null;
		}
		/// <summary>
		/// Reads exactly the one int that writing sends, so both sides stay in step.
		/// </summary>
		protected override bool reading() {
			type = readInt();
			return true;
		}
	}
}
