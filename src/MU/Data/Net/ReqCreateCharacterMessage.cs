/*
 * Message with id 100203 carrying a character-creation payload: name, three byte fields, icon, the
 * long en1 and a level int. writing and reading run through the seven fields in the same order,
 * with strings at the first and fifth positions, so the reader must match string, byte, byte,
 * byte, string, long, int exactly. getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqCreateCharacterMessage : Message
	{
		public ReqCreateCharacterMessage()
		{
		}
		
		private string _name;
		
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		
		private byte _sex;
		
		public byte sex
		{
			get
			{
				return this._sex;
			}
			set
			{
				this._sex = value;
			}
		}
		
		private byte _job;
		
		public byte job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
			}
		}
		
		private byte _auto;
		
		public byte auto
		{
			get
			{
				return this._auto;
			}
			set
			{
				this._auto = value;
			}
		}
		
		private string _icon;
		
		public string icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}
		
		private long _en1;
		
		public long en1
		{
			get
			{
				return this._en1;
			}
			set
			{
				this._en1 = value;
			}
		}
		
		private int _level;
		
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeString(this.name);
			// sex, job and auto are bytes, so each holds values from 0 to 255 only.
			this.writeByte(this.sex);
			this.writeByte(this.job);
			this.writeByte(this.auto);
			this.writeString(this.icon);
			this.writeLong(this.en1);
			// level is the last field and the only int.
			this.writeInt(this.level);
			return true;
		}
		
		public override int getId()
		{
			return 100203;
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
			this.name = this.readString();
			this.sex = this.readByte();
			this.job = this.readByte();
			this.auto = this.readByte();
			this.icon = this.readString();
			this.en1 = this.readLong();
			this.level = this.readInt();
			return true;
		}
	}
}
