/**
 * 怪物技能预警消息.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// Serializes a long monster id, an int skill id, an int angle, the owner Position bean and a
	/// list of target Position beans, under id 114114.
	/// </summary>
	public class ResWarningMessage:Message
	{
		private long _monsterId;
		private int _skillId;
		private int _angle;
		private Position _ownerPos;
		private List<Position> _targetPos = new List<Position>();
		public ResWarningMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int skillId{get { return _skillId;} set {_skillId = value;}}
		public int angle{get { return _angle;} set {_angle = value;}}
		public Position ownerPos{get { return _ownerPos;} set {_ownerPos = value;}}
		public List<Position> targetPos{get { return _targetPos;} set {_targetPos = value;}}

		protected override bool writing()
		{
			writeLong(monsterId);
			writeInt(skillId);
			writeInt(angle);
			writeBean(ownerPos);
			
			// Target positions go out after the single ownerPos bean, as a short count followed by
			// each Position bean.
			writeShort(targetPos.Count);
			for(int i1=0;i1<targetPos.Count;i1++)
			{
				writeBean(targetPos[i1]);
			}
			return true;
		}

		public override int getId()
		{
			return 114114;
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
			skillId = readInt();
			angle = readInt();
			ownerPos = this.readBean<Position>();
			
			var length1 = readShort();
			for(int i1=0;i1<length1;i1++)
			{
				// Target positions are appended in wire order to the list, which the field
				// initializer starts empty, so a count of zero leaves it empty.
				targetPos.Add(this.readBean<Position>());
			}
			return true;
		}
	}
}
