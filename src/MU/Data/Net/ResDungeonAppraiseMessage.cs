/*
 * Message 700198 carrying two lists, RaidAppraiseBean entries and int values for firstCompletes;
 * each list goes out as a short count followed by its elements, appraisal list first, and
 * reading() appends into the lists already held.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResDungeonAppraiseMessage : Message
	{
		private List<RaidAppraiseBean> _appraiseInfo = new List<RaidAppraiseBean>();
		private List<int> _firstCompletes = new List<int>();
		
		
		public ResDungeonAppraiseMessage()
		{
		}

		public List<RaidAppraiseBean> appraiseInfo
		{
			set
			{
				_appraiseInfo = value;
			}
			get
			{
				return _appraiseInfo;
			}
		}

		public List<int> firstCompletes
		{
			set
			{
				_firstCompletes = value;
			}
			get
			{
				return _firstCompletes;
			}
		}

		protected override bool writing()
		{
			// Two appraisal beans and firstCompletes [3] encode as short 2, bean, bean, short 1,
			// int 3; empty lists send two zero counts.
			writeShort(appraiseInfo.Count);
			for (int i = 0; i < appraiseInfo.Count; ++i)
			{
				 writeBean(appraiseInfo[i]); 
			}
			writeShort(firstCompletes.Count);
			for (int i = 0; i < firstCompletes.Count; ++i)
			{
				 writeInt(firstCompletes[i]); 
			}
			return true;
		}

		
		public override int getId()
		{
			return 700198;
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
			int _appraiseInfo_length = readShort();
			for (int _appraiseInfo_i = 0; _appraiseInfo_i < _appraiseInfo_length; ++_appraiseInfo_i)
			{
				appraiseInfo.Add(readBean<RaidAppraiseBean>());
			}
			// The second count is read only after every appraisal bean, so the first loop must
			// consume exactly its count.
			int _firstCompletes_length = readShort();
			for (int _firstCompletes_i = 0; _firstCompletes_i < _firstCompletes_length; ++_firstCompletes_i)
			{
				firstCompletes.Add(readInt());
			}
			
			return true;
		}
	}
}
