/*
 * Holds a red packet: index and diamond ints, followed by a list of ItemInfo beans with its count
 * in front. writing emits index, diamond, count and then the items, and reading consumes them in
 * that order.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 红包详情
	///活动
	/// </summary>
	public class Redpack : Bean
	{
		private int _index;
		private int _diamond;
		private List<ItemInfo> _items = new List<ItemInfo>();
		public Redpack()
		{
		}

		public int index
		{
			get{
				return _index;
			}
			set{
				_index = value;
			}
		}

		public int diamond
		{
			get{
				return _diamond;
			}
			set{
				_diamond = value;
			}
		}

		public List<ItemInfo> items
		{
			get{
				return _items;
			}
			set{
				_items = value;
			}
		}


		protected override bool writing(){
			writeInt(index);
			writeInt(diamond);
			writeShort(items.Count);
			for(int i=0;  i< items.Count;i++){
				writeBean(items[i]);
			}
			return true;
		}

		protected override bool reading(){
			index = readInt();
			diamond = readInt();
			// The count comes from readShort. Each loop step appends one ItemInfo to items without
			// clearing existing entries, and a zero or negative count adds nothing.
			int itemsSize = readShort();
			for(int i=0;  i< itemsSize;i++){
				items.Add(this.readBean<ItemInfo>());
			}
			return true;
		}
	}
}
