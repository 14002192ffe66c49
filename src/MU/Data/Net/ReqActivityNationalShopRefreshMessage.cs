

/*
 * A request message carrying an int activity id followed by a bool free flag. writing and reading
 * handle them in that order, and getId returns the type constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 手动刷新
	///活动
	/// </summary>
	public class ReqActivityNationalShopRefreshMessage : Message
	{
		private int _activityId;
		private bool _free;
		public ReqActivityNationalShopRefreshMessage()
		{
		}

		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}

		public bool free
		{
			get { return _free; }
			set { _free = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(activityId);
			// free goes last through writeBool, and reading takes it with readBool after the int.
			writeBool(free);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700142;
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
			free = readBool();
			return true;
		}
	}
}
