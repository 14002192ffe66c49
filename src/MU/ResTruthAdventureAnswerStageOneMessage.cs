/*
 * Message 737105 carrying a count-prefixed list of ratio bytes and then a countdown byte. Writing
 * sends the list size with writeShort, each byte, then countdown; reading takes the count, appends
 * that many bytes to ratio, then reads countdown.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResTruthAdventureAnswerStageOneMessage : Message
{
	private List<byte> _ratio  = new List<byte>();
	private byte _countdown ;


	public  ResTruthAdventureAnswerStageOneMessage()
	{
	}

	public List<byte> ratio
	{
		get {
				return _ratio;
			}
		set { 
				_ratio = value;
			}
	}

	public byte countdown
	{
		get {
				return _countdown;
			}
		set { 
				_countdown = value;
			}
	}

	protected override  bool writing()
	{
		writeShort(ratio.Count);
		for(int i = 0 ; i < ratio.Count; i++)
		{
			writeByte(ratio[i]);
		}
		writeByte(countdown);
		return true;
	}

	public override  int getId()
	{
		return 737105;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	protected override  bool reading()
	{
		 // With a count of 3, three ratio bytes are read and the byte after them becomes
		 // countdown.
		 int ratio_Count = readShort() ;
		 for(int ratio_i = 0 ; ratio_i < ratio_Count; ratio_i++)
		{
			ratio.Add(readByte());
		}
		 countdown = readByte();
		return true;
	}
}



}
}
}
