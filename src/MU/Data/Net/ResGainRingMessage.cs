/*
 * Message of five ints describing a gained ring: model id, ladder attribute id, season, season
 * score and world rank, identified by 733111. All five are plain untagged ints, so writing and
 * reading must list them in the same order.
 */
namespace MU.Data.Net
{
	public class ResGainRingMessage : Message
	{
		// constants
		// variables
		private int _modelId;
		private int _ladderRingAttributeId;
		private int _season;
		private int _seasonScores;
		private int _joinedSeasonWorldRanks;

		// methods
		public ResGainRingMessage()
		{
		}
		
		// properties
		public int modelId{ get { return _modelId; } set { _modelId = value; } }
		/// <summary>在天梯赛中使用的进阶属性ID</summary>
		public int ladderRingAttributeId{ get { return _ladderRingAttributeId; } set { _ladderRingAttributeId = value; } }
		/// <summary>戒指获得的天梯赛季Id</summary>
		public int season{ get { return _season; } set { _season = value; } }
		/// <summary>戒指获得时天梯赛季总积分</summary>
		public int seasonScores{ get { return _seasonScores; } set { _seasonScores = value; } }
		/// <summary>戒指获得时天梯总排名</summary>
		public int joinedSeasonWorldRanks{ get { return _joinedSeasonWorldRanks; } set { _joinedSeasonWorldRanks = value; } }
		
		protected override bool writing()
		{
			// Example: model 10, attribute 2, season 3, score 1500, rank 42 go out as those five
			// ints in exactly this sequence; inserting a field anywhere but the end shifts every
			// later field for the reader.
			writeInt(modelId);
			writeInt(ladderRingAttributeId);
			writeInt(season);
			writeInt(seasonScores);
			writeInt(joinedSeasonWorldRanks);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 733111;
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
			modelId = readInt();
			ladderRingAttributeId = readInt();
			season = readInt();
			seasonScores = readInt();
			joinedSeasonWorldRanks = readInt();
			return true;
		}
	}
}
