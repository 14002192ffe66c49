/*
 * One selectable entry in the fashion preview list. F_Refresh fills its icon and name from the
 * item config of a fashion attribute, and a click is forwarded to the owning FashionPreview, which
 * decides whether this entry becomes or stops being the selected one.
 */
using Core.MVC;
using MU.Data.Config;
using MU.Manager;
using MU.Property;
using UnityEngine;

namespace MU.UI.RoleInfo
{
	public class FashionPreviewUnit : View
	{
		[SerializeField]
		private FashionItem _showItem;

		[SerializeField]
		private UILabel _labelName;

		[SerializeField]
		private GameObject _checkObject;

		public FashionPreview PreviewInterface
		{
			get;
			set;
		}

		public CItemBase Item
		{
			get;
            private set;
		}

		public CFashionAttribute FashionAttribute
		{
			get;
			private set;
		}

		/// <summary>
		/// Backed by the check object's active state. The setter calls SetActive only when the
		/// value changes.
		/// </summary>
		public bool IsSelect
		{
			get
			{
				return this._checkObject.activeSelf;
			}
			set
			{
                if (this._checkObject.activeSelf != value)
				{
                    this._checkObject.SetActive(value);
				}
			}
		}

		public void F_Refresh(CFashionAttribute fashionAttribute)
		{
            this.FashionAttribute = fashionAttribute;
			CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(fashionAttribute.q_need_item, 0);
			// If the config is missing, the entry logs and returns, keeping its earlier Item while
			// FashionAttribute already holds the new entry.
			if (itemConfig == null)
			{
				Debuger.Log(new object[]
				{
					string.Format("can't find modelId [{0}]", (fashionAttribute.q_need_item))
				});
				return;
			}
            this._showItem.F_InitItem(itemConfig);
            this._labelName.text = itemConfig.q_name;
			this.Item = new CEquipItem(itemConfig);
		}

		public void OnClickItem()
		{
            this.PreviewInterface.NotifySelectChange(this);
		}
	}
}
