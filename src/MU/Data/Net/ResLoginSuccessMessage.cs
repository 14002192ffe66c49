/*
 * A response carrying three ints, mapId, serverId and extraPram, written and read in that order.
 * All three share one width, so swapping two of them in only one override would put values in the
 * wrong properties without shifting the rest. getId returns 100102.
 */
namespace MU.Data.Net{
public class ResLoginSuccessMessage : Message {
	private int _mapId;
	private int _serverId;
	private int _extraPram;
	
	public int mapId {
		get {
			return _mapId;
		}
		set{
			this._mapId = value;
			}
	}
	public int serverId {
		get {
			return _serverId;
		}
		set{
			this._serverId = value;
			}
	}
	public int extraPram {
		get {
			return _extraPram;
		}
		set{
			this._extraPram = value;
			}
	}
	
	public ResLoginSuccessMessage () {

	}


	protected override bool writing() {
		writeInt(mapId);
		writeInt(serverId);
		writeInt(extraPram);
		return true;

	}
	
	public override int getId() {
		return 100102;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		mapId = readInt();
		serverId = readInt();
		extraPram = readInt();
		return true;
	}
}
}
