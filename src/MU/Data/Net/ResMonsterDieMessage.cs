/*
 * Monster death result holding the long monster id, a byte die flag, the long killer id and the
 * int skill id of the final hit. These are serialized in that order under id 114108.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 怪物死亡结果消息
	/// <br>攻击者ID，如果外部伤害，为0</br>
	/// </summary>
	public class ResMonsterDieMessage:Message
	{
		private long _monsterId;
		private byte _die;
		private long _killer;
		private int _skillid;
		public ResMonsterDieMessage()
		{
		}
        /// <summary>
        /// 怪物ID
        /// </summary>
		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
        /// <summary>
        /// 死亡标志
        /// </summary>
		public byte die{get { return _die;} set {_die = value;}}
        /// <summary>
        /// 最后攻击怪物的目标
        /// </summary>
		public long killer{get { return _killer;} set {_killer = value;}}
        /// <summary>
        /// 最后攻击怪物的技能ID
        /// </summary>
		public int skillid{get { return _skillid;} set {_skillid = value;}}

		/// <summary>
		/// The byte die sits between the two longs, so reading() must take exactly one byte there
		/// to keep killer and skillid aligned.
		/// </summary>
		protected override bool writing()
		{
			writeLong(monsterId);
			writeByte(die);
			writeLong(killer);
			writeInt(skillid);
			return true;
		}

		public override int getId()
		{
			return 114108;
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
			monsterId = readLong();
			die = readByte();
			killer = readLong();
			skillid = readInt();
			return true;
		}
	}
}
