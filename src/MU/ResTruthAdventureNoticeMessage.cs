/*
 * Message 737102 carrying only a count-prefixed list of TruthAdventureNoticeBean entries. Writing
 * sends the list size with writeShort and each bean in order; reading takes that count and appends
 * as many decoded beans to notices.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResTruthAdventureNoticeMessage : Message
{
	private List<TruthAdventureNoticeBean> _notices  = new List<TruthAdventureNoticeBean>();


	public  ResTruthAdventureNoticeMessage()
	{
	}

	public List<TruthAdventureNoticeBean> notices
	{
		get {
				return _notices;
			}
		set { 
				_notices = value;
			}
	}

	protected override  bool writing()
	{
		writeShort(notices.Count);
		for(int i = 0 ; i < notices.Count; i++)
		{
			writeBean(notices[i]);
		}
		return true;
	}

	public override  int getId()
	{
		return 737102;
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
		 // A count of 0 leaves notices empty, and reading then returns true with nothing more
		 // consumed.
		 int notices_Count = readShort() ;
		 for(int notices_i = 0 ; notices_i < notices_Count; notices_i++)
		{
			notices.Add(this.readBean<TruthAdventureNoticeBean>());
		}
		return true;
	}
}



}
}
}
