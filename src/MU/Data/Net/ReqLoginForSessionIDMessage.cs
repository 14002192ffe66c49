/*
 * A login request built from a session id string, sId as a long and kId as an int. writing emits
 * the string, the long and the int in that order, and reading mirrors it. getId returns 100211,
 * and the queue and server accessors return null.
 */
namespace MU.Data.Net{
public class ReqLoginForSessionIDMessage : Message {
	private string _sessionId;
	private long _sId;
	private int _kId;
	
	public string sessionId {
		get {
			return _sessionId;
		}
		set{
			this._sessionId = value;
			}
	}
	public long sId {
		get {
			return _sId;
		}
		set{
			this._sId = value;
			}
	}
	public int kId {
		get {
			return _kId;
		}
		set{
			this._kId = value;
			}
	}
	
	public ReqLoginForSessionIDMessage () {

	}


	protected override bool writing() {
		writeString(sessionId);
		writeLong(sId);
		writeInt(kId);
		return true;

	}
	
	public override int getId() {
		return 100211;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		sessionId = readString();
		sId = readLong();
		kId = readInt();
		return true;
	}
}
}
