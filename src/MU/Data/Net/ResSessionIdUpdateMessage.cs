/*
 * A response carrying one string, sessionId, which writing sends with writeString and reading
 * restores with readString. getId returns 100001, and the other two accessors return null.
 */
namespace MU.Data.Net{
public class ResSessionIdUpdateMessage : Message {
	private string _sessionId;
	
	public string sessionId {
		get {
			return _sessionId;
		}
		set{
			this._sessionId = value;
			}
	}
	
	public ResSessionIdUpdateMessage () {

	}


	protected override bool writing() {
		writeString(sessionId);
		return true;

	}
	
	public override int getId() {
		return 100001;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		sessionId = readString();
		return true;
	}
}
}
