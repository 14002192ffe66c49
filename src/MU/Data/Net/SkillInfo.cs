/*
 * Defines a skill record that other messages carry as a bean, as SkillAddMessage does through
 * readBean<SkillInfo>(). writing() emits a long id, then three ints for template, level and
 * remaining cooldown, then a byte type. reading() restores the fields in the same order, so this
 * sequence fixes the bean's layout. Unlike the message classes, it has only writing() and
 * reading() and no getId(), getQueue() or getServer().
 */
namespace MU.Data.Net
{
	 public class SkillInfo : Bean
	{
		
		private long _skillId;
		
		private int _skillModelId;
		
		private int _skillLevel;
		
		private int _skillCDTime;
		
		private byte _type;
		
		/// <summary>
		/// 技能编号
		/// </summary>
		public long skillId
		{
			get { return _skillId; }
			set { this._skillId = value; }
		}
		
		/// <summary>
		/// 技能模版编号
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}
		
		/// <summary>
		/// 技能等级
		/// </summary>
		public int skillLevel
		{
			get { return _skillLevel; }
			set { this._skillLevel = value; }
		}
		
		/// <summary>
		/// 剩余CD 秒
		/// </summary>
		public int skillCDTime
		{
			get { return _skillCDTime; }
			set { this._skillCDTime = value; }
		}
		
		/// <summary>
		/// 技能类型
		/// </summary>
		public byte type
		{
			get { return _type; }
			set { this._type = value; }
		}

		public SkillInfo(){

		}
		
		protected override bool writing()
		{
			
			writeLong(skillId);
			
			writeInt(skillModelId);
			
			writeInt(skillLevel);
			
			writeInt(skillCDTime);
			
			// type is the last field and the only one-byte field. SkillAddMessage writes its own
			// separate type byte before this whole bean.
			writeByte(type);
			
			return true;
		}
		
		protected override bool reading()
		{
			
			skillId = readLong();
			
			skillModelId = readInt();
			
			skillLevel = readInt();
			
			skillCDTime = readInt();
			
			type = readByte();
			
			return true;
		}
	}
}
