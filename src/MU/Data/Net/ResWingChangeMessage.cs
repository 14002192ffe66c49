/*
 * Wing change notice that reuses the weapon-style property names: the long personId, the int
 * weaponId, then the bytes weaponStreng and pos, all under id 542102. The layout is identical to
 * ResWeaponChangeMessage, so only the id tells the two apart.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 使用翅膀
	/// </summary>
	public class ResWingChangeMessage:Message
	{
		private long _personId;
		private int _weaponId;
		private byte _weaponStreng;
		private byte _pos;
        public ResWingChangeMessage()
        {

        }
		/// <summary>
		/// 玩家ID
		/// </summary>
        public long personId{ get{ return _personId; } set{ _personId = value; } }
		/// <summary>
		/// 当前翅膀
		/// </summary>
        public int weaponId{ get{ return _weaponId; } set{ _weaponId = value; } }
		/// <summary>
		/// 翅膀强化
		/// </summary>
        public byte weaponStreng{ get{ return _weaponStreng; } set{ _weaponStreng = value; } }
        /// <summary>
        /// 道具位置
        /// </summary>
        public byte pos { get { return _pos; } set { _pos = value; } }
		protected override bool writing()
        {
			writeLong(personId);
			writeInt(weaponId);
			writeByte(weaponStreng);
			writeByte(pos);
			return true;
        }

		public override int getId()
		{
			return 542102;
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
			// Fields are read back in the order writing() emitted them. For example, the byte
			// after the int fills weaponStreng and the last byte fills pos.
			personId = readLong();
			weaponId = readInt();
			weaponStreng = readByte();
			pos = readByte();
			return true;
		}
	}
}
