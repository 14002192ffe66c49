/*
 * Carries a list of totem labels, a list of backpack equipment entries and an extend count, and
 * serialises them for the message layer. Each list is sent as a short count followed by that many
 * beans, and the extend count follows as an int.
 */
using System;
using System.Collections.Generic;
using MU.Data;

namespace MU.Data.Net
{
	public class ResTotemMessage : Message
	{
		
		private int _extendCount;
		private List<TotemLabelInfo> _labels = new List<TotemLabelInfo>();

		public ResTotemMessage ()
		{
		}

		public List<TotemLabelInfo> labels
		{
			get
			{
				return this._labels;
			}
			set
			{
				this._labels = value;
			}
		}

		private List<TotemEquipInfo> _backpack = new List<TotemEquipInfo>();
		public List<TotemEquipInfo> backpack
		{
			get
			{
				return this._backpack;
			}
			set
			{
				this._backpack = value;
			}
		}

		public int extendCount
		{
			get
			{
				return this._extendCount;
			}
			set
			{
				this._extendCount = value;
			}
		}

		/// <summary>
		/// The field order here must match reading exactly: labels, then backpack, then the extend
		/// count. Reordering one side without the other misaligns every later field.
		/// </summary>
		protected override bool writing()
		{
			this.writeShort(this.labels.Count);
			for (int i = 0; i < this.labels.Count; i++)
			{
				this.writeBean(this.labels[i]);
			}
			this.writeShort(this.backpack.Count);
			for (int j = 0; j < this.backpack.Count; j++)
			{
				this.writeBean(this.backpack[j]);
			}
			this.writeInt(this.extendCount);
			return true;
		}

		public override int getId()
		{
			return 528312;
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
		/// Entries are appended to the existing lists, not replacing them, so any items already
		/// present before reading stay in front of the decoded ones.
		/// </summary>
		protected override bool reading()
		{
			int labelCount = this.readShort();
			for (int i = 0; i < labelCount; i++)
			{
				this.labels.Add(this.readBean<TotemLabelInfo>());
			}
			int backpackCount = this.readShort();
			for (int j = 0; j < backpackCount; j++)
			{
				this.backpack.Add(this.readBean<TotemEquipInfo>());
			}
			this.extendCount = this.readInt();
			return true;
		}
	}
}
