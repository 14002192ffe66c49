

/*
 * A request message with three ints: activity id, item id and num. They all share one width, so
 * swapping two calls on only one side would silently exchange their values rather than fail.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 购买商品
	///活动
	/// </summary>
	public class ReqActivityNationalShopBuyMessage : Message
	{
		private int _activityId;
		private int _id;
		private int _num;
		public ReqActivityNationalShopBuyMessage()
		{
		}

		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}

		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		public int num
		{
			get { return _num; }
			set { _num = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// The order activityId, id, num must match reading line for line.
			writeInt(activityId);
			writeInt(id);
			writeInt(num);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700138;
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
			activityId = readInt();
			id = readInt();
			num = readInt();
			return true;
		}
	}
}
