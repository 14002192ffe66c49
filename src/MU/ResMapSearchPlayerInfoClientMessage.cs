/*
 * Message 118109 carrying a list of InvitePlayerInfo beans followed by one type byte. Writing
 * sends the list size with writeShort, then each bean in order, then type; reading takes the
 * count, appends that many beans to mapplayerinfo, then reads type.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResMapSearchPlayerInfoClientMessage : Message
{
	private List<InvitePlayerInfo> _mapplayerinfo  = new List<InvitePlayerInfo>();
	private byte _type ;


	public  ResMapSearchPlayerInfoClientMessage()
	{
	}

	public List<InvitePlayerInfo> mapplayerinfo
	{
		get {
				return _mapplayerinfo;
			}
		set { 
				_mapplayerinfo = value;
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

	protected override  bool writing()
	{
		writeShort(mapplayerinfo.Count);
		for(int i = 0 ; i < mapplayerinfo.Count; i++)
		{
			writeBean(mapplayerinfo[i]);
		}
		writeByte(type);
		return true;
	}

	public override  int getId()
	{
		return 118109;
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
		 // A count of 0 adds nothing and moves straight on to the type byte.
		 int mapplayerinfo_Count = readShort() ;
		 for(int mapplayerinfo_i = 0 ; mapplayerinfo_i < mapplayerinfo_Count; mapplayerinfo_i++)
		{
			mapplayerinfo.Add(this.readBean<InvitePlayerInfo>());
		}
		 type = readByte();
		return true;
	}
}



}
}
}
