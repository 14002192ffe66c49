/*
 * A Bean rather than a Message, holding a type byte, a playerName string and an int param2,
 * serialized in that order with no id of its own; it is the list element of messages 737102 and
 * 737103.
 */
using System;


namespace MU
{
namespace Data
{
namespace Net
{
public class TruthAdventureNoticeBean : Bean
{
	private byte _type ;
	private string _playerName ;
	private int _param2 ;


	public TruthAdventureNoticeBean() {}

	public byte type
	{
		get {
				return _type;
			}
		set { 
				_type = value;
			}
	}

	public String playerName
	{
		get {
				return _playerName;
			}
		set { 
				_playerName = value;
			}
	}

	public int param2
	{
		get {
				return _param2;
			}
		set { 
				_param2 = value;
			}
	}

	protected override bool writing()
	{
		writeByte(type);
		writeString(playerName);
		writeInt(param2);
		return true;
	}

	protected override bool reading()
	{
		type = readByte();
		playerName = readString();
		param2 = readInt();
		return true;
	}
}



}
}
}
