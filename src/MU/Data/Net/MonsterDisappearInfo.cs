using UnityEngine;

namespace MU.Data.Net
{ 	public class MonsterDisappearInfo: Bean
	{  
		private long _monsterId;
		/**
     * <br> For WS2: 0死亡不爆装备但有影响 1死亡丢弃装备 2回收(不影响)
     * <br> For Client: 0死亡不掉装备不影响 1死亡隐藏 2回收
   */
		private byte _mark;

		public long monsterId { get { return _monsterId;} set { _monsterId = value; } } 
		public byte mark { get { return _mark;} set { _mark = value; } } 
		/// <summary>
		/// The id goes first, then the mark byte, whose meaning differs between server and client.
		/// </summary>
		protected override bool writing()
		{
			writeLong(monsterId);
			writeByte(mark);
			return true;
		}

		protected override bool reading()
		{
			monsterId = readLong();
			mark = readByte();

			return true;
		}
	}
}
