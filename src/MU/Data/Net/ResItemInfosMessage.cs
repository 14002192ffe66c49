//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message with an int cellNum followed by a list of ItemInfo beans.
/// </summary>
public class ResItemInfosMessage : Message {
	// property
	private int _cellNum;
	public int cellNum {
		get{ return _cellNum;}
		set{ _cellNum = value;}
	}
	private List<ItemInfo> _items = new List<ItemInfo>();
	public List<ItemInfo> items {
		get{ return _items;}
		set{ _items = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// cellNum precedes the list's short count. For example, cellNum 40 with three items writes
		// int 40, short 3, then three beans.
		writeInt(cellNum);
		writeShort(items.Count);
		for (int i = 0; i < items.Count; i++){
			writeBean(items[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 104101;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		cellNum = readInt();
		// The count is read after cellNum, and items are appended to the existing list.
		int items_size = readShort();
		for (int i = 0; i < items_size; i++){
			items.Add(readBean<ItemInfo>());
		}
		return true ;
	}
}
}
