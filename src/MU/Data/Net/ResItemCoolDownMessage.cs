//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message carrying a list of ItemCoolDown beans.
/// </summary>
public class ResItemCoolDownMessage : Message {
	// property
	private List<ItemCoolDown> _itemCoolDowns = new List<ItemCoolDown>();
	public List<ItemCoolDown> itemCoolDowns {
		get{ return _itemCoolDowns;}
		set{ _itemCoolDowns = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// A short count comes first, then each bean. An empty list sends only the count.
		writeShort(itemCoolDowns.Count);
		for (int i = 0; i < itemCoolDowns.Count; i++){
			writeBean(itemCoolDowns[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 104118;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		// Entries are appended to itemCoolDowns, so a fresh instance ends up holding exactly the
		// decoded beans.
		int itemCoolDowns_size = readShort();
		for (int i = 0; i < itemCoolDowns_size; i++){
			itemCoolDowns.Add(readBean<ItemCoolDown>());
		}
		return true ;
	}
}
}
