using System.Collections.Generic;
using MU.Base.Eudemon;
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;
using Core.MVC;

namespace MU.UI.eudemon
{
	/// <summary>
	/// The star level-up page of the eudemon window (EM_EudemonPage.UpLv). For the pet's shown step
	/// it shows the star, the star exp against what the next star needs, and the exp items in the
	/// bag (item type 51, exp per item in q_value) as EudemonGrowUpCastItemIcons. The items are
	/// chosen in order of exp per item until the missing exp is covered; each icon's max number is
	/// what it still has to cover, and the chosen ones are marked selected with the total shown as
	/// the exp gain. The button sends the star-up request for the step once stored exp plus the
	/// chosen items reach the requirement (the server consumes them).
	/// </summary>
	public class PanelEudemonUpLv : View
	{
		/// <summary>Item type of the star exp items (as CheckEudemonLvUpView counts them).</summary>
		private const int EXP_ITEM_TYPE = 51;

		[SerializeField] private List<EudemonGrowUpCastItemIcon> m_CastItems = null;
		[SerializeField] private UILabel m_StarLabel = null;
		[SerializeField] private UILabel m_ExpLabel = null;
		[SerializeField] private UILabel m_AddExpLabel = null;
		[SerializeField] private UIProgressBar m_ExpBar = null;
		[SerializeField] private UIButton m_UpBtn = null;

		private CUserEudemon m_Eudemon;
		private int m_Step;
		private bool m_CanUp;
		private bool m_Started;

		protected override void Start()
		{
			base.Start();
			if (m_UpBtn != null)
				EventDelegate.Add(m_UpBtn.onClick, OnClickUp);
			EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
			m_Started = true;
			F_Refresh();
		}

		protected override void OnDestroy()
		{
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
			base.OnDestroy();
		}

		private void OnEnable()
		{
			// The page is shown again after another page: redraw from the current data.
			if (m_Started)
				F_Refresh();
		}

		/// <summary>
		/// Binds the star events of the local player's pet once its view exists.
		/// </summary>
		private void BindEudemon()
		{
			if (m_Eudemon != null)
				return;
			EudemonView view = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
			if (view == null)
				return;
			m_Eudemon = view.F_GetUserEudemonInfo();
			if (m_Eudemon == null)
				return;
			Init(m_Eudemon);
			BindModel(EM_EudemonEvent.StarExpChange, OnEudemonChange);
			BindModel(EM_EudemonEvent.EudemonStepChange, OnEudemonChange);
			BindModel(EM_EudemonEvent.StepInfos, OnEudemonChange);
			BindModel(EM_EudemonEvent.UpStepLv, OnEudemonChange);
		}

		public void F_Refresh()
		{
			BindEudemon();
			m_CanUp = false;
			if (m_Eudemon == null)
			{
				RefreshCastItems(0);
				SetAddExp(0);
				RefreshButton();
				return;
			}

			m_Step = m_Eudemon.V_StepLv;
			int star = m_Eudemon.F_GetStepLv(m_Step);
			int maxStar = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(m_Step);
			// A locked step (-1) or one at its max star has nothing to level.
			bool full = star < 0 || star >= maxStar;
			CMagicbookQuality cfg = full ? null : DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(m_Step, star);
			int needExp = cfg != null ? cfg.q_exp : 0;
			int curExp = m_Eudemon.V_StarExp;

			if (m_StarLabel != null)
				m_StarLabel.text = m_Step + "-" + (star < 0 ? 0 : star);
			if (m_ExpLabel != null)
				m_ExpLabel.text = needExp > 0 ? curExp + "/" + needExp : curExp.ToString();
			if (m_ExpBar != null)
				m_ExpBar.value = needExp > 0 ? Mathf.Clamp01((float)curExp / needExp) : 1f;

			int missing = needExp > 0 ? Mathf.Max(0, needExp - curExp) : 0;
			int addExp = RefreshCastItems(missing);
			SetAddExp(addExp);

			m_CanUp = needExp > 0 && curExp + addExp >= needExp;
			RefreshButton();
		}

		/// <summary>
		/// Exp items in the bag: model id → exp per item, ascending by exp so the small ones are
		/// used first.
		/// </summary>
		private List<KeyValuePair<int, int>> GetExpItems()
		{
			Dictionary<int, int> expByModel = new Dictionary<int, int>();
			Dictionary<int, CItemBase> items = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
			foreach (CItemBase item in items.Values)
			{
				if (item == null || item.V_Cfg == null || item.V_Cfg.q_type != EXP_ITEM_TYPE)
					continue;
				int exp;
				if (int.TryParse(item.V_Cfg.q_value, out exp) && exp > 0)
					expByModel[item.V_Cfg.q_id] = exp;
			}
			List<KeyValuePair<int, int>> lst = new List<KeyValuePair<int, int>>(expByModel);
			lst.Sort((a, b) => a.Value != b.Value ? a.Value.CompareTo(b.Value) : a.Key.CompareTo(b.Key));
			return lst;
		}

		/// <summary>
		/// Fills the icons and chooses items until the missing exp is covered; returns the exp the
		/// chosen items give.
		/// </summary>
		private int RefreshCastItems(int missing)
		{
			if (m_CastItems == null)
				return 0;
			List<KeyValuePair<int, int>> expItems = m_Eudemon != null ? GetExpItems() : new List<KeyValuePair<int, int>>();
			int addExp = 0;
			for (int i = 0; i < m_CastItems.Count; i++)
			{
				EudemonGrowUpCastItemIcon icon = m_CastItems[i];
				if (icon == null)
					continue;
				if (i >= expItems.Count)
				{
					icon.F_SetShow(false);
					continue;
				}
				int exp = expItems[i].Value;
				int left = missing - addExp;
				int maxNum = left > 0 ? (left + exp - 1) / exp : 0;
				icon.F_SetParent(this);
				icon.F_SetShow(true);
				icon.F_Refresh(expItems[i].Key, maxNum);
				int use = Mathf.Min(icon.F_GetNum(), icon.F_GetMaxNum());
				addExp += use * exp;
				icon.F_SetSelect(use > 0);
			}
			return addExp;
		}

		private void SetAddExp(int addExp)
		{
			if (m_AddExpLabel != null)
				m_AddExpLabel.text = addExp > 0 ? "+" + addExp : string.Empty;
		}

		private void RefreshButton()
		{
			if (m_UpBtn != null)
				m_UpBtn.isEnabled = m_CanUp;
		}

		private void OnClickUp()
		{
			if (!m_CanUp)
				return;
			BattleMgr.GetInstance().V_EudemonNetLogic.F_ReqUpStar(m_Step);
		}

		private void OnEudemonChange(params object[] args)
		{
			F_Refresh();
		}

		private void OnBagItemChange(params object[] args)
		{
			if (args.Length > 2)
			{
				CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig((int)args[2], 0);
				if (cfg == null || cfg.q_type != EXP_ITEM_TYPE)
					return;
			}
			F_Refresh();
		}
	}
}
