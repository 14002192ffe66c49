/*
 * A response carrying createServerId as an int, userId as a string and reason as a byte. writing
 * and reading keep that order, int, string, byte, so the one-byte reason comes last. getId returns
 * 100311, and getQueue and getServer return null.
 */
namespace MU.Data.Net{
public class ResLoginCharacterFailedMessage : Message {
	private int _createServerId;
	private string _userId;
	private byte _reason;
	
	public int createServerId {
		get {
			return _createServerId;
		}
		set{
			this._createServerId = value;
			}
	}
	public string userId {
		get {
			return _userId;
		}
		set{
			this._userId = value;
			}
	}
	public byte reason {
		get {
			return _reason;
		}
		set{
			this._reason = value;
			}
	}
	
	public ResLoginCharacterFailedMessage () {

	}


	protected override bool writing() {
		writeInt(createServerId);
		writeString(userId);
		writeByte(reason);
		return true;

	}
	
	public override int getId() {
		return 100311;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		createServerId = readInt();
		userId = readString();
		reason = readByte();
		return true;
	}
}
}
