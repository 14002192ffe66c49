/*
 * Response carrying a list of ApplyInfo beans, sent as a short count followed by each bean in list
 * order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//批准申请成功
	public class ResApproveApplyMessage : Message {
		//批准申请列表
		private List<ApplyInfo> _applyList = new List<ApplyInfo>();

		public ResApproveApplyMessage(){}


		public List<ApplyInfo> applyList{
			set{ _applyList = value;}
			get{ return _applyList;}
		}
		
		/// <summary>
		/// For two entries, the body is the short 2, then bean 0, then bean 1; reading loops
		/// exactly as many times as the count it reads.
		/// </summary>
		protected override bool writing()
		{
			writeShort(applyList.Count);
			for(int i_applyList=0;i_applyList<applyList.Count;i_applyList++){
				writeBean(applyList[i_applyList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730348;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// Entries are added to whatever list the instance already holds. Reading into a fresh
		/// instance therefore yields just the received items.
		/// </summary>
		protected override bool reading()
		{
			int size_applyList = readShort();
			for(int i_applyList=0;i_applyList<size_applyList;i_applyList++){
				applyList.Add(this.readBean<ApplyInfo>());
			}
			return true;
		}
	}
}
