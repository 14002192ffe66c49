/*
 * Message 737103 carrying only a count-prefixed list of TruthAdventureNoticeBean entries. Writing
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
public class ResTruthAdventureNoticesMessage : Message
{
	private List<TruthAdventureNoticeBean> _notices  = new List<TruthAdventureNoticeBean>();


	public  ResTruthAdventureNoticesMessage()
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

	/// <summary>
	/// The layout matches message 737102 exactly; only the id returned by getId differs.
	/// </summary>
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
		return 737103;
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
