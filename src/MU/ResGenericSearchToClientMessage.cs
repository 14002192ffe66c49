/*
 * Message 118111 carrying a count-prefixed list of SearchPlayerInfo beans followed by two bytes,
 * paneltype and sort. Writing emits the list size with writeShort, each bean in list order, then
 * the two bytes; reading takes the count, appends that many decoded beans to playerinfolist, then
 * reads the two bytes.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResGenericSearchToClientMessage : Message
{
	/// <summary>
	/// Created empty with the instance, so writing has a list to count and reading can Add into it
	/// directly.
	/// </summary>
	private List<SearchPlayerInfo> _playerinfolist  = new List<SearchPlayerInfo>();
	private byte _paneltype ;
	private byte _sort ;


	public  ResGenericSearchToClientMessage()
	{
	}

	public List<SearchPlayerInfo> playerinfolist
	{
		get {
				return _playerinfolist;
			}
		set { 
				_playerinfolist = value;
			}
	}

	public byte paneltype
	{
		get {
				return _paneltype;
			}
		set { 
				_paneltype = value;
			}
	}

	public byte sort
	{
		get {
				return _sort;
			}
		set { 
				_sort = value;
			}
	}

	protected override  bool writing()
	{
		writeShort(playerinfolist.Count);
		for(int i = 0 ; i < playerinfolist.Count; i++)
		{
			writeBean(playerinfolist[i]);
		}
		writeByte(paneltype);
		writeByte(sort);
		return true;
	}

	public override  int getId()
	{
		return 118111;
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
		 // For a count of 2, two beans are read before paneltype and sort; a count of 0 goes
		 // straight to the two bytes.
		 int playerinfolist_Count = readShort() ;
		 for(int playerinfolist_i = 0 ; playerinfolist_i < playerinfolist_Count; playerinfolist_i++)
		{
			playerinfolist.Add(this.readBean<SearchPlayerInfo>());
		}
		 paneltype = readByte();
		 sort = readByte();
		return true;
	}
}



}
}
}
