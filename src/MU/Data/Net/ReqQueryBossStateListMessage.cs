/*
 * Message listing boss model ids, sent under id 114203 as a short count followed by one int per
 * id.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// 查询BOSS状态列表消息
	/// </summary>
	public class ReqQueryBossStateListMessage:Message
	{
		private List<int> _monsterModelId = new List<int>();
		public ReqQueryBossStateListMessage()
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
			return 114203;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		/// <summary>
		/// Read ids are appended to the list already held, which the field initializer starts
		/// empty, so an incoming count of zero leaves it empty.
		/// </summary>
		protected override bool reading()
		{
			var length1 = readShort();
			for(int i1=0;i1<length1;i1++)
			{
				monsterModelId.Add(readInt());
			}
			return true;
		}
	}
}
