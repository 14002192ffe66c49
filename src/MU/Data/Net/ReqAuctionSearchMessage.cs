/*
 * Message with id 512204 carrying a twelve-field search request: the goodsname string, a run of
 * int and byte filters, then the start, end, sort and mondelId ints. writing and reading list the
 * fields in the same sequence. Strings, bytes and ints are mixed, so a change to one method's
 * order or to one field's type must be mirrored in the other, or every later field is misread.
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqAuctionSearchMessage : Message
	{
		public ReqAuctionSearchMessage()
		{
		}
		
		private string _goodsname;
		
		public string goodsname
		{
			get
			{
				return this._goodsname;
			}
			set
			{
				this._goodsname = value;
			}
		}
		
		private int _q_job_limit;
		
		public int q_job_limit
		{
			get
			{
				return this._q_job_limit;
			}
			set
			{
				this._q_job_limit = value;
			}
		}
		
		private byte _intensify;
		
		public byte intensify
		{
			get
			{
				return this._intensify;
			}
			set
			{
				this._intensify = value;
			}
		}
		
		private int _q_kind;
		
		public int q_kind
		{
			get
			{
				return this._q_kind;
			}
			set
			{
				this._q_kind = value;
			}
		}
		
		private int _q_type;
		
		public int q_type
		{
			get
			{
				return this._q_type;
			}
			set
			{
				this._q_type = value;
			}
		}
		
		private byte _addAttribut;
		
		public byte addAttribut
		{
			get
			{
				return this._addAttribut;
			}
			set
			{
				this._addAttribut = value;
			}
		}
		
		private byte _zhuoyue;
		
		public byte zhuoyue
		{
			get
			{
				return this._zhuoyue;
			}
			set
			{
				this._zhuoyue = value;
			}
		}
		
		private int _steplv;
		
		public int steplv
		{
			get
			{
				return this._steplv;
			}
			set
			{
				this._steplv = value;
			}
		}
		
		private int _start;
		
		public int start
		{
			get
			{
				return this._start;
			}
			set
			{
				this._start = value;
			}
		}
		
		private int _end;
		
		public int end
		{
			get
			{
				return this._end;
			}
			set
			{
				this._end = value;
			}
		}
		
		private int _sort;
		
		public int sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				this._sort = value;
			}
		}
		
		private int _mondelId;
		
		public int mondelId
		{
			get
			{
				return this._mondelId;
			}
			set
			{
				this._mondelId = value;
			}
		}
		
		protected override bool writing()
		{
			// The string goes first, so reading recovers the name before any of the numeric
			// filters.
			this.writeString(this.goodsname);
			this.writeInt(this.q_job_limit);
			// intensify, addAttribut and zhuoyue are bytes while the other numeric fields are
			// ints, so these three properties only hold values from 0 to 255.
			this.writeByte(this.intensify);
			this.writeInt(this.q_kind);
			this.writeInt(this.q_type);
			this.writeByte(this.addAttribut);
			this.writeByte(this.zhuoyue);
			this.writeInt(this.steplv);
			// start, end, sort and mondelId are the last four ints written, after all the filter
			// fields.
			this.writeInt(this.start);
			this.writeInt(this.end);
			this.writeInt(this.sort);
			this.writeInt(this.mondelId);
			return true;
		}
		
		public override int getId()
		{
			return 512204;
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
			this.goodsname = this.readString();
			this.q_job_limit = this.readInt();
			this.intensify = this.readByte();
			this.q_kind = this.readInt();
			this.q_type = this.readInt();
			this.addAttribut = this.readByte();
			this.zhuoyue = this.readByte();
			this.steplv = this.readInt();
			this.start = this.readInt();
			this.end = this.readInt();
			this.sort = this.readInt();
			this.mondelId = this.readInt();
			return true;
		}
	}
}
