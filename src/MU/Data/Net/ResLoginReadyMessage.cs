/*
 * Carries a login endpoint (ip and port), a server id, a password, a list of ints and a server
 * name as one message with id 810015. reading mirrors writing field by field, so both must keep
 * the same order.
 */
namespace MU.Data.Net
{

    public class ResLoginReadyMessage : Message
    {
		
		private string _ip;
		
		private int _port;
		
		private int _serverId;
		
		private string _password;
		
		private System.Collections.Generic.List<int> _commands = new System.Collections.Generic.List<int>();
		
		private string _serverName;
		
		public ResLoginReadyMessage()
		{
		}
		
		public string ip
		{
			get
			{
				return _ip;
			}
			set
			{
				_ip = value;
			}
		}
		
		public int port
		{
			get
			{
				return _port;
			}
			set
			{
				_port = value;
			}
		}
		
		public int serverId
		{
			get
			{
				return _serverId;
			}
			set
			{
				_serverId = value;
			}
		}
		
		public string password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}
		
		public System.Collections.Generic.List<int> commands
		{
			get
			{
				return _commands;
			}
			set
			{
				_commands = value;
			}
		}
		
		public string serverName
		{
			get
			{
				return _serverName;
			}
			set
			{
				_serverName = value;
			}
		}
		
		/// <summary>
		/// Field order here must match reading exactly. The list goes out as a short count followed
		/// by one int per entry, for example two entries become a short 2 then two ints.
		/// </summary>
		protected override bool writing()
		{
			writeString(ip);
			writeInt(port);
			writeInt(serverId);
			writeString(password);
			writeShort(commands.Count);
			for (System.Int32 i = 0; (i < commands.Count); i = (i + 1)
						)
			{
				writeInt(commands[i]);
			}
			writeString(serverName);
			return true;
		}
		
		
		public override int getId()
		{
			return 810015;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		
		protected override bool reading()
		{
			ip = readString();
			port = readInt();
			serverId = readInt();
			password = readString();
			// Counts down from the short count just read. A zero or negative count adds nothing,
			// and entries are appended to whatever the list already holds.
			for (System.Int32 i = readShort(); (i > 0); i = (i - 1)
						)
			{
				commands.Add(readInt());
			}
			serverName = readString();
			return true;
		}
    }

}
