/*
 * Carries a notice through the Message base: three strings and an int up front, then six lists,
 * each sent as a count followed by its entries. The lists hold plain strings and five bean types,
 * among them PlayerInfoParam, MapInfoParam and ItemNameParam from this set. writing and reading
 * walk the same sequence, so the lists must keep their order on both sides.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.SystemNoticeMessage
	public class SystemNoticeMessage : Message
	{
		private string _type;

		private int _messageId;

		private string _content;

		private string _guideType;

		/// <summary>
		/// Every list starts empty, so writing a fresh instance sends a zero count for each list it
		/// was never given.
		/// </summary>
		private List<string> _values = new List<string>();

		private List<PlayerInfoParam> _playerInfos = new List<PlayerInfoParam>();

		private List<GoodsInfoRes> _itemInfos = new List<GoodsInfoRes>();

		private List<MapInfoParam> _mapInfos = new List<MapInfoParam>();

		private List<PlayerAchievementInfo> _achieveInfo = new List<PlayerAchievementInfo>();

		private List<ItemNameParam> _itemNameInfos = new List<ItemNameParam>();

		public string type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public int messageId
		{
			get
			{
				return this._messageId;
			}
			set
			{
				this._messageId = value;
			}
		}

		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}

		public string guideType
		{
			get
			{
				return this._guideType;
			}
			set
			{
				this._guideType = value;
			}
		}

		public List<string> values
		{
			get
			{
				return this._values;
			}
			set
			{
				this._values = value;
			}
		}

		public List<PlayerInfoParam> playerInfos
		{
			get
			{
				return this._playerInfos;
			}
			set
			{
				this._playerInfos = value;
			}
		}

		public List<GoodsInfoRes> itemInfos
		{
			get
			{
				return this._itemInfos;
			}
			set
			{
				this._itemInfos = value;
			}
		}

		public List<MapInfoParam> mapInfos
		{
			get
			{
				return this._mapInfos;
			}
			set
			{
				this._mapInfos = value;
			}
		}

		public List<PlayerAchievementInfo> achieveInfo
		{
			get
			{
				return this._achieveInfo;
			}
			set
			{
				this._achieveInfo = value;
			}
		}

		public List<ItemNameParam> itemNameInfos
		{
			get
			{
				return this._itemNameInfos;
			}
			set
			{
				this._itemNameInfos = value;
			}
		}

		public SystemNoticeMessage()
		{
		}

		protected override bool writing()
		{
			base.writeString(this.type);
			base.writeInt(this.messageId);
			base.writeString(this.content);
			base.writeString(this.guideType);
			// Suppose values holds two strings and every other list is empty. Then the stream
			// after the four leading fields holds 2, the two strings, then five zero counts.
			base.writeShort(this.values.Count);
			for (int i = 0; i < this.values.Count; i++)
			{
				base.writeString(this.values[i]);
			}
			base.writeShort(this.playerInfos.Count);
			for (int j = 0; j < this.playerInfos.Count; j++)
			{
				base.writeBean(this.playerInfos[j]);
			}
			// Each element type here is decoded with readBean of the same type in reading. If a
			// list's element type changes, both sides must change together.
			base.writeShort(this.itemInfos.Count);
			for (int k = 0; k < this.itemInfos.Count; k++)
			{
				base.writeBean(this.itemInfos[k]);
			}
			base.writeShort(this.mapInfos.Count);
			for (int l = 0; l < this.mapInfos.Count; l++)
			{
				base.writeBean(this.mapInfos[l]);
			}
			base.writeShort(this.achieveInfo.Count);
			for (int m = 0; m < this.achieveInfo.Count; m++)
			{
				base.writeBean(this.achieveInfo[m]);
			}
			base.writeShort(this.itemNameInfos.Count);
			for (int n = 0; n < this.itemNameInfos.Count; n++)
			{
				base.writeBean(this.itemNameInfos[n]);
			}
			return true;
		}

		public override int getId()
		{
			return 109120;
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
		/// Reading mirrors writing list for list. Each count read sets how many entries that list
		/// decodes before moving on to the next count.
		/// </summary>
		protected override bool reading()
		{
			this.type = base.readString();
			this.messageId = base.readInt();
			this.content = base.readString();
			this.guideType = base.readString();
			int valueCount = base.readShort();
			for (int i = 0; i < valueCount; i++)
			{
				// Entries are appended to the lists made at construction, so decoding into a
				// reused instance adds to what it already held.
				this.values.Add(base.readString());
			}
			int playerInfoCount = base.readShort();
			for (int j = 0; j < playerInfoCount; j++)
			{
				this.playerInfos.Add(base.readBean<PlayerInfoParam>());
			}
			int itemInfoCount = base.readShort();
			for (int k = 0; k < itemInfoCount; k++)
			{
				this.itemInfos.Add(base.readBean<GoodsInfoRes>());
			}
			int mapInfoCount = base.readShort();
			for (int l = 0; l < mapInfoCount; l++)
			{
				this.mapInfos.Add(base.readBean<MapInfoParam>());
			}
			int achieveInfoCount = base.readShort();
			for (int m = 0; m < achieveInfoCount; m++)
			{
				this.achieveInfo.Add(base.readBean<PlayerAchievementInfo>());
			}
			// The last count and its entries end the message. After this list, reading stops and
			// returns true.
			int itemNameInfoCount = base.readShort();
			for (int n = 0; n < itemNameInfoCount; n++)
			{
				this.itemNameInfos.Add(base.readBean<ItemNameParam>());
			}
			return true;
		}
	}
}
