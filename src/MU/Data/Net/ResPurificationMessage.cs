/*
 * Message with a byte actionId, a long personId, two ints (skillModelId and angle) and a list of
 * PurificationInfo beans. writing emits the four scalar fields, then a short count and each bean;
 * reading restores the scalars in the same order and then appends that many beans to fightTargets.
 * getId returns 630302.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResPurificationMessage:Message
	{
		private byte _actionId;
		private long _personId;
		private int _skillModelId;
		private int _angle;
		private List<PurificationInfo> _fightTargets = new List<PurificationInfo>();
		public ResPurificationMessage()
		{
		}
		
		public byte actionId
		{
			get
			{
				return this._actionId;
			}
			set
			{
				this._actionId = value;
			}
		}
		
		public long personId
		{
			get
			{
				return this._personId;
			}
			set
			{
				this._personId = value;
			}
		}
		
		public int skillModelId
		{
			get
			{
				return this._skillModelId;
			}
			set
			{
				this._skillModelId = value;
			}
		}
		
		public int angle
		{
			get
			{
				return this._angle;
			}
			set
			{
				this._angle = value;
			}
		}
		
		public List<PurificationInfo> fightTargets
		{
			get
			{
				return this._fightTargets;
			}
			set
			{
				this._fightTargets = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.actionId);
			base.writeLong(this.personId);
			base.writeInt(this.skillModelId);
			// skillModelId comes before angle here, the reverse of
			// ResFightPostionBroadcastMessage, which writes angle first; both are ints, so code
			// copied between the two classes needs care.
			base.writeInt(this.angle);
			base.writeShort(this.fightTargets.Count);
			for (int i = 0; i < this.fightTargets.Count; i++)
			{
				base.writeBean(this.fightTargets[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 630302;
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
			this.actionId = base.readByte();
			this.personId = base.readLong();
			this.skillModelId = base.readInt();
			this.angle = base.readInt();
			// The count is read only after all four scalars.
			int fightTargetCount = base.readShort();
			for (int i = 0; i < fightTargetCount; i++)
			{
				this.fightTargets.Add(this.readBean<PurificationInfo>(0f));
			}
			return true;
		}
	}
}
