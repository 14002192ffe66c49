/*
 * Holds one q_ar_share row: three ints followed by seven string indexes, read in that order by
 * reading(). Each string property returns GetString of its stored index while its backing field is
 * null, so the text is looked up on demand. Assigning a value overrides the lookup, and assigning
 * null brings the lookup back.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_ar_share
	/// 
	public class CArShare : CfgBean
	{
		public CArShare()
		{
		}

		public static string TableName = "q_ar_share";

        //分享id
        private int _q_id;

        private int _q_share;

		private int _q_pid;

        //平台名称
		private int idx_q_name;
		private string _q_name;

        //平台appkey
		private int idx_q_appkey;
		private string _q_appkey;

        //平台secret
		private int idx_q_secret;
		private string _q_secret;

        //跳转url
		private int idx_q_url;
		private string _q_url;

        //分享key
		private int idx_q_sharekey;
		private string _q_sharekey;

        //二维码url
		private int idx_q_Qrcode;
		private string _q_Qrcode;

        //对平台分享的描述
		private int idx_q_describe;
		private string _q_describe;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_share {
			get{ return _q_share; }
			set{ _q_share = value; }
		}

		public int q_pid {
			get{ return _q_pid; }
			set{ _q_pid = value; }
		}

		public string q_name {
			get{ return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set{ _q_name = value; }
		}

		public string q_appkey {
			get{ return _q_appkey == null ? GetString(idx_q_appkey) : _q_appkey; }
			set{ _q_appkey = value; }
		}

		/// <summary>
		/// While _q_secret is null, every get repeats the GetString lookup, because the result is
		/// returned and never written back into the field.
		/// </summary>
		public string q_secret {
			get{ return _q_secret == null ? GetString(idx_q_secret) : _q_secret; }
			set{ _q_secret = value; }
		}

		public string q_url {
			get{ return _q_url == null ? GetString(idx_q_url) : _q_url; }
			set{ _q_url = value; }
		}

		public string q_sharekey {
			get{ return _q_sharekey == null ? GetString(idx_q_sharekey) : _q_sharekey; }
			set{ _q_sharekey = value; }
		}

		public string q_Qrcode {
			get{ return _q_Qrcode == null ? GetString(idx_q_Qrcode) : _q_Qrcode; }
			set{ _q_Qrcode = value; }
		}

		public string q_describe {
			get{ return _q_describe == null ? GetString(idx_q_describe) : _q_describe; }
			set{ _q_describe = value; }
		}


		/// <summary>
		/// The read order must match the column order of the stored row, because each call consumes
		/// the next value. For example, reading q_pid before q_share would swap those two values,
		/// and moving a string index call would shift every later field.
		/// </summary>
		protected override bool reading()
		{
			_q_id = readInt();
			_q_share = readInt();
			_q_pid = readInt();
			idx_q_name = ReadStringIdx();
			idx_q_appkey = ReadStringIdx();
			idx_q_secret = ReadStringIdx();
			idx_q_url = ReadStringIdx();
			idx_q_sharekey = ReadStringIdx();
			idx_q_Qrcode = ReadStringIdx();
			idx_q_describe = ReadStringIdx();

			return true;
		}
	}
}
