/*
 * Message 118110 carrying three lists: membernamelist of strings, membernamelv of ints and
 * membernameline of bytes. Each goes out as its own writeShort count followed by its items, in
 * that list order, and reading rebuilds them by appending to the lists created with the instance.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResMapSearchMemberNameClientMessage : Message
{
	private List<string> _membernamelist  = new List<string>();
	/// <summary>
	/// Nothing ties this list's count to membernamelist's; each list is sized and sent on its own,
	/// so their lengths may differ.
	/// </summary>
	private List<int> _membernamelv  = new List<int>();
	private List<byte> _membernameline  = new List<byte>();


	public  ResMapSearchMemberNameClientMessage()
	{
	}

	public List<string> membernamelist
	{
		get {
				return _membernamelist;
			}
		set { 
				_membernamelist = value;
			}
	}

	public List<int> membernamelv
	{
		get {
				return _membernamelv;
			}
		set { 
				_membernamelv = value;
			}
	}

	public List<byte> membernameline
	{
		get {
				return _membernameline;
			}
		set { 
				_membernameline = value;
			}
	}

	protected override  bool writing()
	{
		writeShort(membernamelist.Count);
		for(int i = 0 ; i < membernamelist.Count; i++)
		{
			writeString(membernamelist[i]);
		}
		writeShort(membernamelv.Count);
		for(int i = 0 ; i < membernamelv.Count; i++)
		{
			// Level values go out with writeShort and come back with readShort even though the
			// list holds ints.
			writeShort(membernamelv[i]);
		}
		writeShort(membernameline.Count);
		for(int i = 0 ; i < membernameline.Count; i++)
		{
			writeByte(membernameline[i]);
		}
		return true;
	}

	public override  int getId()
	{
		return 118110;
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
		 // For names [a, b], levels [5] and an empty line list, the stream holds count 2, two
		 // strings, count 1, one short, then count 0.
		 int membernamelist_Count = readShort() ;
		 for(int membernamelist_i = 0 ; membernamelist_i < membernamelist_Count; membernamelist_i++)
		{
			membernamelist.Add(readString());
		}
		 int membernamelv_Count = readShort() ;
		 for(int membernamelv_i = 0 ; membernamelv_i < membernamelv_Count; membernamelv_i++)
		{
			membernamelv.Add(readShort());
		}
		 int membernameline_Count = readShort() ;
		 for(int membernameline_i = 0 ; membernameline_i < membernameline_Count; membernameline_i++)
		{
			membernameline.Add(readByte());
		}
		return true;
	}
}



}
}
}
