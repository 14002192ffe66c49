/*
 * Carries an effect's id, skill model id, position and direction, sent as one long followed by
 * four ints. reading takes the fields in the order writing sends them, so the two methods must
 * change together.
 */
using UnityEngine;

namespace MU.Data.Net
{ 	public class EffectInfo: Bean
	{  
		private long _effectId;
		private int _skillModelId;
		private int _x;
		private int _y;
		private int _direction;

		public long effectId { get { return _effectId;} set { _effectId = value; } } 
		public int skillModelId { get { return _skillModelId;} set { _skillModelId = value; } } 
		public int x { get { return _x;} set { _x = value; } } 
		public int y { get { return _y;} set { _y = value; } } 
		public int direction { get { return _direction;} set { _direction = value; } } 
		protected override bool writing()
		{
			writeLong(effectId);
			writeInt(skillModelId);
			// Here x and y go out as full ints, not as shorts as in the other position records.
			writeInt(x);
			writeInt(y);
			writeInt(direction);
			return true;
		}

		protected override bool reading()
		{
			effectId = readLong();
			skillModelId = readInt();
			x = readInt();
			y = readInt();
			direction = readInt();

			return true;
		}
	}
}
