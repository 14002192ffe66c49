/*
 * A response carrying a single ip string, moved by writeString and readString. getId returns
 * 100103, and getQueue and getServer return null.
 */
namespace MU.Data.Net{
public class ResSubstituteMessage : Message {
	private string _ip;
	
	public string ip {
		get {
			return _ip;
		}
		set{
			this._ip = value;
			}
	}
	
	public ResSubstituteMessage () {

	}


	protected override bool writing() {
		writeString(ip);
		return true;

	}
	
	public override int getId() {
		return 100103;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		ip = readString();
		return true;
	}
}
}
