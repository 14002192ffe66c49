/*
 * A platform login request with eleven fields. Seven are strings: platform, name, password,
 * mobile, mobileSN, imei and version. Four are ints: serverId, pid, sdk and gid. writing and
 * reading walk them in one fixed order, with serverId second and pid, sdk and gid in a run before
 * version, so the two overrides must stay in step field for field. getId returns 100212.
 */
namespace MU.Data.Net{
public class ReqPlatformLoginMessage : Message {
	
	/** 平台标识 */
	private string _platform;
	/** 服务器编号 */
	private int _serverId;
	/** 手机用户名 */
	private string _name;
	/** 密码 */
	private string _password;
	/** 手机手机号码 */
	private string _mobile;
	/** 手机唯一序列号 */
	private string _mobileSN;
	/** 国际移动设备识别码 */
	private string _imei;
	/** 手机渠道号 */
	private int _pid;
	/** sdk版本 */
	private int _sdk;
	/** android gid */
	private int _gid;
	/** 资源文件版本号 */
	private string _version;
	
	public string platform {
		get {
			return _platform;
		}
		set{
			this._platform = value;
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
	public string name {
		get {
			return _name;
		}
		set{
			this._name = value;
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
	public string mobile {
		get {
			return _mobile;
		}
		set{
			this._mobile = value;
			}
	}
	public string mobileSN {
		get {
			return _mobileSN;
		}
		set{
			this._mobileSN = value;
			}
	}
	public string imei {
		get {
			return _imei;
		}
		set{
			this._imei = value;
			}
	}
	public int pid {
		get {
			return _pid;
		}
		set{
			this._pid = value;
			}
	}
	public int sdk {
		get {
			return _sdk;
		}
		set{
			this._sdk = value;
			}
	}
	public int gid {
		get {
			return _gid;
		}
		set{
			this._gid = value;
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
	
	public ReqPlatformLoginMessage () {

	}


	/// <summary>
	/// The order on the wire is platform, serverId, name, password, mobile, mobileSN, imei, pid,
	/// sdk, gid, version. Reading a string in an int slot, or an int in a string slot, would
	/// misalign every field after it.
	/// </summary>
	protected override bool writing() {
		writeString(platform);
		writeInt(serverId);
		writeString(name);
		writeString(password);
		writeString(mobile);
		writeString(mobileSN);
		writeString(imei);
		writeInt(pid);
		writeInt(sdk);
		writeInt(gid);
		writeString(version);
		return true;

	}
	
	public override int getId() {
		return 100212;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	/// <summary>
	/// Reads back in exactly the order writing uses. The last string, version, comes after the
	/// three ints.
	/// </summary>
	protected override bool reading() {
		platform = readString();
		serverId = readInt();
		name = readString();
		password = readString();
		mobile = readString();
		mobileSN = readString();
		imei = readString();
		pid = readInt();
		sdk = readInt();
		gid = readInt();
		version = readString();
		return true;
	}
}
}
