/*
 * A request carrying a single byte, focus, written with writeByte and read with readByte. getId
 * always returns 100208, and getQueue and getServer return null.
 */
namespace MU.Data.Net{
public class ReqLoseFocusMessage : Message {
	private byte _focus;
	
	public byte focus {
		get {
			return _focus;
		}
		set{
			this._focus = value;
			}
	}
	
	public ReqLoseFocusMessage () {

	}


	protected override bool writing() {
		writeByte(focus);
		return true;

	}
	
	public override int getId() {
		return 100208;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		focus = readByte();
		return true;
	}
}
}
