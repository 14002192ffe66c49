//auto gen, do not modify
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
/// <summary>
/// Message with two int lists, monsterBookId and equipMonsterBookId, plus level and exp between
/// them.
/// </summary>
public class ResGetMonsterBooksMessage : Message {
	// property
	private List<int> _monsterBookId = new List<int>();
	public List<int> monsterBookId {
		get{ return _monsterBookId;}
		set{ _monsterBookId = value;}
	}
	private int _level;
	public int level {
		get{ return _level;}
		set{ _level = value;}
	}
	private long _exp;
	public long exp {
		get{ return _exp;}
		set{ _exp = value;}
	}
	private List<int> _equipMonsterBookId = new List<int>();
	public List<int> equipMonsterBookId {
		get{ return _equipMonsterBookId;}
		set{ _equipMonsterBookId = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Each list is a short count followed by its ints. For example, ids [3,5], level 2, exp 10
		// and equipped [5] write short 2, int 3, int 5, int 2, long 10, short 1, int 5.
		writeShort(monsterBookId.Count);
		for (int i = 0; i < monsterBookId.Count; i++){
			writeInt(monsterBookId[i]);
		}
		writeInt(level);
		writeLong(exp);
		writeShort(equipMonsterBookId.Count);
		for (int i = 0; i < equipMonsterBookId.Count; i++){
			writeInt(equipMonsterBookId[i]);
		}
		return true ;
	}
	
	public override int getId(){
		return 525009;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		// Reads in exactly the order written, appending to both lists. exp is a long here, so it
		// uses readLong.
		int monsterBookId_size = readShort();
		for (int i = 0; i < monsterBookId_size; i++){
			monsterBookId.Add(readInt());
		}
		level = readInt();
		exp = readLong();
		int equipMonsterBookId_size = readShort();
		for (int i = 0; i < equipMonsterBookId_size; i++){
			equipMonsterBookId.Add(readInt());
		}
		return true ;
	}
}
}
