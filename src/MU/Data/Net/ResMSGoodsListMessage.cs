/*
 * Carries two second counts, a list of GoodsItemInfo entries and a preview flag through the
 * Message base. writing sends the two ints, then the goods count and each entry, then the flag.
 * reading takes them back in that order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.ResMSGoodsListMessage
	public class ResMSGoodsListMessage : Message
	{
		private int _leftSeconds;

		private int _refreshSeconds;

		private List<GoodsItemInfo> _goods = new List<GoodsItemInfo>();

		private bool _preview;

		public int leftSeconds
		{
			get
			{
				return this._leftSeconds;
			}
			set
			{
				this._leftSeconds = value;
			}
		}

		public int refreshSeconds
		{
			get
			{
				return this._refreshSeconds;
			}
			set
			{
				this._refreshSeconds = value;
			}
		}

		public List<GoodsItemInfo> goods
		{
			get
			{
				return this._goods;
			}
			set
			{
				this._goods = value;
			}
		}

		public bool preview
		{
			get
			{
				return this._preview;
			}
			set
			{
				this._preview = value;
			}
		}

		public ResMSGoodsListMessage()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.leftSeconds);
			base.writeInt(this.refreshSeconds);
			// The count goes first so reading knows how many entries to decode before it reaches
			// the preview flag.
			base.writeShort(this.goods.Count);
			for (int i = 0; i < this.goods.Count; i++)
			{
				base.writeBean(this.goods[i]);
			}
			base.writeBool(this.preview);
			return true;
		}

		public override int getId()
		{
			return 741101;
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
			this.leftSeconds = base.readInt();
			this.refreshSeconds = base.readInt();
			int goodsCount = base.readShort();
			for (int i = 0; i < goodsCount; i++)
			{
				this.goods.Add(base.readBean<GoodsItemInfo>());
			}
			// preview sits after the list, so it can only be read once every goods entry has been
			// consumed.
			this.preview = base.readBool();
			return true;
		}
	}
}
