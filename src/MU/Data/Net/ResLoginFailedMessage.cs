/*
 * A response carrying a single byte reason, so its values range from 0 to 255. writing and reading
 * move just that byte, and getId returns 100106.
 */
namespace MU.Data.Net{
public class ResLoginFailedMessage : Message {
	private byte _reason;
	
	public byte reason {
		get {
			return _reason;
		}
		set{
			this._reason = value;
			}
	}
	
	public ResLoginFailedMessage () {

	}


	protected override bool writing() {
		writeByte(reason);
		return true;

	}
	
	public override int getId() {
		return 100106;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		reason = readByte();
		return true;
	}
}
}
