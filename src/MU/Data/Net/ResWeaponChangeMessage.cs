/*
 * Weapon change notice with the long personId, the int weaponId and two bytes, weaponStreng then
 * pos, serialized in that order under id 101118. ResWingChangeMessage uses the same property names
 * and layout under a different id.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 仙剑改变
	/// </summary>
	public class ResWeaponChangeMessage:Message
	{
		private long _personId;
		private int _weaponId;
		private byte _weaponStreng;
		private byte _pos;
        public ResWeaponChangeMessage()
        {

        }
		/// <summary>
		/// 玩家ID
		/// </summary>
        public long personId{ get{ return _personId; } set{ _personId = value; } }
		/// <summary>
		/// 当前武器
		/// </summary>
        public int weaponId{ get{ return _weaponId; } set{ _weaponId = value; } }
		/// <summary>
		/// 武器强化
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
			// The two trailing bytes must keep their order in both methods, because swapping them
			// would exchange weaponStreng and pos without any read error.
			writeByte(weaponStreng);
			writeByte(pos);
			return true;
        }

		public override int getId()
		{
			return 101118;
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
			personId = readLong();
			weaponId = readInt();
			weaponStreng = readByte();
			pos = readByte();
			return true;
		}
	}
}
