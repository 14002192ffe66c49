/*
 * Revive message whose whole payload is one nested MonsterInfo bean. It is written with writeBean
 * and rebuilt through readBean<MonsterInfo> under id 114109.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 怪物复活消息
	/// </summary>
	public class ResMonsterReviveMessage:Message
	{
		private MonsterInfo _monster;
		public ResMonsterReviveMessage()
		{
		}

		/// <summary>
		/// 怪物信息
		/// </summary>
		public MonsterInfo monster{get { return _monster;} set {_monster = value;}}

		protected override bool writing()
		{
			writeBean(monster);
			return true;
		}

		public override int getId()
		{
			return 114109;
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
			// reading() replaces the monster reference with the bean it has just read.
			monster = this.readBean<MonsterInfo>();
			return true;
		}
	}
}
