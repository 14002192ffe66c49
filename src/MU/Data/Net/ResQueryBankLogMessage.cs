//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message whose playerName property holds a list of BankLogInfo entries, not a single name.
/// </summary>
public class ResQueryBankLogMessage : Message {
	// property
	private List<BankLogInfo> _playerName = new List<BankLogInfo>();
	public List<BankLogInfo> playerName {
		get{ return _playerName;}
		set{ _playerName = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Writes a short count, then each BankLogInfo through writeBean. Each entry contributes a
		// string and two ints.
		writeShort(playerName.Count);
		for (int i = 0; i < playerName.Count; i++){
			writeBean(playerName[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 510202;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		// Appends the decoded entries to playerName.
		int playerName_size = readShort();
		for (int i = 0; i < playerName_size; i++){
			playerName.Add(readBean<BankLogInfo>());
		}
		return true ;
	}
}
}
