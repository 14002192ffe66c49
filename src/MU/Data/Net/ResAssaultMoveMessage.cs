/*
 * Carries an assault-move event made of six fields: a byte action, the acting player's long id, a
 * long target id, an int skill template, a nested Position and a byte die flag. writing() and
 * reading() go through these fields in the same order. The Position is encoded by writeBean and
 * decoded by readBean<Position>(), so its own data sits between skillModel and die. getId()
 * returns 770001, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResAssaultMoveMessage : Message
	{
		
		private byte _actionId;
		
		private long _playerId;

		private long _targetId;
		
		private int _skillModel;
		
		private Position _position;
		
		private byte _die;
		
		/// <summary>
		/// 当前动作
		/// </summary>
		public byte actionId
		{
			get { return _actionId; }
			set { this._actionId = value; }
		}
		
		/// <summary>
		/// 玩家ID
		/// </summary>
		public long playerId
		{
			get { return _playerId; }
			set { this._playerId = value; }
		}

		/// <summary>
		/// 目标ID
		/// </summary>
		public long targetId
		{
			get { return _targetId; }
			set { this._targetId = value; }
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
		
		/// <summary>
		/// 死亡
		/// </summary>
		public byte die
		{
			get { return _die; }
			set { this._die = value; }
		}

		public ResAssaultMoveMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeByte(actionId);

			writeLong(playerId);

			writeLong(targetId);

			writeInt(skillModel);

			// die is written only after the whole Position bean, so reading() must finish
			// readBean<Position>() before it takes the die byte.
			writeBean(position);

			writeByte(die);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770001;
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
			
			actionId = readByte();

			playerId = readLong();

			targetId = readLong();

			skillModel = readInt();

			position = readBean<Position>();

			die = readByte();
			
			return true;
		}
	}
}
