/*
 * Shows a fashion preview window: a cloned copy of the player's avatar is rendered into a texture,
 * while a scroll list offers the fashions for one wear slot (armor, main hand or second hand).
 * Start copies the player's worn fashions into the shared preview data, builds the avatar, loads
 * every fashion attribute once and fills the list for armor. The slot buttons call Switchover to
 * refilter that cached list. Clicking a list unit goes through NotifySelectChange, which toggles
 * the single selected unit and writes or clears that slot in the preview data and on the avatar.
 * Update plays an idle animation once the avatar has loaded, and again on any wing once it
 * appears.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.RoleInfo
{
	public class FashionPreview : BaseWindow
	{
		[SerializeField]
		private UITexture m_showTexture;

		[SerializeField]
		private UIScrollView m_scrollView;

		[SerializeField]
		private ScrollItemList m_scrollList;

		[SerializeField]
		private UILabel m_titile;

		[SerializeField]
		private UIButton m_btnSprite;

		private GameObject m_cloneObj;

		private UserView m_UserView;

		/// <summary>
		/// Set once the avatar's idle animation has been started, so Update starts it only once.
		/// </summary>
		private bool m_bObjLoad;

		/// <summary>
		/// Render texture slot returned by RenderTexMgr in ShowRoleView and released in OnDestroy.
		/// </summary>
		private int m_iTexIndex;

		/// <summary>
		/// Starts true so Update skips the wing step. Update sets it false only when the player
		/// wears a wing, and back to true once the wing object appears and is animated.
		/// </summary>
		private bool m_bWingLoad = true;

		private EM_EquWearType _selecType;
        /// <summary>
        /// The one unit whose check mark is shown, or null.
        /// </summary>
        private FashionPreviewUnit _selectUnit;
        /// <summary>
        /// Entries listed for the current slot, indexed by the scroll list item index in
        /// OnInitItem.
        /// </summary>
        private List<CFashionAttribute> _currentView;

		/// <summary>
		/// Fashion the preview data holds for the current slot. A list entry whose q_need_item
		/// equals its config id is marked as selected when its item is built.
		/// </summary>
		private CEquipItem _currentFashion;

		/// <summary>
		/// Every fashion attribute, read once in Start, so Switchover filters this list instead of
		/// querying the database again.
		/// </summary>
		private List<CFashionAttribute> _currentAttributes;

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.FashionPreview;
		}

		protected override void Start()
		{
			base.Start();
			// No unit is selected yet, so this only disables the attribute button and sets its
			// unselected sprite.
			this.SetSelectState(false);
			this.ShowRoleView();
			this._selecType = EM_EquWearType.Armor;
            _currentFashion = FashionMgr.GetInstance().Model.PreviewFashionData.F_GetFashionInfoByType(this._selecType);
			this.m_scrollList.F_Init();
			this.m_scrollList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitItem));
			this._currentAttributes = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributes(new Predicate<CFashionAttribute>(CCFashionAttributeConfigDb.MatchAll));
			this._currentView = new List<CFashionAttribute>();
            Switchover(EM_EquWearType.Armor);
		}

		protected override void OnDestroy()
		{
			RenderTexMgr.GetInstance().F_DelRenderTex(this.m_iTexIndex);
			base.OnDestroy();
		}

		private void Update()
		{
			// Polled each frame until the avatar and its animations have loaded. The wing flag is
			// decided here from the player's equipped wing, so the wing step below waits for this
			// block.
			if (!this.m_bObjLoad && this.m_UserView != null && this.m_UserView.F_GetLoadAniFinish() && this.m_UserView.F_GetEntityAvatar() != null && this.m_UserView.F_GetLoadAniFinish())
			{
				Animator component = this.m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
				component.Play("establish_idle1");
				CEquipItem x = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
				if (x != null)
				{
					this.m_bWingLoad = false;
				}
				else
				{
					this.m_bWingLoad = true;
				}
				this.m_bObjLoad = true;
			}
			if (!this.m_bWingLoad && this.m_UserView != null)
			{
				// The wing can appear later than the body, so this keeps polling until its
				// transform exists.
				Transform wingObj = this.m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
				if (wingObj != null)
				{
					Animator wingAnimator = wingObj.GetComponent<Animator>();
					wingAnimator.Play("establish_idle1");
					this.m_bWingLoad = true;
				}
			}
		}

		private void ShowRoleView()
		{
			this.m_cloneObj = new GameObject("cloneAvatar");
			this.m_showTexture.gameObject.SetActive(true);
			this.m_UserView = this.m_cloneObj.AddComponent<UserView>();
			this.m_UserView.IsPreviewMode = true;
			// The preview data starts as a copy of the player's worn fashions, so the clone first
			// looks like the player. Later selections change only the preview data.
			FashionMgr.GetInstance().Model.PreviewFashionData.Set(BattleMgr.GetInstance().V_UserModel.FashionInfo);
			this.m_UserView.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);
			this.m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(this.m_showTexture, string.Empty, new Vector3(0f, 0f, -1f), new Vector3(0f, 0f, 0f));
			RenderTexMgr.GetInstance().F_SetLookObj(this.m_iTexIndex, this.m_cloneObj, new Vector3(0f, 0f, 0f), new Vector3(0f, 180f, 0f), new Vector3(0.8f, 0.8f, 0.8f));
			CEquipItem cEquipItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipInfoByType(EM_EquWearType.Wing);
			// With a wing equipped, the model is scaled to 0.5, lowered by 0.5 and drawn into a
			// 650 texture. Without one, it uses 0.65, a 0.6 drop and a 600 texture.
			if (cEquipItem != null)
			{
				this.m_cloneObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				this.m_showTexture.width = 650;
				this.m_showTexture.height = 650;
				this.m_cloneObj.transform.position += new Vector3(0f, -0.5f, 0f);
			}
			else
			{
				this.m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
				this.m_showTexture.width = 600;
				this.m_showTexture.height = 600;
				this.m_cloneObj.transform.position += new Vector3(0f, -0.6f, 0f);
			}
		}

		/// <summary>
		/// Called by the scroll list for each item. idx indexes _currentView, which Switchover
		/// fills before activating the items.
		/// </summary>
		private void OnInitItem(GameObject go, int idx)
		{
			FashionPreviewUnit component = go.GetComponent<FashionPreviewUnit>();
            if (component != null)
			{
                component.PreviewInterface = this;
                component.F_Refresh(this._currentView[idx]);
                // Re-marks the unit matching the fashion already in the preview data for this
                // slot. This sets only the check mark and button, not the avatar.
                if (this._currentFashion != null && this._currentView[idx].q_need_item == this._currentFashion.V_Cfg.q_id)
				{
                    this._selectUnit = component;
                    this.SetSelectState(true);
				}
			}
		}

		private void Switchover(EM_EquWearType type)
		{
			// OnClickSecondHand is the only caller passing a type other than armor or main hand,
			// so it takes the third title.
			if (type == EM_EquWearType.Armor)
			{
				this.m_titile.text = Localization.Get("script_FashionPreview_desc0");
			}
			else if (type == EM_EquWearType.MainHand)
			{
				this.m_titile.text = Localization.Get("script_FashionPreview_desc1");
			}
			else
			{
				this.m_titile.text = Localization.Get("script_FashionPreview_desc2");
			}
			this._selecType = type;
			this._currentView.Clear();
			User vUserModel = BattleMgr.GetInstance().V_UserModel;
			int job = (int)vUserModel.F_GetProperty(EM_Property.JOB);
            _currentFashion = FashionMgr.GetInstance().Model.PreviewFashionData.F_GetFashionInfoByType(type);
            // Hides the old unit's check mark and disables the button before the list is rebuilt,
            // since the unit object can be reused for another entry.
            if (_selectUnit != null)
			{
				this.SetSelectState(false);
                _selectUnit = null;
			}
			for (int i = 0; i < this._currentAttributes.Count; i++)
			{
				CFashionAttribute cFashionAttribute = this._currentAttributes[i];
				CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(cFashionAttribute.q_need_item, 0);
				// An entry is listed only when CanShow allows it, its fashion type maps to this
				// slot, and the item's job limit fits the player's job.
				if (this.CanShow(cFashionAttribute, itemConfig) && CCFashionAttributeConfigDb.Fashion2EquWear(cFashionAttribute.q_fashion_type) == type && UtilJob.IsFitJob(itemConfig.q_job_limit, job))
				{
                    _currentView.Add(cFashionAttribute);
				}
			}
            // The scroll list only grows. Extra items from a longer earlier list stay, and the
            // next two loops deactivate every item and then reactivate the first
            // _currentView.Count.
            while (this.m_scrollList.F_GetCount() < _currentView.Count)
			{
				this.m_scrollList.F_AddItem(false);
			}
			for (int j = 0; j < this.m_scrollList.F_GetCount(); j++)
			{
				this.m_scrollList.F_ResetItem(j, false);
			}
            for (int k = 0; k < _currentView.Count; k++)
			{
				this.m_scrollList.F_ResetItem(k, true);
			}
			this.m_scrollList.F_UpdateItemList();
            // Scrolling is enabled only above two rows of SplitNum items. With SplitNum 4, 9
            // entries give 2.25 and scroll, while 8 give 2.0 and do not.
            this.m_scrollList.F_SetCanScroll(this._currentView.Count * 1f / this.m_scrollList.SplitNum > 2f);
		}

		/// <summary>
		/// A lock value of 1 hides the entry, and a show type of 1 always shows it. Otherwise it is
		/// shown only when the player's active level for that item is above zero.
		/// </summary>
		private bool CanShow(CFashionAttribute fashionAttribute, CItem item)
		{
			if (fashionAttribute.q_fashio_lock == 1)
			{
				return false;
			}
			if (fashionAttribute.q_show_type == 1)
			{
				return true;
			}
			int activeFashionLevelByItemId = FashionMgr.GetInstance().Model.GetActiveFashionLevelByItemId(item.q_id);
			return activeFashionLevelByItemId > 0;
		}

		public void OnClickArmor()
		{
            // Clicking the tab already shown does nothing, so the list and selection are not
            // rebuilt.
            if (_selecType != EM_EquWearType.Armor)
            {
                Switchover(EM_EquWearType.Armor);
            }
		}

		public void OnClickMainHand()
		{
            if (this._selecType != EM_EquWearType.MainHand)
            {
                Switchover(EM_EquWearType.MainHand);
            }
		}

		public void OnClickSecondHand()
		{
			if (this._selecType != EM_EquWearType.SecondHand)
			{
                Switchover(EM_EquWearType.SecondHand);
			}
		}

		public void OnSeeAttribute()
		{
            if (_selectUnit != null)
            {
                FashionMgr.GetInstance().F_ShowTip(_selectUnit.Item, EM_ItemTipType.NotButtonFashion);
            }
		}

		public void NotifySelectChange(FashionPreviewUnit unit)
		{
            // Clicking the selected unit again clears it and removes its fashion from the preview.
            // Clicking another unit moves the mark and applies its fashion, which replaces the
            // previous one because every listed unit maps to the same slot.
            if (this._selectUnit == unit)
			{
                this.OnSelectChange(this._selectUnit, false);
				this.SetSelectState(false);
                this._selectUnit = null;
			}
			else
			{
				this.SetSelectState(false);
                this._selectUnit = unit;
				this.SetSelectState(true);
				this.OnSelectChange(this._selectUnit, true);
			}
		}

		private void SetSelectState(bool isSelect)
		{
            if (this._selectUnit != null)
			{
                this._selectUnit.IsSelect = isSelect;
			}
			// The button is enabled, and its selected sprite shown, only while the flag is true.
			this.m_btnSprite.isEnabled = isSelect;
			this.m_btnSprite.normalSprite = ((!isSelect) ? "tongyong_0001" : "tongyong_0004");
		}

		private void OnSelectChange(FashionPreviewUnit unit, bool isSelect)
		{
			// Both branches write the same slot in the shared preview data and on the avatar, so a
			// later Switchover to this slot reads the choice back through F_GetFashionInfoByType.
			EM_EquWearType em_EquWearType = CCFashionAttributeConfigDb.Fashion2EquWear(unit.FashionAttribute.q_fashion_type);
			if (isSelect)
			{
                FashionMgr.GetInstance().Model.PreviewFashionData.SetFahsion(em_EquWearType, new CEquipItem(unit.Item.V_Cfg));
                this.m_UserView.FashionPreview(new CEquipItem(unit.Item.V_Cfg), em_EquWearType);
			}
			else
			{
				FashionMgr.GetInstance().Model.PreviewFashionData.SetFahsion(em_EquWearType, null);
				this.m_UserView.FashionPreview(null, em_EquWearType);
			}
		}
	}
}
