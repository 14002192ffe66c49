/*
 * A response carrying one bool, success, sent with writeBool and read with readBool. getId returns
 * 100002, and getQueue and getServer return null for every instance.
 */
namespace MU.Data.Net{
public class ResSessionIDFailedMessage : Message {
	private bool _success;
	
	public bool success {
		get {
			return _success;
		}
		set{
			this._success = value;
			}
	}
	
	public ResSessionIDFailedMessage () {

	}


	protected override bool writing() {
		writeBool(success);
		return true;

	}
	
	public override int getId() {
		return 100002;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		success = readBool();
		return true;
	}
}
}
