//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message with an int itemReasons followed by a list of ItemReasonsInfo beans.
/// </summary>
public class ResGetItemReasonsMessage : Message {
	// property
	private int _itemReasons;
	public int itemReasons {
		get{ return _itemReasons;}
		set{ _itemReasons = value;}
	}
	private List<ItemReasonsInfo> _itemReasonsInfoList = new List<ItemReasonsInfo>();
	public List<ItemReasonsInfo> itemReasonsInfoList {
		get{ return _itemReasonsInfoList;}
		set{ _itemReasonsInfoList = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The int comes before the list's short count. For example, itemReasons 7 with two entries
		// writes int 7, short 2, then the two beans.
		writeInt(itemReasons);
		writeShort(itemReasonsInfoList.Count);
		for (int i = 0; i < itemReasonsInfoList.Count; i++){
			writeBean(itemReasonsInfoList[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 104214;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		itemReasons = readInt();
		// The count is read only after itemReasons, and entries are appended to the existing list.
		int itemReasonsInfoList_size = readShort();
		for (int i = 0; i < itemReasonsInfoList_size; i++){
			itemReasonsInfoList.Add(readBean<ItemReasonsInfo>());
		}
		return true ;
	}
}
}
