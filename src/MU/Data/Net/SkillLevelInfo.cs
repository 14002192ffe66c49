/*
 * A bean of two ints, key then level, which writing() and reading() handle in that fixed order.
 * Unlike the message classes it has no getId(), so it travels only when another type writes it as
 * a bean.
 */
namespace MU.Data.Net
{
	 public class SkillLevelInfo : Bean
	{
		
		private int _key;
		
		private int _level;
		
		/// <summary>
		/// 快捷栏位
		/// </summary>
		public int key
		{
			get { return _key; }
			set { this._key = value; }
		}
		
		/// <summary>
		/// 策划指定数据
		/// </summary>
		public int level
		{
			get { return _level; }
			set { this._level = value; }
		}

		public SkillLevelInfo(){

		}
		
		protected override bool writing()
		{
			
			writeInt(key);
			
			writeInt(level);
			
			return true;
		}
		
		protected override bool reading()
		{
			
			key = readInt();
			
			level = readInt();
			
			return true;
		}
	}
}
