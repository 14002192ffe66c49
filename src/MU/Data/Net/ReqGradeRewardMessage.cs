/*
 * Request message carrying one int grade, the same kind of value each GradeRewardInfo entry holds;
 * getId returns 125205, and getQueue and getServer return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqGradeRewardMessage:Message
	{
		private int _grade;
		public ReqGradeRewardMessage()
		{
		}
		
		public int grade
		{
			get
			{
				return this._grade;
			}
			set
			{
				this._grade = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.grade);
			return true;
		}
		
		public override int getId()
		{
			return 125205;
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
			this.grade = base.readInt();
			return true;
		}
	}
}
