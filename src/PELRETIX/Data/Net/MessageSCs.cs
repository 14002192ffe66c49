/*
 * Defines network messages and the small beans nested inside them, each turning its fields into a
 * binary stream and back through the inherited write and read helpers. In every class, writing
 * emits fields in a fixed order and reading consumes them in exactly that order, so any change to
 * one method must be mirrored in the other. Lists go out as a short count followed by each
 * element, and beans nest through writeBean and readBean. Each message returns a fixed numeric id
 * from getId and null from getQueue and getServer, while beans have no id and travel only inside a
 * message.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace MU.Data.Net {
    /// <summary>
    /// Carries one buff entry as a long id followed by two ints, with no nested beans or lists, so
    /// its layout has a fixed length.
    /// </summary>
    public class ResBuffInfoMessage : Message
    {
        private long _buffId;

        private int _value;

        private int _remain;

        public ResBuffInfoMessage()
        {
        }

        public long buffId
        {
            get
            {
                return this._buffId;
            }
            set
            {
                this._buffId = value;
            }
        }

        public int value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public int remain
        {
            get
            {
                return this._remain;
            }
            set
            {
                this._remain = value;
            }
        }

        /// <summary>
        /// Order here is long, int, int; reading below must take the same three values in the same
        /// sequence or every later field is misread.
        /// </summary>
        protected override bool writing()
        {
            this.writeLong(this.buffId);
            this.writeInt(this.value);
            this.writeInt(this.remain);
            return true;
        }

        /// <summary>
        /// Fixed message id that pairs this class with its layout; the other buff messages in this
        /// file use neighbouring values.
        /// </summary>
        public override int getId()
        {
            return 113104;
        }

        /// <summary>
        /// Returns null; every message in this file does the same for both getQueue and getServer,
        /// and unlike getId neither is marked override.
        /// </summary>
        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Fills the properties through their setters in writing order: buffId from a long, then
        /// value and remain from ints.
        /// </summary>
        protected override bool reading()
        {
            this.buffId = this.readLong();
            this.value = this.readInt();
            this.remain = this.readInt();
            return true;
        }
    }
    /// <summary>
    /// Holds a fight state and a variable-length list of BuffInfo beans, sent as the int, a short
    /// count, then each bean in list order.
    /// </summary>
    public class ResBuffsMessage : Message
    {
        private int _fightState;

        /// <summary>
        /// Created empty at construction so reading can append to it directly; reading never clears
        /// it, so it expects a fresh instance.
        /// </summary>
        private List<BuffInfo> _buff = new List<BuffInfo>();

        public ResBuffsMessage()
        {
        }

        public int fightState
        {
            get
            {
                return this._fightState;
            }
            set
            {
                this._fightState = value;
            }
        }

        public List<BuffInfo> buff
        {
            get
            {
                return this._buff;
            }
            set
            {
                this._buff = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.fightState);
            // Passes the int Count straight to writeShort, so the count's wire width is fixed by
            // writeShort, not by the int type.
            this.writeShort(this.buff.Count);
            for (int i = 0; i < this.buff.Count; i++)
            {
                this.writeBean(this.buff[i]);
            }
            return true;
        }

        public override int getId()
        {
            return 113101;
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
            this.fightState = this.readInt();
            // The short prefix decides how many beans follow; a prefix of 0 leaves the list empty,
            // and a prefix of 3 reads exactly three BuffInfo beans.
            int buffCount = this.readShort();
            for (int i = 0; i < buffCount; i++)
            {
                this.buff.Add(this.readBean<BuffInfo>());
            }
            return true;
        }
    }
    /// <summary>
    /// Sends a person id followed by one whole BuffInfo bean nested through writeBean.
    /// </summary>
    public class ResChangeBuffMessage : Message
    {
        private long _personId;

        private BuffInfo _buff;

        public ResChangeBuffMessage()
        {
        }

        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }

        public BuffInfo buff
        {
            get
            {
                return this._buff;
            }
            set
            {
                this._buff = value;
            }
        }

        protected override bool writing()
        {
            this.writeLong(this.personId);
            this.writeBean(this.buff);
            return true;
        }

        public override int getId()
        {
            return 113105;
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
            this.personId = this.readLong();
            // readBean builds a new BuffInfo, which replaces whatever the buff property held
            // before.
            this.buff = this.readBean<BuffInfo>();
            return true;
        }
    }

    /// <summary>
    /// Identifies a buff to remove as a long person id, an int fight state and a long buff id, in
    /// that order.
    /// </summary>
    public class ResRemoveBuffMessage : Message
    {
        private long _personId;

        private int _fightState;

        private long _buffId;

        public ResRemoveBuffMessage()
        {
        }

        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }

        public int fightState
        {
            get
            {
                return this._fightState;
            }
            set
            {
                this._fightState = value;
            }
        }

        public long buffId
        {
            get
            {
                return this._buffId;
            }
            set
            {
                this._buffId = value;
            }
        }

        /// <summary>
        /// The two longs surround the int, so swapping any pair here without swapping it in reading
        /// shifts the following fields.
        /// </summary>
        protected override bool writing()
        {
            this.writeLong(this.personId);
            this.writeInt(this.fightState);
            this.writeLong(this.buffId);
            return true;
        }

        public override int getId()
        {
            return 113103;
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
            this.personId = this.readLong();
            this.fightState = this.readInt();
            this.buffId = this.readLong();
            return true;
        }
    }
    
    /// <summary>
    /// Bean with no message id; in this file it appears only as the element type of
    /// ChatRequestMessage.other, sent as int, long, int.
    /// </summary>
    public class GoodsInfoReq : Bean
	{
		private int _type;
		
		private long _goodsId;
		
		private int _index;
		
		public GoodsInfoReq()
		{
		}
		
		public int type{
			get{
				return _type;
			}
			set{
				_type = value;
			}
		}
		
		public long goodsId{
			get{
				return _goodsId;
			}
			set{
				_goodsId = value;
			}
		}
		
		public int index{
			get{
				return _index;
			}
			set{
				_index = value;
			}
		}
		
		/// <summary>
		/// Field order type, goodsId, index must match reading, because the enclosing message reads
		/// these beans back to back with no separators.
		/// </summary>
		protected override bool writing()
		{
			writeInt(this.type);
			writeLong(this.goodsId);
			writeInt(this.index);
			return true;
		}
		
		protected override bool reading()
		{
			this.type = readInt();
			this.goodsId = readLong();
			this.index = readInt();
			return true;
		}
	}
	/// <summary>
	/// Bean with no message id, used as the element type of ChatResponseMessage.other; it ends with
	/// a nested ItemInfo bean.
	/// </summary>
	public class GoodsInfoRes : Bean
	{
		private int _queryType;
		
		private int _index;
		
		private ItemInfo _ItemInfo;
		
		public GoodsInfoRes()
		{
		}
		
		public int queryType{
			get{
				return _queryType;
			}
			set{
				_queryType = value;
			}
		}
		
		public int index{
			get{
				return _index;
			}
			set{
				_index = value;
			}
		}
		
		public ItemInfo ItemInfo{
			get{
				return _ItemInfo;
			}
			set{
				_ItemInfo = value;
			}
		}
		
		/// <summary>
		/// The nested ItemInfo is written last, so its whole encoding follows the two ints
		/// directly.
		/// </summary>
		protected override bool writing()
		{
			writeInt(this.queryType);
			writeInt(this.index);
			writeBean(this.ItemInfo);
			return true;
		}
		
		protected override bool reading()
		{
			this.queryType = readInt();
			this.index = readInt();
			this.ItemInfo = readBean<ItemInfo>();
			return true;
		}
	}
	
	/// <summary>
	/// Chat request made of a chat type, a target player id, a condition string and a list of
	/// GoodsInfoReq beans.
	/// </summary>
	public class ChatRequestMessage : Message
	{
		private int _chattype;
		
		private long _targetPlayerId;
		
		private string _condition;
		
		/// <summary>
		/// Starts as an empty list; reading appends to it, so a reused instance would keep earlier
		/// entries.
		/// </summary>
		private List<GoodsInfoReq> _other = new List<GoodsInfoReq>();
		
		public ChatRequestMessage()
		{
		}
		
		public int chattype{
			get{
				return _chattype;
			}
			set{
				_chattype = value;
			}
		}
		
		public long targetPlayerId{
			get{
				return _targetPlayerId;
			}
			set{
				_targetPlayerId = value;
			}
		}
		
		public string condition{
			get{
				return _condition;
			}
			set{
				_condition = value;
			}
		}
		
		public List<GoodsInfoReq> other{
			get{
				return _other;
			}
			set{
				_other = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.chattype);
			writeLong(this.targetPlayerId);
			writeString(this.condition);
			// The cast makes the prefix equal to Count only while the list holds at most 32767
			// entries.
			writeShort((short)this.other.Count);
			for (int i = 0; i < this.other.Count; i++)
			{
				writeBean(this.other[i]);
			}
			return true;
		}
		
		/// <summary>
		/// Fixed id for this request; ChatResponseMessage uses a different id for the reply layout.
		/// </summary>
		public override int getId()
		{
			return 111201;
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
			this.chattype = readInt();
			this.targetPlayerId = readLong();
			this.condition = readString();
			// For example, a prefix of 2 makes the loop read two GoodsInfoReq beans, each
			// consuming an int, a long and an int before the method returns.
			int __len0 = readShort();
			for (int i = 0; i < __len0; i++)
			{
				this.other.Add(this.readBean<GoodsInfoReq>());
			}
			return true;
		}
	}
	/// <summary>
	/// Chat reply describing sender and receiver, a condition string, a list of GoodsInfoRes beans
	/// and further ids and server names. The list sits in the middle of the layout, so every field
	/// after it depends on the count prefix matching the number of beans that follow.
	/// </summary>
	public class ChatResponseMessage : Message
	{
		private int _chaterviptype;
		
		private int _chattype;
		
		private long _chater;
		
		private int _chaterlevel;
		
		private int _chaterjob;
		
		private long _receiver;
		
		private int _receiverlevel;
		
		private string _chatername;
		
		private string _receivername;
		
		private int _receiverviptype;
		
		private string _condition;
		
		/// <summary>
		/// Filled by reading through Add, so it must start empty for the decoded list to hold only
		/// this message's beans.
		/// </summary>
		private List<GoodsInfoRes> _other = new List<GoodsInfoRes>();
		
		private byte _chatergmlevel;
		
		private int _chaterviplevel;
		
		private long _teamId;
		
		private long _guildId;
		
		private long _redpacketId;
		
		private string _serverName;
		
		private string _receiverServerName;
		
		public ChatResponseMessage()
		{
		}
		
		public int chaterviptype{
			get{
				return _chaterviptype;
			}
			set{
				_chaterviptype = value;
			}
		}
		
		public int chattype{
			get{
				return _chattype;
			}
			set{
				_chattype = value;
			}
		}
		
		public long chater{
			get{
				return _chater;
			}
			set{
				_chater = value;
			}
		}
		
		public int chaterlevel{
			get{
				return _chaterlevel;
			}
			set{
				_chaterlevel = value;
			}
		}
		
		public int chaterjob{
			get{
				return _chaterjob;
			}
			set{
				_chaterjob = value;
			}
		}
		
		public long receiver{
			get{
				return _receiver;
			}
			set{
				_receiver = value;
			}
		}
		
		public int receiverlevel{
			get{
				return _receiverlevel;
			}
			set{
				_receiverlevel = value;
			}
		}
		
		public string chatername{
			get{
				return _chatername;
			}
			set{
				_chatername = value;
			}
		}
		
		public string receivername{
			get{
				return _receivername;
			}
			set{
				_receivername = value;
			}
		}
		
		public int receiverviptype{
			get{
				return _receiverviptype;
			}
			set{
				_receiverviptype = value;
			}
		}
		
		public string condition{
			get{
				return _condition;
			}
			set{
				_condition = value;
			}
		}
		
		public List<GoodsInfoRes> other{
			get{
				return _other;
			}
			set{
				_other = value;
			}
		}
		
		public byte chatergmlevel{
			get{
				return _chatergmlevel;
			}
			set{
				_chatergmlevel = value;
			}
		}
		
		public int chaterviplevel{
			get{
				return _chaterviplevel;
			}
			set{
				_chaterviplevel = value;
			}
		}
		
		public long teamId{
			get{
				return _teamId;
			}
			set{
				_teamId = value;
			}
		}
		
		public long guildId{
			get{
				return _guildId;
			}
			set{
				_guildId = value;
			}
		}
		
		public long redpacketId{
			get{
				return _redpacketId;
			}
			set{
				_redpacketId = value;
			}
		}
		
		public string serverName{
			get{
				return _serverName;
			}
			set{
				_serverName = value;
			}
		}
		
		public string receiverServerName{
			get{
				return _receiverServerName;
			}
			set{
				_receiverServerName = value;
			}
		}
		
		protected override bool writing()
		{
			// chaterviptype is an int property but goes through writeShort and comes back through
			// readShort, so its wire width is set by those calls.
			writeShort(this.chaterviptype);
			writeInt(this.chattype);
			writeLong(this.chater);
			writeInt(this.chaterlevel);
			writeInt(this.chaterjob);
			writeLong(this.receiver);
			writeInt(this.receiverlevel);
			writeString(this.chatername);
			writeString(this.receivername);
			// receiverviptype uses the same short pairing as chaterviptype.
			writeShort(this.receiverviptype);
			writeString(this.condition);
			// Count cast to short, so the prefix equals Count only while the list has at most
			// 32767 beans; anything written after depends on this.
			writeShort((short)this.other.Count);
			for (int i = 0; i < this.other.Count; i++)
			{
				writeBean(this.other[i]);
			}
			// The gm level is a single byte, followed by the vip level, which is another int
			// property sent through writeShort.
			writeByte(this.chatergmlevel);
			writeShort(this.chaterviplevel);
			writeLong(this.teamId);
			writeLong(this.guildId);
			writeLong(this.redpacketId);
			writeString(this.serverName);
			writeString(this.receiverServerName);
			return true;
		}
		
		public override int getId()
		{
			return 111101;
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
		/// Must consume fields in the exact order of writing: the three string reads and the list
		/// loop determine where the later longs start.
		/// </summary>
		protected override bool reading()
		{
			this.chaterviptype = readShort();
			this.chattype = readInt();
			this.chater = readLong();
			this.chaterlevel = readInt();
			this.chaterjob = readInt();
			this.receiver = readLong();
			this.receiverlevel = readInt();
			this.chatername = readString();
			this.receivername = readString();
			this.receiverviptype = readShort();
			this.condition = readString();
			// Reads the bean count, then one GoodsInfoRes per iteration; with a count of 0 it goes
			// straight on to the gm level byte.
			int __len0 = readShort();
			for (int i = 0; i < __len0; i++)
			{
				this.other.Add(this.readBean<GoodsInfoRes>());
			}
			this.chatergmlevel = readByte();
			this.chaterviplevel = readShort();
			this.teamId = readLong();
			this.guildId = readLong();
			this.redpacketId = readLong();
			this.serverName = readString();
			this.receiverServerName = readString();
			return true;
		}
	}
	
	
	/// <summary>
	/// Sends a long vid with a text string; ResAttachVTextMessage uses the identical
	/// long-then-string layout under another id.
	/// </summary>
	public class ReqAttachVTextMessage : Message
	{
		private long _vid;
		
		private string _text;
		
		public ReqAttachVTextMessage()
		{
		}
		
		public long vid{
			get{
				return _vid;
			}
			set{
				_vid = value;
			}
		}
		
		public string text{
			get{
				return _text;
			}
			set{
				_text = value;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this.vid);
			writeString(this.text);
			return true;
		}
		
		public override int getId()
		{
			return 111207;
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
			this.vid = readLong();
			this.text = readString();
			return true;
		}
	}
	/// <summary>
	/// Voice chat request: chat type, target player id, a duration, the raw data as a list of
	/// bytes, an attach text id, then a voice type byte.
	/// </summary>
	public class ReqVChatMessage : Message
	{
		private int _chattype;
		
		private long _targetPlayerId;
		
		private int _duration;
		
		/// <summary>
		/// Holds the payload one byte per element; writing sends each element separately after the
		/// count.
		/// </summary>
		private List<byte> _data = new List<byte>();
		
		private int _attachTextId;
		
		private byte _voicetype;
		
		public ReqVChatMessage()
		{
		}
		
		public int chattype{
			get{
				return _chattype;
			}
			set{
				_chattype = value;
			}
		}
		
		public long targetPlayerId{
			get{
				return _targetPlayerId;
			}
			set{
				_targetPlayerId = value;
			}
		}
		
		public int duration{
			get{
				return _duration;
			}
			set{
				_duration = value;
			}
		}
		
		public List<byte> data{
			get{
				return _data;
			}
			set{
				_data = value;
			}
		}
		
		public int attachTextId{
			get{
				return _attachTextId;
			}
			set{
				_attachTextId = value;
			}
		}

        public byte voicetype
        {
            get
            {
                return _voicetype;
            }
            set
            {
                _voicetype = value;
            }
        }

		protected override bool writing()
		{
			writeInt(this.chattype);
			writeLong(this.targetPlayerId);
			// duration is an int property paired with writeShort here and readShort in reading.
			writeShort(this.duration);
			// For example, data holding 3 bytes produces a count of 3 and then three writeByte
			// calls; the cast requires at most 32767 bytes for the count to match.
			writeShort((short)this.data.Count);
			for (int i = 0; i < this.data.Count; i++)
			{
				writeByte(this.data[i]);
			}
			// These two fields follow the byte payload, so reading can only reach them after
			// consuming exactly the counted bytes.
			writeInt(this.attachTextId);
            writeByte(this.voicetype);
			return true;
		}
		
		public override int getId()
		{
			return 111205;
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
			this.chattype = readInt();
			this.targetPlayerId = readLong();
			this.duration = readShort();
			// The prefix decides how many single bytes are read into data before attachTextId and
			// voicetype.
			int __len0 = readShort();
			for (int i = 0; i < __len0; i++)
			{
				this.data.Add(readByte());
			}
			this.attachTextId = readInt();
            this.voicetype = readByte();
			return true;
		}
	}
	
	/// <summary>
	/// Carries only a long vid.
	/// </summary>
	public class ReqVChatPlayMessage : Message
	{
		private long _vid;
		
		public ReqVChatPlayMessage()
		{
		}
		
		public long vid{
			get{
				return _vid;
			}
			set{
				_vid = value;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this.vid);
			return true;
		}
		
		public override int getId()
		{
			return 111206;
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
			this.vid = readLong();
			return true;
		}
	}
	
	/// <summary>
	/// Same long-then-string layout as ReqAttachVTextMessage, distinguished only by getId.
	/// </summary>
	public class ResAttachVTextMessage : Message
	{
		private long _vid;
		
		private string _text;
		
		public ResAttachVTextMessage()
		{
		}
		
		public long vid{
			get{
				return _vid;
			}
			set{
				_vid = value;
			}
		}
		
		public string text{
			get{
				return _text;
			}
			set{
				_text = value;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this.vid);
			writeString(this.text);
			return true;
		}
		
		public override int getId()
		{
			return 111107;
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
			this.vid = readLong();
			this.text = readString();
			return true;
		}
	}
	/// <summary>
	/// Voice chat reply sharing the sender and receiver header of ChatResponseMessage up to
	/// receiverviptype, then vid and duration instead of a condition and a bean list. With no list,
	/// every field has a fixed position after the strings.
	/// </summary>
	public class ResVChatMessage : Message
	{
		private int _chaterviptype;
		
		private int _chattype;
		
		private long _chater;
		
		private int _chaterlevel;
		
		private int _chaterjob;
		
		private long _receiver;
		
		private int _receiverlevel;
		
		private string _chatername;
		
		private string _receivername;
		
		private int _receiverviptype;
		
		private long _vid;
		
		private int _duration;
		
		private byte _chatergmlevel;
		
		private int _chaterviplevel;
		
		private long _teamId;
		
		private long _guildId;
		
		private int _attachTextId;
		
		private string _serverName;
		
		private string _receiverServerName;
		
		public ResVChatMessage()
		{
		}
		
		public int chaterviptype{
			get{
				return _chaterviptype;
			}
			set{
				_chaterviptype = value;
			}
		}
		
		public int chattype{
			get{
				return _chattype;
			}
			set{
				_chattype = value;
			}
		}
		
		public long chater{
			get{
				return _chater;
			}
			set{
				_chater = value;
			}
		}
		
		public int chaterlevel{
			get{
				return _chaterlevel;
			}
			set{
				_chaterlevel = value;
			}
		}
		
		public int chaterjob{
			get{
				return _chaterjob;
			}
			set{
				_chaterjob = value;
			}
		}
		
		public long receiver{
			get{
				return _receiver;
			}
			set{
				_receiver = value;
			}
		}
		
		public int receiverlevel{
			get{
				return _receiverlevel;
			}
			set{
				_receiverlevel = value;
			}
		}
		
		public string chatername{
			get{
				return _chatername;
			}
			set{
				_chatername = value;
			}
		}
		
		public string receivername{
			get{
				return _receivername;
			}
			set{
				_receivername = value;
			}
		}
		
		public int receiverviptype{
			get{
				return _receiverviptype;
			}
			set{
				_receiverviptype = value;
			}
		}
		
		public long vid{
			get{
				return _vid;
			}
			set{
				_vid = value;
			}
		}
		
		public int duration{
			get{
				return _duration;
			}
			set{
				_duration = value;
			}
		}
		
		public byte chatergmlevel{
			get{
				return _chatergmlevel;
			}
			set{
				_chatergmlevel = value;
			}
		}
		
		public int chaterviplevel{
			get{
				return _chaterviplevel;
			}
			set{
				_chaterviplevel = value;
			}
		}
		
		public long teamId{
			get{
				return _teamId;
			}
			set{
				_teamId = value;
			}
		}
		
		public long guildId{
			get{
				return _guildId;
			}
			set{
				_guildId = value;
			}
		}
		
		public int attachTextId{
			get{
				return _attachTextId;
			}
			set{
				_attachTextId = value;
			}
		}
		
		public string serverName{
			get{
				return _serverName;
			}
			set{
				_serverName = value;
			}
		}
		
		public string receiverServerName{
			get{
				return _receiverServerName;
			}
			set{
				_receiverServerName = value;
			}
		}
		
		protected override bool writing()
		{
			// The three int properties written with writeShort here (chaterviptype,
			// receiverviptype, chaterviplevel) plus duration must be read back with readShort in
			// the same positions.
			writeShort(this.chaterviptype);
			writeInt(this.chattype);
			writeLong(this.chater);
			writeInt(this.chaterlevel);
			writeInt(this.chaterjob);
			writeLong(this.receiver);
			writeInt(this.receiverlevel);
			writeString(this.chatername);
			writeString(this.receivername);
			writeShort(this.receiverviptype);
			// vid and duration replace the condition string and bean list that ChatResponseMessage
			// carries at this point.
			writeLong(this.vid);
			writeShort(this.duration);
			writeByte(this.chatergmlevel);
			writeShort(this.chaterviplevel);
			writeLong(this.teamId);
			writeLong(this.guildId);
			writeInt(this.attachTextId);
			writeString(this.serverName);
			writeString(this.receiverServerName);
			return true;
		}
		
		public override int getId()
		{
			return 111105;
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
			this.chaterviptype = readShort();
			this.chattype = readInt();
			this.chater = readLong();
			this.chaterlevel = readInt();
			this.chaterjob = readInt();
			this.receiver = readLong();
			this.receiverlevel = readInt();
			this.chatername = readString();
			this.receivername = readString();
			this.receiverviptype = readShort();
			this.vid = readLong();
			this.duration = readShort();
			this.chatergmlevel = readByte();
			this.chaterviplevel = readShort();
			this.teamId = readLong();
			this.guildId = readLong();
			this.attachTextId = readInt();
			this.serverName = readString();
			this.receiverServerName = readString();
			return true;
		}
	}
	/// <summary>
	/// Returns voice data for a vid: the long, a short count of bytes, the bytes, then a voice type
	/// byte.
	/// </summary>
	public class ResVChatPlayMessage : Message
	{
		private long _vid;
		
		private List<byte> _data = new List<byte>();
		
		private byte _voicetype;
		
		public ResVChatPlayMessage()
		{
		}
		
		public long vid{
			get{
				return _vid;
			}
			set{
				_vid = value;
			}
		}
		
		public List<byte> data{
			get{
				return _data;
			}
			set{
				_data = value;
			}
		}
		
		public byte voicetype{
			get{
				return _voicetype;
			}
			set{
				_voicetype = value;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this.vid);
			// Same count rule as the request: at most 32767 bytes for the cast prefix to equal
			// Count.
			writeShort((short)this.data.Count);
			for (int i = 0; i < this.data.Count; i++)
			{
				writeByte(this.data[i]);
			}
			writeByte(this.voicetype);
			return true;
		}
		
		public override int getId()
		{
			return 111106;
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
			this.vid = readLong();
			// Reads exactly the counted bytes before the trailing voice type byte; a count of 0
			// goes straight to it.
			int __len0 = readShort();
			for (int i = 0; i < __len0; i++)
			{
				this.data.Add(readByte());
			}
			this.voicetype = readByte();
			return true;
		}
	}

	/// <summary>
	/// Carries no fields; writing and reading touch no stream data, so only getId tells this
	/// message apart.
	/// </summary>
	public class ReqRingCloakingMessage : Message
	{
		public ReqRingCloakingMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 734001;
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
			return true;
		}
	}
	
	/// <summary>
	/// Sends a single int named cd.
	/// </summary>
	public class ResRingCloakingCdMessage : Message
	{
		private int _cd;
		
		public ResRingCloakingCdMessage()
		{
		}
		
		public int cd{
			get{
				return _cd;
			}
			set{
				_cd = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.cd);
			return true;
		}
		
		public override int getId()
		{
			return 734002;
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
			this.cd = readInt();
			return true;
		}
	}
	/// <summary>
	/// Bean of two ints; the same exchangeId and canExchangeNum pair is also sent as the whole body
	/// of ResCollectWordExchangeMessage.
	/// </summary>
	public class CollectWordInfo : Bean
	{
		private int _exchangeId;
		
		private int _canExchangeNum;
		
		public CollectWordInfo()
		{
		}
		
		public int exchangeId{
			get{
				return _exchangeId;
			}
			set{
				_exchangeId = value;
			}
		}
		
		public int canExchangeNum{
			get{
				return _canExchangeNum;
			}
			set{
				_canExchangeNum = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.exchangeId);
			writeInt(this.canExchangeNum);
			return true;
		}
		
		protected override bool reading()
		{
			this.exchangeId = readInt();
			this.canExchangeNum = readInt();
			return true;
		}
	}
	/// <summary>
	/// Sends a single exchangeId int.
	/// </summary>
	public class ReqCollectWordExchangeMessage : Message
	{
		private int _exchangeId;
		
		public ReqCollectWordExchangeMessage()
		{
		}
		
		public int exchangeId{
			get{
				return _exchangeId;
			}
			set{
				_exchangeId = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.exchangeId);
			return true;
		}
		
		public override int getId()
		{
			return 736008;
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
			this.exchangeId = readInt();
			return true;
		}
	}
	
	/// <summary>
	/// Carries no fields; writing and reading return true without touching the stream, so only
	/// getId identifies it.
	/// </summary>
	public class ReqGetCollectWordMessage : Message
	{
		public ReqGetCollectWordMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 736011;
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
			return true;
		}
	}
	/// <summary>
	/// Same two-int layout as CollectWordInfo, but sent as a message with its own id.
	/// </summary>
	public class ResCollectWordExchangeMessage : Message
	{
		private int _exchangeId;
		
		private int _canExchangeNum;
		
		public ResCollectWordExchangeMessage()
		{
		}
		
		public int exchangeId{
			get{
				return _exchangeId;
			}
			set{
				_exchangeId = value;
			}
		}
		
		public int canExchangeNum{
			get{
				return _canExchangeNum;
			}
			set{
				_canExchangeNum = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.exchangeId);
			writeInt(this.canExchangeNum);
			return true;
		}
		
		public override int getId()
		{
			return 736110;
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
			this.exchangeId = readInt();
			this.canExchangeNum = readInt();
			return true;
		}
	}
	/// <summary>
	/// Sends a long endTime, then a short count and that many CollectWordInfo beans.
	/// </summary>
	public class ResCollectWordMessage : Message
	{
		private long _endTime;
		
		private List<CollectWordInfo> _collectWordInfos = new List<CollectWordInfo>();
		
		public ResCollectWordMessage()
		{
		}
		
		public long endTime{
			get{
				return _endTime;
			}
			set{
				_endTime = value;
			}
		}
		
		public List<CollectWordInfo> collectWordInfos{
			get{
				return _collectWordInfos;
			}
			set{
				_collectWordInfos = value;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this.endTime);
			// The cast count must equal the number of beans written below, which holds while the
			// list has at most 32767 entries.
			writeShort((short)this.collectWordInfos.Count);
			for (int i = 0; i < this.collectWordInfos.Count; i++)
			{
				writeBean(this.collectWordInfos[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 736109;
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
			this.endTime = readLong();
			// For example, a count of 2 reads two beans, each consuming two ints, after the
			// endTime long.
			int __len0 = readShort();
			for (int i = 0; i < __len0; i++)
			{
				this.collectWordInfos.Add(this.readBean<CollectWordInfo>());
			}
			return true;
		}
	}

	/// <summary>
	/// Bean of four ints sent in the order attributeType, attributeValue, param, maxValue.
	/// </summary>
	public class EquipAttribute : Bean
	{
		private int _attributeType;
		
		private int _attributeValue;
		
		private int _param;
		
		private int _maxValue;
		
		public EquipAttribute()
		{
		}
		
		public int attributeType{
			get{
				return _attributeType;
			}
			set{
				_attributeType = value;
			}
		}
		
		public int attributeValue{
			get{
				return _attributeValue;
			}
			set{
				_attributeValue = value;
			}
		}
		
		public int param{
			get{
				return _param;
			}
			set{
				_param = value;
			}
		}
		
		public int maxValue{
			get{
				return _maxValue;
			}
			set{
				_maxValue = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.attributeType);
			writeInt(this.attributeValue);
			writeInt(this.param);
			writeInt(this.maxValue);
			return true;
		}
		
		protected override bool reading()
		{
			this.attributeType = readInt();
			this.attributeValue = readInt();
			this.param = readInt();
			this.maxValue = readInt();
			return true;
		}
	}
	/// <summary>
	/// Bean of two ints followed by a long currentGoal; reading follows the same int, int, long
	/// order.
	/// </summary>
	public class EquipHuLingInfo : Bean
	{
		private int _id;
		
		private int _lv;
		
		private long _currentGoal;
		
		public EquipHuLingInfo()
		{
		}
		
		public int id{
			get{
				return _id;
			}
			set{
				_id = value;
			}
		}
		
		public int lv{
			get{
				return _lv;
			}
			set{
				_lv = value;
			}
		}
		
		public long currentGoal{
			get{
				return _currentGoal;
			}
			set{
				_currentGoal = value;
			}
		}
		
		protected override bool writing()
		{
			writeInt(this.id);
			writeInt(this.lv);
			writeLong(this.currentGoal);
			return true;
		}
		
		protected override bool reading()
		{
			this.id = readInt();
			this.lv = readInt();
			this.currentGoal = readLong();
			return true;
		}
	}
}
