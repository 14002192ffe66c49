/*
 * A message carrying a list of GuildScoreRankInfo rows and a long rewardTime. getId returns
 * 117204, and getQueue and getServer return null.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResCrossGuildScoreRankMessage : Message
	{

		private long _rewardTime;
		private List<GuildScoreRankInfo> _ranks = new List<GuildScoreRankInfo>();

		public ResCrossGuildScoreRankMessage(){
		}

		public List<GuildScoreRankInfo> ranks {
			set{
				this._ranks = value;
			}get{
				return this._ranks;
			}
		}
		public long rewardTime {
			set{
				this._rewardTime = value;
			}get{
				return this._rewardTime;
			}
		}

		protected override bool writing(){
			// The list is sent first, as a short count and one bean per row, then rewardTime.
			// reading follows the same order, so rewardTime is read only after every row.
			writeShort(ranks.Count);
			for(int i = 0;i < ranks.Count;i++){
				writeBean(ranks[i]);
			}
			writeLong(rewardTime);
			return true;
		}

		public override int getId(){
			return 117204;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			int len_ranks = readShort();
			for(int i = 0;i < len_ranks;i++){
				// Appends each row to the current list.
				ranks.Add(readBean<GuildScoreRankInfo>());
			}
			rewardTime = readLong();
			return true;
		}
		
	}
}
