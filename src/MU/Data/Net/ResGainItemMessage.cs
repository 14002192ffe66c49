//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message carrying a list of GainItemInfo beans followed by one byte, takeup.
/// </summary>
public class ResGainItemMessage : Message {
	// property
	private List<GainItemInfo> _gainItems = new List<GainItemInfo>();
	public List<GainItemInfo> gainItems {
		get{ return _gainItems;}
		set{ _gainItems = value;}
	}
	private byte _takeup;
	public byte takeup {
		get{ return _takeup;}
		set{ _takeup = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// A short count comes first, then each item through writeBean. takeup is written after all
		// items.
		writeShort(gainItems.Count);
		for (int i = 0; i < gainItems.Count; i++){
			writeBean(gainItems[i]);
		}
		writeByte(takeup);
		return true ;
	}
	
	public override int getId(){
		return 104113;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		int gainItems_size = readShort();
		for (int i = 0; i < gainItems_size; i++){
			gainItems.Add(readBean<GainItemInfo>());
		}
		// takeup can only be read once the loop has consumed every item, because it sits after the
		// list in the stream.
		takeup = readByte();
		return true ;
	}
}
}
