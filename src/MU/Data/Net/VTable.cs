/*
 * Describes one server endpoint entry: server id, name, ip string, port, and the isMain and
 * isLocal flags. These are serialized as an int, two strings, an int and two bools.
 */
namespace MU.Data.Net
{
	public class VTable : Bean
	{


		private int _serverId;
	    private string _name;
	    private string _ip;
	    private int _port;
	    private bool _isMain;
	    private bool _isLocal;

	    public VTable(){
		}

		public bool isLocal {
			set{
				this._isLocal = value;
			}get{
				return this._isLocal;
			}
		}

		public bool isMain {
			set{
				this._isMain = value;
			}get{
				return this._isMain;
			}
		}

		public int serverId {
			set{
				this._serverId = value;
			}get{
				return this._serverId;
			}
		}

		public string name {
			set{
				this._name = value;
			}get{
				return this._name;
			}
		}

		public string ip {
			set{
				this._ip = value;
			}get{
				return this._ip;
			}
		}

		public int port {
			set{
				this._port = value;
			}get{
				return this._port;
			}
		}

		/// <summary>
		/// The wire order is serverId, name, ip, port, isMain, isLocal, which differs from the
		/// order the properties are declared in. reading uses the same wire order.
		/// </summary>
		protected override bool writing(){
			writeInt(serverId);
			writeString(name);
			writeString(ip);
			writeInt(port);
			writeBool(isMain);
			writeBool(isLocal);
			return true;
		}

		protected override bool reading(){
			serverId = readInt();
			name = readString();
			ip = readString();
			port = readInt();
			isMain = readBool();
			isLocal = readBool();
			return true;
		}
		
	}
}
