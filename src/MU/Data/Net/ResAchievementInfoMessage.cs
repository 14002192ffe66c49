/*
 * Sends a batch of achievement data in three sections: a list of AchievementInfo beans with its
 * count in front, a list of int ids with its count in front, and then an int total. writing emits
 * the sections in that order, and reading consumes them in the same order.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 成就信息下发
	///AR响应
	/// </summary>
	public class ResAchievementInfoMessage : Message
	{
		/// <summary>
		/// total is declared first but written last, after both lists.
		/// </summary>
		private int _total;
		private List<AchievementInfo> _infos = new List<AchievementInfo>();
		private List<int> _lastIds = new List<int>();
		public ResAchievementInfoMessage()
		{
		}

		public List<AchievementInfo> infos
		{
			get { return _infos; }
			set { _infos = value; }
		}

		public List<int> lastIds
		{
			get { return _lastIds; }
			set { _lastIds = value; }
		}

		public int total
		{
			get { return _total; }
			set { _total = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// Each list gets its own writeShort count. For example, two infos and three ids give
			// count 2, two beans, count 3, three ints, and then total.
			writeShort(infos.Count);
			for(int i=0;i<infos.Count;i++){
				writeBean(infos[i]);
			}
			writeShort(lastIds.Count);
			for(int i=0;i<lastIds.Count;i++){
				writeInt(lastIds[i]);
			}
			writeInt(total);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 720507;
		}
		public string getQueue(){
			return null;
		}
		public string getServer(){
			return null;
		}
		/// <summary>
		/// 读
		/// </summary>
		protected override bool reading(){
			int infosSize = readShort();
			for(int i=0;i<infosSize;i++){
				infos.Add(this.readBean<AchievementInfo>());
			}
			// The second count is read only after every bean of the first list has been consumed.
			// Both loops append without clearing.
			int lastIdsSize = readShort();
			for(int i=0;i<lastIdsSize;i++){
				lastIds.Add(readInt());
			}
			total = readInt();
			return true;
		}
	}
}
