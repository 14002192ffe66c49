

/*
 * Holds a title string and a url string for an activity entry. writing sends title first and
 * reading expects it first, so changing the order on only one side would exchange the two values.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 运营活动入口信息
	///
	/// </summary>
	public class OperateActivityInfo : Bean
	{
		private string _title;
		private string _url;
		public OperateActivityInfo()
		{
		}

		public string title
		{
			get{
				return _title;
			}
			set{
				_title = value;
			}
		}

		public string url
		{
			get{
				return _url;
			}
			set{
				_url = value;
			}
		}


		protected override bool writing(){
			writeString(title);
			writeString(url);
			return true;
		}

		protected override bool reading(){
			title = readString();
			url = readString();
			return true;
		}
	}
}
