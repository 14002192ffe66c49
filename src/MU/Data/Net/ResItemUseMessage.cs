//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message carrying a list of ItemUseInfo beans, unlike ResItemUseChangeMessage, which carries a
/// single bean.
/// </summary>
public class ResItemUseMessage : Message {
	// property
	private List<ItemUseInfo> _useInfos = new List<ItemUseInfo>();
	public List<ItemUseInfo> useInfos {
		get{ return _useInfos;}
		set{ _useInfos = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Writes a short count followed by each bean.
		writeShort(useInfos.Count);
		for (int i = 0; i < useInfos.Count; i++){
			writeBean(useInfos[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 104116;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		// Entries are appended to useInfos.
		int useInfos_size = readShort();
		for (int i = 0; i < useInfos_size; i++){
			useInfos.Add(readBean<ItemUseInfo>());
		}
		return true ;
	}
}
}
