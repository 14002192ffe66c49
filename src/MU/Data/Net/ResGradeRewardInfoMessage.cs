/*
 * Message holding a list of GradeRewardInfo beans, each made of an int grade, a byte status and an
 * int avaliableCount. writing sends a short count and then each bean; reading appends that many
 * beans to list.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGradeRewardInfoMessage:Message
	{
		private List<GradeRewardInfo> _list = new List<GradeRewardInfo>();
		public ResGradeRewardInfoMessage()
		{
		}
		
		public List<GradeRewardInfo> list
		{
			get
			{
				return this._list;
			}
			set
			{
				this._list = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeShort(this.list.Count);
			for (int i = 0; i < this.list.Count; i++)
			{
				base.writeBean(this.list[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 125105;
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
			// Example: count 2 adds two GradeRewardInfo entries after any already in list.
			int rewardInfoCount = base.readShort();
			for (int i = 0; i < rewardInfoCount; i++)
			{
				this.list.Add(this.readBean<GradeRewardInfo>(0f));
			}
			return true;
		}
	}
}
