/*
 * Player position message whose whole payload is one nested Position bean under id 101701. It is
 * written with writeBean, and on read it is replaced by the result of readBean<Position>.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 玩家位置信息
	/// </summary>
	public class ResSynPlayerPositionMessage:Message
	{
		private Position _position;
        public ResSynPlayerPositionMessage()
        {

        }
		/// <summary>
		/// 坐标
		/// </summary>
        public Position position{ get{ return _position; } set{ _position = value; } }
		protected override bool writing()
        {
			writeBean(position);
			return true;
        }

		public override int getId()
		{
			return 101701;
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
			position = this.readBean<Position>();
			return true;
		}
	}
}
