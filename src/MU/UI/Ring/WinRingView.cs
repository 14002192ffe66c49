using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Base.Ring;
using MU.Define;
using MU.Scence.Battle.Model;
using UnityEngine;
using static Core.MVC.Notifier;

namespace MU.UI.Ring
{
	/// <summary>
	/// The ring window (EM_WinType.WinRing, prefab Ring/WinRing). CWinList hands its open
	/// callback to F_Init, which asks the server for the ring data and shows the first race. A
	/// race tab lists that race's rings (RaceData.v_RingList order); selecting a ring shows its
	/// name, whether it is owned, its job skill, its masteries (RingMastaerView), its potential
	/// skills (RingDragonPotentialAdd) and its cross-server level (RingInvadeAttAdd). Model
	/// messages (RingInit, RingGet, RingLevelUp) redraw the current race.
	/// </summary>
	public class WinRingView : BaseWindow
	{
		[SerializeField] GameObject m_Background = null;
		[SerializeField] List<UIToggle> m_RaceTabList = null;
		[SerializeField] GameObject m_RingItemTemplate = null;
		[SerializeField] UIGrid m_RingGrid = null;
		[SerializeField] UILabel m_RingName = null;
		[SerializeField] UILabel m_RingState = null;
		[SerializeField] UILabel m_GetNum = null;
		[SerializeField] UILabel m_SkillName = null;
		[SerializeField] UILabel m_SkillExplain = null;
		[SerializeField] RingModelView m_RingModelView = null;
		[SerializeField] RingMastaerView m_RingMastaerView = null;
		[SerializeField] RingDragonPotentialAdd m_PotentialAdd = null;
		[SerializeField] RingInvadeAttAdd m_InvadeAttAdd = null;

		/// <summary>
		/// Race tabs in the order of m_RaceTabList.
		/// </summary>
		static readonly EM_RingRaceType[] RACE_TABS = {
			EM_RingRaceType.Human, EM_RingRaceType.Dwarf, EM_RingRaceType.Genius,
			EM_RingRaceType.God, EM_RingRaceType.FiveRing, EM_RingRaceType.King
		};

		static bool m_IsRingWinOpen = false;

		EM_RingRaceType m_CurRace = EM_RingRaceType.None;
		int m_CurRingId = 0;
		List<RingListItem> m_ItemList = new List<RingListItem>();

		public static bool V_IsRingWinOpen
		{
			get { return m_IsRingWinOpen; }
		}

		public EM_RingRaceType V_CurRace
		{
			get { return m_CurRace; }
		}

		public int V_CurRingId
		{
			get { return m_CurRingId; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRing;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		protected override void Awake()
		{
			base.Awake();
			Init(MU.Ring.RingMgr.GetInstance().v_model);
			BindModel(EM_RingModelMsg.RingInit, new StandardDelegate(OnRingChange));
			BindModel(EM_RingModelMsg.RingGet, new StandardDelegate(OnRingChange));
			BindModel(EM_RingModelMsg.RingLevelUp, new StandardDelegate(OnRingChange));
			if (m_RaceTabList != null)
			{
				for (int i = 0; i < m_RaceTabList.Count && i < RACE_TABS.Length; i++)
				{
					int index = i;
					EventDelegate.Add(m_RaceTabList[i].onChange, () =>
					{
						if (m_RaceTabList[index].value)
							F_ShowRing((int)RACE_TABS[index]);
					});
				}
			}
		}

		/// <summary>
		/// Called by CWinList once the window is loaded: requests the ring data, shows the first
		/// race (or the race already chosen by an earlier F_ShowRing/F_ShowRingBase) and then
		/// calls back.
		/// </summary>
		public void F_Init(Action<BaseWindow> finishCallBack)
		{
			m_IsRingWinOpen = true;
			if (m_Background != null)
				m_Background.SetActive(true);
			MU.Ring.RingMgr.GetInstance().v_net.F_ReqRingDataMessage();
			if (m_CurRace == EM_RingRaceType.None)
				F_ShowRing((int)EM_RingRaceType.Human);
			if (m_Background != null)
				m_Background.SetActive(false);
			if (finishCallBack != null)
				finishCallBack(this);
		}

		/// <summary>
		/// Shows the race tab of EM_RingRaceType value pRace and selects its first ring (or the
		/// current one if it belongs to that race).
		/// </summary>
		public void F_ShowRing(int pRace)
		{
			RingModel model = MU.Ring.RingMgr.GetInstance().v_model;
			RaceData race = model.F_GetRaceData((EM_RingRaceType)pRace);
			if (race == null)
				return;
			race.F_Init();
			m_CurRace = (EM_RingRaceType)pRace;
			F_SelectTab();
			F_RefreshList(race);
			if (!race.v_RingList.ContainsKey(m_CurRingId))
			{
				RingData first = race.F_GetFirstRing();
				m_CurRingId = first != null ? first.v_RingConfig.q_id : 0;
			}
			F_RefreshRing();
		}

		/// <summary>
		/// Selects ring pRingId (a q_ring id): its race tab and its base information.
		/// </summary>
		public void F_ShowRingBase(int pRingId)
		{
			RingData data = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingData((EM_RingType)pRingId);
			if (data == null)
				return;
			m_CurRingId = pRingId;
			if (data.v_RaceType != m_CurRace)
			{
				F_ShowRing((int)data.v_RaceType);
			}
			else
			{
				F_RefreshRing();
			}
		}

		void F_SelectTab()
		{
			if (m_RaceTabList == null)
				return;
			for (int i = 0; i < m_RaceTabList.Count && i < RACE_TABS.Length; i++)
			{
				if (RACE_TABS[i] == m_CurRace && !m_RaceTabList[i].value)
					m_RaceTabList[i].value = true;
			}
		}

		void F_RefreshList(RaceData race)
		{
			int i = 0;
			foreach (RingData data in race.v_RingList.Values)
			{
				RingListItem item = F_GetItem(i);
				if (item == null)
					break;
				item.gameObject.SetActive(true);
				item.F_Init(this, data);
				i++;
			}
			for (; i < m_ItemList.Count; i++)
			{
				m_ItemList[i].gameObject.SetActive(false);
			}
			if (m_RingGrid != null)
				m_RingGrid.Reposition();
			if (m_GetNum != null)
				m_GetNum.text = race.F_RingGetNum() + "/" + race.F_RingTotalNum();
		}

		RingListItem F_GetItem(int i)
		{
			if (i < m_ItemList.Count)
				return m_ItemList[i];
			if (m_RingItemTemplate == null)
				return null;
			GameObject go = GameObject.Instantiate(m_RingItemTemplate);
			go.transform.parent = m_RingGrid != null ? m_RingGrid.transform : transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			RingListItem item = go.GetComponent<RingListItem>();
			if (item == null)
				item = go.AddComponent<RingListItem>();
			m_ItemList.Add(item);
			return item;
		}

		void F_RefreshRing()
		{
			RingData data = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingData((EM_RingType)m_CurRingId);
			for (int i = 0; i < m_ItemList.Count; i++)
			{
				m_ItemList[i].F_Sel(m_ItemList[i].gameObject.activeSelf && m_ItemList[i].V_Data == data);
			}
			if (data == null)
				return;
			if (m_RingName != null)
				m_RingName.text = data.v_RingConfig.q_name;
			if (m_RingState != null)
				m_RingState.text = data.v_bGet ? data.v_RingConfig.q_introduction : RingText.v_HuoDeTiaoJian + data.v_RingConfig.q_open_describe;
			if (m_SkillName != null)
				m_SkillName.text = data.v_SkillName;
			if (m_SkillExplain != null)
				m_SkillExplain.text = data.v_SkillExplain;
			if (m_RingMastaerView != null)
			{
				bool five = data.v_RaceType == EM_RingRaceType.FiveRing;
				m_RingMastaerView.F_SetVisible(five);
				if (five)
					m_RingMastaerView.F_SetData(data);
			}
			if (m_PotentialAdd != null)
			{
				bool hasPotential = data.v_DragonPotentialList.Count > 0;
				m_PotentialAdd.F_SetVisible(hasPotential);
				if (hasPotential)
					m_PotentialAdd.F_Init(data);
			}
			if (m_InvadeAttAdd != null)
			{
				bool invade = data.v_RingType == EM_RingType.Rt_Invade || data.v_RingType == EM_RingType.Rt_Defense;
				m_InvadeAttAdd.gameObject.SetActive(invade);
				if (invade)
					m_InvadeAttAdd.F_Refresh(data.v_CrossServerRing);
			}
		}

		void OnRingChange(params object[] args)
		{
			if (!this || m_CurRace == EM_RingRaceType.None)
				return;
			RaceData race = MU.Ring.RingMgr.GetInstance().v_model.F_GetRaceData(m_CurRace);
			if (race == null)
				return;
			F_RefreshList(race);
			F_RefreshRing();
		}

		protected override void OnClickCloseBtn()
		{
			m_IsRingWinOpen = false;
			base.OnClickCloseBtn();
		}

		protected override void OnDestroy()
		{
			m_IsRingWinOpen = false;
			base.OnDestroy();
		}
	}
}
