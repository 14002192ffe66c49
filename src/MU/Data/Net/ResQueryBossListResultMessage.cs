/*
 * Boss list result carrying a list of int boss model ids, sent under id 114112 as a short count
 * followed by each id. The layout is the same as ReqQueryBossStateListMessage.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// 查询BOSS列表结果消息
	/// </summary>
	public class ResQueryBossListResultMessage:Message
	{
		private List<int> _monsterModelId = new List<int>();
		public ResQueryBossListResultMessage()
		{
		}

		/// <summary>
		/// BOSS模型ID列表
		/// </summary>
		public List<int> monsterModelId{get { return _monsterModelId;} set {_monsterModelId = value;}}

		protected override bool writing()
		{
			writeShort(monsterModelId.Count);
			for(int i1=0;i1<monsterModelId.Count;i1++)
			{
				writeInt(monsterModelId[i1]);
			}
			return true;
		}

		public override int getId()
		{
			return 114112;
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
			// Each read id is appended to the list the instance holds, which starts empty, so a
			// count of zero leaves it empty.
			var length1 = readShort();
			for(int i1=0;i1<length1;i1++)
			{
				monsterModelId.Add(readInt());
			}
			return true;
		}
	}
}
