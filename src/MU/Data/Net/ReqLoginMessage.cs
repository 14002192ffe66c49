/*
 * A login request carrying a server id and three strings. writing sends serverId as an int, then
 * password, name and version as strings, and reading takes them back the same way. The order on
 * the wire follows the field declarations, so moving a field in writing requires the same move in
 * reading. getId returns 100201.
 */
namespace MU.Data.Net{
public class ReqLoginMessage : Message {
	
	/** 服务器编号 */
	private int _serverId;
	/** 密码 */
	private string _password;
	/** 用户名 */
	private string _name;
	/** 资源文件版本号 */
	private string _version;
	
	public int serverId {
		get {
			return _serverId;
		}
		set{
			this._serverId = value;
			}
	}
	public string password {
		get {
			return _password;
		}
		set{
			this._password = value;
			}
	}
	public string name {
		get {
			return _name;
		}
		set{
			this._name = value;
			}
	}
	public string version {
		get {
			return _version;
		}
		set{
			this._version = value;
			}
	}
	
	public ReqLoginMessage () {

	}


	protected override bool writing() {
		writeInt(serverId);
		writeString(password);
		writeString(name);
		writeString(version);
		return true;

	}
	
	public override int getId() {
		return 100201;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		serverId = readInt();
		password = readString();
		name = readString();
		version = readString();
		return true;
	}
}
}
