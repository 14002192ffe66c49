//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Request carrying a list of long ids in itemid.
/// </summary>
public class ReqResolveMonsterBookMessage : Message {
	// property
	private List<long> _itemid = new List<long>();
	public List<long> itemid {
		get{ return _itemid;}
		set{ _itemid = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The count is written first as a short, then each id as a long. An empty list writes only
		// the count.
		writeShort(itemid.Count);
		for (int i = 0; i < itemid.Count; i++){
			writeLong(itemid[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 525209;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		// Entries are appended to itemid, so decoding into a fresh instance yields exactly the ids
		// that were sent.
		int itemid_size = readShort();
		for (int i = 0; i < itemid_size; i++){
			itemid.Add(readLong());
		}
		return true ;
	}
}
}
