/*
 * A response carrying one byte, reason, so its value lies between 0 and 255. It is written with
 * writeByte and read with readByte, and getId returns 100104 for every instance.
 */
namespace MU.Data.Net{
public class ResCreateFailedMessage : Message {
	private byte _reason;
	
	public byte reason {
		get {
			return _reason;
		}
		set{
			this._reason = value;
			}
	}
	
	public ResCreateFailedMessage () {

	}


	protected override bool writing() {
		writeByte(reason);
		return true;

	}
	
	public override int getId() {
		return 100104;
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
