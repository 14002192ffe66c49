/*
 * Message 740102 carrying a long playerId, a playerName string and two bytes, type and vipid, in
 * that order.
 */
using System;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResVIPAnnounceMessage : Message
{
	private long _playerId ;
	private string _playerName ;
	private byte _type ;
	private byte _vipid ;


	public  ResVIPAnnounceMessage()
	{
	}

	public long playerId
	{
		get {
				return _playerId;
			}
		set { 
				_playerId = value;
			}
	}

	/// <summary>
	/// Declared as System.String, the same type as the string field behind it.
	/// </summary>
	public String playerName
	{
		get {
				return _playerName;
			}
		set { 
				_playerName = value;
			}
	}

	public byte type
	{
		get {
				return _type;
			}
		set { 
				_type = value;
			}
	}

	public byte vipid
	{
		get {
				return _vipid;
			}
		set { 
				_vipid = value;
			}
	}

	protected override  bool writing()
	{
		writeLong(playerId);
		// The string sits between fixed-width fields, so type and vipid are reached only after
		// readString has consumed the whole name.
		writeString(playerName);
		writeByte(type);
		writeByte(vipid);
		return true;
	}

	public override  int getId()
	{
		return 740102;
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
		 playerId = readLong();
		 playerName = readString();
		 type = readByte();
		 vipid = readByte();
		return true;
	}
}



}
}
}
