/*
 * Holds one dropped-goods record and moves it to and from the byte stream through the Bean writing
 * and reading hooks. Both methods handle the fields in the same order and at the same widths, so a
 * change to one must be made in the other. The owner ids travel as a short count followed by that
 * many longs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Data.Net
{ 	public class DropGoodsInfo: Bean
	{  
		private long _dropGoodsId;
		private int _itemModelId;
		private int _num;
		/// <summary>
		/// Starts as an empty list, so writing sends a count of zero when no owners are set and
		/// reading has a list to append to.
		/// </summary>
		private List<long> _ownerId = new List<long>();
		private long _dropTime;
		private int _intensify;
		private int _x;
		private int _y;
		private byte _addition;
		/**
     * 已鉴定暴率
   */
		private byte _knowingAttackpercent;
		private byte _indicator;

		public long dropGoodsId { get { return _dropGoodsId;} set { _dropGoodsId = value; } } 
		public int itemModelId { get { return _itemModelId;} set { _itemModelId = value; } } 
		public int num { get { return _num;} set { _num = value; } } 
		public List<long> ownerId { get { return _ownerId;} set { _ownerId = value; } } 
		public long dropTime { get { return _dropTime;} set { _dropTime = value; } } 
		public int intensify { get { return _intensify;} set { _intensify = value; } } 
		public int x { get { return _x;} set { _x = value; } } 
		public int y { get { return _y;} set { _y = value; } } 
		public byte addition { get { return _addition;} set { _addition = value; } } 
		public byte knowingAttackpercent { get { return _knowingAttackpercent;} set { _knowingAttackpercent = value; } } 
		public byte indicator { get { return _indicator;} set { _indicator = value; } } 
		protected override bool writing()
		{
			writeLong(dropGoodsId);
			writeInt(itemModelId);
			writeInt(num);
			writeShort(ownerId.Count);
			for(int i = 0; i < ownerId.Count; i++)//数组
			{
				writeLong( ownerId[i]);
			}
			writeLong(dropTime);
			writeInt(intensify);
			// x and y are held as ints but sent as shorts, so reading uses readShort at the
			// matching position.
			writeShort(x);
			writeShort(y);
			writeByte(addition);
			writeByte(knowingAttackpercent);
			writeByte(indicator);
			return true;
		}

		protected override bool reading()
		{
			dropGoodsId = readLong();
			itemModelId = readInt();
			num = readInt();
			var size1 = readShort();
			for(int i= 0; i<size1; i++)
			{
				// Ids are appended to the list the object already holds, which is empty on a new
				// instance.
				ownerId.Add(readLong());
			}
			dropTime = readLong();
			intensify = readInt();
			x = readShort();
			y = readShort();
			addition = readByte();
			knowingAttackpercent = readByte();
			indicator = readByte();

			return true;
		}
	}
}
