/*
 * Message 700193 carrying a list of AthenaRankInfoBean entries, encoded as a short count then each
 * bean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResAthenaDamageRankInfoMessage : Message
	{
		private List<AthenaRankInfoBean> _rank = new List<AthenaRankInfoBean>();
		
		
		public ResAthenaDamageRankInfoMessage()
		{
		}

		public List<AthenaRankInfoBean> rank
		{
			set
			{
				_rank = value;
			}
			get
			{
				return _rank;
			}
		}

		protected override bool writing()
		{
			// With two entries the body is short 2 followed by two beans; an empty list writes
			// only the zero count.
			writeShort(rank.Count);
			for (int i = 0; i < rank.Count; ++i)
			{
				 writeBean(rank[i]); 
			}
			return true;
		}

		
		public override int getId()
		{
			return 700193;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			int _rank_length = readShort();
			for (int _rank_i = 0; _rank_i < _rank_length; ++_rank_i)
			{
				// Each parsed bean is appended to the list the instance already holds, in wire
				// order.
				rank.Add(readBean<AthenaRankInfoBean>());
			}
			
			return true;
		}
	}
}
