/*
 * Message with a long playerId, an int skillId and two lists: long targetIds and Position beans in
 * targetPos. Each list is written as a short count followed by its items, ids first and positions
 * second, and reading consumes the same sequence and appends into both lists. getId returns
 * 102109.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResTriggerSkillMessage:Message
	{
		private long _playerId;
		private int _skillId;
		private List<long> _targetIds = new List<long>();
		private List<Position> _targetPos = new List<Position>();
		public ResTriggerSkillMessage()
		{
		}
		
		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}
		
		public int skillId
		{
			get
			{
				return this._skillId;
			}
			set
			{
				this._skillId = value;
			}
		}
		
		public List<long> targetIds
		{
			get
			{
				return this._targetIds;
			}
			set
			{
				this._targetIds = value;
			}
		}
		
		public List<Position> targetPos
		{
			get
			{
				return this._targetPos;
			}
			set
			{
				this._targetPos = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeInt(this.skillId);
			base.writeShort(this.targetIds.Count);
			for (int i = 0; i < this.targetIds.Count; i++)
			{
				base.writeLong(this.targetIds[i]);
			}
			// The position count follows the last id, so the reader can find it only after
			// consuming every id.
			base.writeShort(this.targetPos.Count);
			for (int j = 0; j < this.targetPos.Count; j++)
			{
				base.writeBean(this.targetPos[j]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 102109;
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
			this.playerId = base.readLong();
			this.skillId = base.readInt();
			int targetIdCount = base.readShort();
			for (int i = 0; i < targetIdCount; i++)
			{
				this.targetIds.Add(base.readLong());
			}
			// Example: 2 ids and 1 position read as count 2, two longs, count 1, then one Position
			// bean through readBean.
			int targetPosCount = base.readShort();
			for (int j = 0; j < targetPosCount; j++)
			{
				this.targetPos.Add(this.readBean<Position>(0f));
			}
			return true;
		}
	}
}
