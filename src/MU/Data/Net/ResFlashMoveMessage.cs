/*
 * Describes a flash move with three fields: the moving player's long id, the int skill template
 * used, and a target Position bean. writing() sends the long, then the int, then the bean through
 * writeBean. reading() rebuilds them in the same order, creating the Position with
 * readBean<Position>(). getId() returns 601100, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResFlashMoveMessage : Message
	{
		
		private long _playerId;
		
		private int _skillModel;
		
		private Position _position;
		
		/// <summary>
		/// 玩家ID
		/// </summary>
		public long playerId
		{
			get { return _playerId; }
			set { this._playerId = value; }
		}
		
		/// <summary>
		/// 技能ID
		/// </summary>
		public int skillModel
		{
			get { return _skillModel; }
			set { this._skillModel = value; }
		}
		
		/// <summary>
		/// 目标位置
		/// </summary>
		public Position position
		{
			get { return _position; }
			set { this._position = value; }
		}

		public ResFlashMoveMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeLong(playerId);
			
			writeInt(skillModel);

			writeBean(position);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 601100;
		}
		
		public String getQueue()
		{
		    return null;
		}
        public String getServer()
        {
            return null;
        }
		
		protected override bool reading()
		{
			
			playerId = readLong();

			skillModel = readInt();

			position = readBean<Position>();
			
			return true;
		}
	}
}
