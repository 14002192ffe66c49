/*
 * Shows the soul equipment worn on the current page, sums its stars, finds the highest tier row
 * reached in the config list for the page's stage, and lists the later tier rows in a scroll view.
 * Start loads the config rows, caches the scroll panel's position and binds the model events.
 * F_InitData builds the page state once. OnWearItem and OnDischargeItem keep equipDataDict and
 * m_totalStarCount in step for the shown page. Each path ends in calculateData, which feeds
 * SortShowList and F_ReSetShowList, and then re-runs the slot suit checks with the current job and
 * stage.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Ring;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU;
namespace MU.UI.Soul
{
	public class PanelSoulEquip : BaseTabPanel
	{
		/// <summary>
		/// Slot widgets set in the inspector. Each GameObject's name must parse as an int, which
		/// becomes its kind key in equipObjDict.
		/// </summary>
		[SerializeField]
		private List<SoulEquipItem> soulEquipItemList = new List<SoulEquipItem>();

		/// <summary>
		/// Slot widgets keyed by kind. They are registered in F_InitData and never removed.
		/// </summary>
		private Dictionary<int, SoulEquipItem> equipObjDict = new Dictionary<int, SoulEquipItem>();

		/// <summary>
		/// Items worn on the shown page, keyed by kind. It can hold kinds that have no slot widget.
		/// </summary>
		private Dictionary<int, CEquipItem> equipDataDict = new Dictionary<int, CEquipItem>();

		/// <summary>
		/// Tier config rows, loaded in Start only when empty. calculateData reads them in order and
		/// assumes seven rows per stage.
		/// </summary>
		private List<CSoulEquip> m_SoulEquipList = new List<CSoulEquip>();

		/// <summary>
		/// Instantiated tier rows keyed by list position. Keys stay 0..n-1 because F_ReSetShowList
		/// only appends or removes at the end.
		/// </summary>
		private Dictionary<int, SoulEquipAtributeShow> equipShowDict = new Dictionary<int, SoulEquipAtributeShow>();

		/// <summary>
		/// Copy of the last list shown; F_ReSetShowList compares its length against the new list.
		/// </summary>
		private List<CSoulEquip> equipShowList = new List<CSoulEquip>();

		/// <summary>
		/// The values -130 and 200 from these two constants are also written as literals in
		/// OnScrollBarChange, F_ReSetShowList and AddShowInfoItem.
		/// </summary>
		private const float origionY = -130f;

		private const int showItemHight = 200;

		[SerializeField]
		private UILabel m_txt_NoAddTip;

		[SerializeField]
		private SoulEquipCurAtribute m_CurAttribute;

		[SerializeField]
		private UIButton m_btn_UnLock;

		[SerializeField]
		private UILabel m_txt_detailTitle;

		[SerializeField]
		private UILabel m_txt_detailStarCount;

		[SerializeField]
		private UIScrollView m_scrollView_Show;

		[SerializeField]
		private GameObject m_obj_AttributeShow;

		[SerializeField]
		private Transform m_parent;

		[SerializeField]
		private UILabel m_txt_pageName;

		[SerializeField]
		private UISprite m_sp_UpIcon;

		[SerializeField]
		private UIScrollBar m_scrollBar;

		[SerializeField]
		private UIButton m_btn_UpIcon;

		/// <summary>
		/// Tier row reached by the current star total; null when none is reached.
		/// </summary>
		private CSoulEquip m_CurSoulEquip;

		private CSoulEquip m_NextSoulEquip;

		/// <summary>
		/// Job filter for the bag search and slot suit checks; None means the bag search uses kind
		/// only.
		/// </summary>
		private EM_JobSystemType selJoySytemType = EM_JobSystemType.None;

		/// <summary>
		/// Page index copied from the model. Wear and Discharge events for other pages change no
		/// data here.
		/// </summary>
		private int SoulEquipIndex;

		private SoulEquipInfo equipInfo;

		/// <summary>
		/// Stage filter; 0 means no stage is selected.
		/// </summary>
		private int selStepLv;

        /// <summary>
        /// Sum of V_TotalStar over the worn items, clamped so it never goes below 0.
        /// </summary>
        private int m_totalStarCount;

		/// <summary>
		/// Scroll panel position and clip offset cached in Start. F_ReSetShowList rebuilds from
		/// these each time, so the offsets do not accumulate.
		/// </summary>
		private Vector3 m_ShowLocalPos;

		private Vector2 m_ShowClipPos;

		private UIPanel m_panel_Show;

		/// <summary>
		/// Set after the first load in Update. From then on, F_InitData returns at once.
		/// </summary>
		private bool m_Init;

		private UIPanel m_panel;

		/// <summary>
		/// Makes Update's load check run only once, after base V_Isloaded turns true.
		/// </summary>
		private bool IsLoadData;

		/// <summary>
		/// Removes the three model handlers that Start registered.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.UnBindModel(EM_SoulEquipEventType.Wear, new StandardDelegate(this.OnWearItem));
			this.UnBindModel(EM_SoulEquipEventType.Discharge, new StandardDelegate(this.OnDischargeItem));
			this.UnBindModel(EM_SoulEquipEventType.SoulEquipInfo, new StandardDelegate(this.F_InitData));
		}

		public SoulEquipModel V_Model
		{
			get
			{
				return this._bindModel as SoulEquipModel;
			}
		}

		/// <summary>
		/// Init runs first so the model is attached before the BindModel calls. m_panel and
		/// m_panel_Show both get the same UIPanel on the scroll view.
		/// </summary>
		private void Start()
		{
			this.Init(SoulEquipMgr.GetInstance().V_Model);
			this.BindModel(EM_SoulEquipEventType.Wear, new StandardDelegate(this.OnWearItem));
			this.BindModel(EM_SoulEquipEventType.Discharge, new StandardDelegate(this.OnDischargeItem));
			this.BindModel(EM_SoulEquipEventType.SoulEquipInfo, new StandardDelegate(this.F_InitData));
			EventDelegate.Add(this.m_btn_UnLock.onClick, new EventDelegate.Callback(this.F_UnLockShow));
			EventDelegate.Add(this.m_scrollBar.onChange, new EventDelegate.Callback(this.OnScrollBarChange));
			EventDelegate.Add(this.m_btn_UpIcon.onClick, new EventDelegate.Callback(this.OnScrollViewUpToTop));
			this.m_panel = this.m_scrollView_Show.GetComponent<UIPanel>();
			this.m_panel_Show = this.m_scrollView_Show.GetComponent<UIPanel>();
			this.m_ShowLocalPos = this.m_panel_Show.transform.localPosition;
			this.m_ShowClipPos = this.m_panel_Show.clipOffset;
			if (this.m_SoulEquipList.Count == 0)
			{
				this.m_SoulEquipList = DBMgr.GetInstance().V_SoulEquipConfigDB.F_GetSoulEquip();
			}
		}

		/// <summary>
		/// Initialises only if the model already holds page data. Either way, IsLoadData stops any
		/// later check.
		/// </summary>
		private void Update()
		{
			if (!this.IsLoadData && base.V_Isloaded)
			{
				if (this.V_Model.V_AddAttribute.Count > 0)
				{
					this.F_InitData(new object[0]);
					this.m_Init = true;
				}
				this.IsLoadData = true;
			}
		}

		/// <summary>
		/// Copies page info, job and stage from the model's current page. It then clears old slots,
		/// registers the slots' add and remove callbacks, and refreshes each worn item while
		/// summing its stars. calculateData and the suit checks run last, so they see the final
		/// total.
		/// </summary>
		public void F_InitData(params object[] pArgs)
		{
			if (this.m_Init)
			{
				return;
			}
			this.SoulEquipIndex = this.V_Model.V_CurIndex;
			this.equipInfo = this.V_Model.V_AddAttribute[this.SoulEquipIndex];
			this.selJoySytemType = this.equipInfo.V_SelectJobSystem;
			this.selStepLv = this.equipInfo.V_SelectStage;
			this.m_txt_pageName.text = Localization.Get("SoulEquip_Page" + this.SoulEquipIndex);
			this.equipDataDict.Clear();
			if (this.equipObjDict.Count > 0)
			{
				foreach (SoulEquipItem current in this.equipObjDict.Values)
				{
					current.F_Clear();
				}
			}


            for (int i = 0; i < this.soulEquipItemList.Count; i++)
			{
				SoulEquipItem soulEquipItem = this.soulEquipItemList[i];
				soulEquipItem.F_AddAction(new Action<int>(this.AddItem), new Action<int>(this.RemoveItem));
				// A slot named "3" maps to kind 3; a name that is not numeric makes int.Parse
				// throw a FormatException.
				int key = int.Parse(soulEquipItem.name);
				if (!this.equipObjDict.ContainsKey(key))
				{
					this.equipObjDict.Add(key, soulEquipItem);
				}
			}

            this.m_totalStarCount = 0;
            // Worn items with no slot widget are still recorded and still count toward the star
            // total.
            foreach (int current2 in this.equipInfo.V_EuipDict.Keys)
			{
				if (this.equipObjDict.ContainsKey(current2))
				{
					this.equipObjDict[current2].F_Refresh(this.equipInfo.V_EuipDict[current2]);
					this.equipDataDict[current2] = this.equipInfo.V_EuipDict[current2];
				}
				else if (this.equipDataDict.ContainsKey(current2))
				{
					this.equipDataDict[current2] = this.equipInfo.V_EuipDict[current2];
				}
				else
				{
					this.equipDataDict.Add(current2, this.equipInfo.V_EuipDict[current2]);
				}
                this.m_totalStarCount += this.equipInfo.V_EuipDict[current2].V_TotalStar;
            }
            this.calculateData(this.m_SoulEquipList);
			using (Dictionary<int, SoulEquipItem>.ValueCollection.Enumerator enumerator3 = this.equipObjDict.Values.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					SoulEquipItem current3 = enumerator3.Current;
					current3.F_CheckSuitEquip(this.selJoySytemType, this.selStepLv);
				}
			}
		}

		/// <summary>
		/// A q_name containing ';' holds one '_'-separated entry per job system. The entry at the
		/// job enum value minus 1 is chosen and its second '_' part is returned. For example, job
		/// value 2 with "1_A;2_B" gives "B". A name without ';' gives an empty string.
		/// </summary>
		private string GetStageName(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] jobEntries = pStr.Split(new char[]
				{
					';'
				});
				int jobValue = (int)this.selJoySytemType;
				return jobEntries[jobValue - 1].Split(new char[]
				{
					'_'
				})[1];
			}
			return string.Empty;
		}

		private void OnScrollBarChange()
		{
			// Counts rows scrolled above -130 in steps of 200. At y=130, (130+130)/200 = 1.3
			// rounds up to 2, so the top button shows. At y=70 the result is exactly 1, so it
			// stays hidden.
			int rowsScrolled = Mathf.CeilToInt((this.m_panel.transform.localPosition.y - -130f) / 200f);
			if (rowsScrolled > 1)
			{
				this.m_btn_UpIcon.gameObject.SetActive(true);
			}
			else
			{
				this.m_btn_UpIcon.gameObject.SetActive(false);
			}
		}

		private void OnScrollViewUpToTop()
		{
			this.m_scrollBar.value = 0f;
			this.m_btn_UpIcon.gameObject.SetActive(false);
		}

		/// <summary>
		/// pArgs[0] is the page index; the worn item is read from the model's V_AddEquipWear. Job
		/// and stage are taken from that item even when the page differs from the shown one.
		/// </summary>
		private void OnWearItem(params object[] pArgs)
		{
			int pageIndex = (int)pArgs[0];
			CEquipItem cEquipItem = SoulEquipMgr.GetInstance().V_Model.V_AddEquipWear;
			this.selJoySytemType = UtilJob.F_GetCurJobProfession(cEquipItem.V_Cfg.q_job_limit);
			this.selStepLv = cEquipItem.V_Cfg.q_equip_steplv;
			if (this.equipDataDict.Count == 0)
			{
				this.selStepLv = cEquipItem.V_Cfg.q_equip_steplv;
			}
			if (pageIndex == this.SoulEquipIndex)
			{
				int q_kind = cEquipItem.V_Cfg.q_kind;
				if (this.equipObjDict.ContainsKey(q_kind))
				{
					this.equipObjDict[q_kind].F_Refresh(cEquipItem);
					if (this.equipDataDict.ContainsKey(q_kind))
					{
                        // When a slot of the same kind is replaced, the old item's stars are taken
                        // off before the new item's stars are added.
                        m_totalStarCount -= this.equipDataDict[q_kind].V_TotalStar;
						this.equipDataDict[q_kind] = cEquipItem;
                    }
					else
					{
						this.equipDataDict.Add(q_kind, cEquipItem);
					}
				}
				else
				{
					this.equipDataDict.Add(q_kind, cEquipItem);
				}
                m_totalStarCount += this.equipDataDict[q_kind].V_TotalStar;
                if (m_totalStarCount <= 0)
                {
                    m_totalStarCount = 0;
                }
                this.m_txt_detailStarCount.text = m_totalStarCount.ToString();
                this.calculateData(this.m_SoulEquipList);
				if (this.equipDataDict.Count == 0)
				{
					this.F_ClearInfo();
				}
			}
			foreach (SoulEquipItem current in this.equipObjDict.Values)
			{
				current.F_CheckSuitEquip(this.selJoySytemType, this.selStepLv);
			}
		}

		/// <summary>
		/// Finds the last row whose q_star_num is at most the star total and whose stage equals the
		/// page info's V_SelectStage. For example, stage rows needing 10, 20 and 30 stars with a
		/// total of 25 pick the 20-star row. The current row is shown in m_CurAttribute, and the
		/// list holds only the rows after it.
		/// </summary>
		private void calculateData(List<CSoulEquip> tempList)
		{
			int rowIndex = -1;
            this.m_txt_detailStarCount.text = this.m_totalStarCount.ToString();
            for (int i = 0; i < tempList.Count; i++)
			{
                if (m_totalStarCount >= tempList[i].q_star_num && tempList[i].q_equip_steplv == this.equipInfo.V_SelectStage)
				{
					rowIndex = i;
				}
			}
			// With no row reached but a stage selected, the stage's first row is shown as the
			// title, and the list starts at that row. Stage 2 gives index (2-1)*7 = 7.
			if (rowIndex == -1 && this.selStepLv != 0)
			{
                int stageStart = (this.selStepLv - 1) * 7;
                CSoulEquip cSoulEquip = tempList[stageStart];
				this.m_txt_detailTitle.text = string.Format(Localization.Get("SoulEquip_Stage"), Util.F_Num2CNString(this.selStepLv)) + Localization.Get("script_PanelSoulEquip_desc0") + this.GetStageName(cSoulEquip.q_name);
				this.m_txt_detailTitle.gameObject.SetActive(true);
				List<CSoulEquip> pList = this.SortShowList(tempList, cSoulEquip, true);
				this.F_ReSetShowList(pList, null, this.m_NextSoulEquip);
				this.m_parent.gameObject.SetActive(true);
			}
			if (rowIndex != -1)
			{
				this.m_CurSoulEquip = tempList[rowIndex];
				if (this.selStepLv != 0 && this.m_CurSoulEquip != null)
				{
					this.m_txt_detailTitle.text = string.Format(Localization.Get("SoulEquip_Stage"), Util.F_Num2CNString(this.selStepLv)) + Localization.Get("script_PanelSoulEquip_desc0") + this.GetStageName(this.m_CurSoulEquip.q_name);
					this.m_txt_detailTitle.gameObject.SetActive(true);
				}
				// Every caller passes m_SoulEquipList, so this bound matches tempList. On the last
				// row, next stays equal to current.
				if (rowIndex + 1 < this.m_SoulEquipList.Count)
				{
					rowIndex++;
				}
				this.m_NextSoulEquip = tempList[rowIndex];
				List<CSoulEquip> pList2 = this.SortShowList(tempList, this.m_CurSoulEquip, false);
				this.F_ReSetShowList(pList2, this.m_CurSoulEquip, this.m_NextSoulEquip);
				if (this.m_CurSoulEquip != null)
				{
					this.m_CurAttribute.F_Refresh(this.m_CurSoulEquip, this.selJoySytemType);
					this.m_CurAttribute.gameObject.SetActive(true);
					this.m_txt_NoAddTip.gameObject.SetActive(false);
					this.m_parent.gameObject.SetActive(true);
				}
			}
			else
			{
				// Keeps job, stage and title; the list stays visible when a stage is selected.
				this.F_ClearInofButNotLvAndJob();
			}
		}

		/// <summary>
		/// pArgs[0] is the page index and pArgs[1] is the kind removed. If the page becomes empty,
		/// F_ClearInfo resets job and stage before the suit checks below, so the slots are checked
		/// with no filter.
		/// </summary>
		private void OnDischargeItem(params object[] pArgs)
		{
			int pageIndex = (int)pArgs[0];
			int kind = (int)pArgs[1];
			if (pageIndex == this.SoulEquipIndex)
			{
				if (this.equipDataDict.ContainsKey(kind))
				{
                    m_totalStarCount -= this.equipDataDict[kind].V_TotalStar;
                    this.equipObjDict[kind].F_Clear();
					this.equipDataDict.Remove(kind);
                    if (m_totalStarCount < 0)
                    {
                        m_totalStarCount = 0;
                    }
					this.m_txt_detailStarCount.text = m_totalStarCount.ToString();
                }
				this.calculateData(this.m_SoulEquipList);
				if (this.equipDataDict.Count == 0)
				{
					this.F_ClearInfo();
				}
			}
			foreach (SoulEquipItem current in this.equipObjDict.Values)
			{
				current.F_CheckSuitEquip(this.selJoySytemType, this.selStepLv);
			}
		}

		/// <summary>
		/// Called by a slot with its kind. The bag returns either a list of matching items or an
		/// int code. Code -1 shows system message 143001, -2 shows 143002, and any other code shows
		/// nothing. A non-empty list opens the select window for this page.
		/// </summary>
		private void AddItem(int pKind)
		{
			List<CEquipItem> list = new List<CEquipItem>();
			object result;
			if (this.selJoySytemType == EM_JobSystemType.None)
			{
				result = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(pKind);
			}
			else
			{
				result = BagMgr.GetInstance().V_BagModel.F_GetSuitConditionEquip(pKind, this.selJoySytemType, this.selStepLv);
			}
			if (result is List<CEquipItem>)
			{
				list = (result as List<CEquipItem>);
			}
			else
			{
				object[] para = null;
				int code = (int)result;
				if (code != -1)
				{
					if (code == -2)
					{
						CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(143002);
						if (systemMessageConfig != null)
						{
							para = new object[]
							{
								systemMessageConfig.q_system_message
							};
							UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para, false, true);
						}
					}
				}
				else
				{
					CSystemmessage systemMessageConfig2 = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(143001);
					if (systemMessageConfig2 != null)
					{
						para = new object[]
						{
							systemMessageConfig2.q_system_message
						};
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para, false, true);
					}
				}
			}
			if (list.Count > 0)
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoulEquipSelect, true, delegate(BaseWindow panel)
				{
					WinSoulEquipSelect winSoulEquipSelect = panel as WinSoulEquipSelect;
					if (winSoulEquipSelect != null)
					{
						winSoulEquipSelect.F_Init(this.SoulEquipIndex, list);
					}
				}, true, false, false);
			}
		}

		/// <summary>
		/// Only sends the unload request. The panel's own state changes in OnDischargeItem when the
		/// model raises Discharge.
		/// </summary>
		private void RemoveItem(int pKind)
		{
			SoulEquipMgr.GetInstance().V_NetLogic.F_ReqUnloadSoulEquip(this.SoulEquipIndex, pKind);
		}

		/// <summary>
		/// Filters without reordering. It keeps rows whose q_id is greater than cur's, or equal to
		/// or greater when pEqual is true.
		/// </summary>
		private List<CSoulEquip> SortShowList(List<CSoulEquip> pList, CSoulEquip cur, bool pEqual = false)
		{
			List<CSoulEquip> list = new List<CSoulEquip>();
			for (int i = 0; i < pList.Count; i++)
			{
				if (pEqual)
				{
					if (pList[i].q_id >= cur.q_id)
					{
						list.Add(pList[i]);
					}
				}
				else if (pList[i].q_id > cur.q_id)
				{
					list.Add(pList[i]);
				}
			}
			return list;
		}

		/// <summary>
		/// Matches the row widgets to pList. The first call creates all rows. A longer list
		/// refreshes the existing rows and appends new ones; for example, 3 rows and a list of 5
		/// refresh 0-2 and add 3-4. A shorter list destroys the tail and refreshes the rest.
		/// </summary>
		private void F_ReSetShowList(List<CSoulEquip> pList, CSoulEquip cur, CSoulEquip next)
		{
			if (this.equipShowDict.Count == 0)
			{
				if (pList.Count > 0)
				{
					for (int i = 0; i < pList.Count; i++)
					{
						if (!this.equipShowDict.ContainsKey(i))
						{
							this.AddShowInfoItem(i, pList[i]);
						}
					}
				}
			}
			else if (pList.Count > this.equipShowList.Count)
			{
				for (int j = 0; j < this.equipShowList.Count; j++)
				{
					this.equipShowDict[j].F_Refresh(pList[j], this.selJoySytemType);
				}
				for (int k = this.equipShowList.Count; k < pList.Count; k++)
				{
					this.AddShowInfoItem(k, pList[k]);
				}
			}
			else if (pList.Count < this.equipShowList.Count)
			{
				for (int l = pList.Count; l < this.equipShowList.Count; l++)
				{
					SoulEquipAtributeShow soulEquipAtributeShow = this.equipShowDict[l];
					this.equipShowDict.Remove(l);
					UnityEngine.Object.Destroy(soulEquipAtributeShow.gameObject);
				}
				for (int m = 0; m < pList.Count; m++)
				{
					this.equipShowDict[m].F_Refresh(pList[m], this.selJoySytemType);
				}
			}
			this.equipShowList.Clear();
			for (int n = 0; n < pList.Count; n++)
			{
				this.equipShowList.Add(pList[n]);
			}

			// The panel is moved up one row (200) and the clip offset down by the same amount, so
			// the shown content stays in place in the view while the panel itself shifts.
			Vector3 localposition = this.m_ShowLocalPos;
			Vector2 clipOffset = this.m_ShowClipPos;
			int rows = 1;
			localposition.y += (float)(200) * rows; 
			clipOffset.y += -200 * rows;
			this.m_panel_Show.clipOffset = clipOffset;
			this.m_panel_Show.transform.localPosition = localposition;
			// Compares by reference; a null cur highlights no row.
			foreach (SoulEquipAtributeShow current in this.equipShowDict.Values)
			{
				if (current.V_CurSoulEquip == cur)
				{
					current.F_ChangeActive(true);
				}
				else
				{
					current.F_ChangeActive(false);
				}
			}
			this.m_scrollView_Show.ResetPosition();
		}

		/// <summary>
		/// Clones the hidden template pIndex rows below it, so index 2 sits 400 units lower. The
		/// scale is reset because assigning transform.parent keeps the world scale.
		/// </summary>
		private void AddShowInfoItem(int pIndex, CSoulEquip pInfo)
		{
			Vector3 localPosition = this.m_obj_AttributeShow.transform.localPosition;
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_obj_AttributeShow);
			gameObject.SetActive(true);
			gameObject.transform.parent = this.m_parent.transform;
			gameObject.transform.localPosition = new Vector3(localPosition.x, localPosition.y - 200f * pIndex);
			gameObject.transform.localScale = Vector3.one;
			SoulEquipAtributeShow component = gameObject.GetComponent<SoulEquipAtributeShow>();
			component.F_Refresh(pInfo, this.selJoySytemType);
			this.equipShowDict.Add(pIndex, component);
		}

		/// <summary>
		/// Opens the ring window and passes 2 to its F_ShowRing.
		/// </summary>
		private void F_UnLockShow()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, delegate(BaseWindow panel)
			{
				WinRingView winRingView = panel as WinRingView;
				if (winRingView != null)
				{
					winRingView.F_ShowRing(2);
				}
			}, true, false, false);
		}

		/// <summary>
		/// Full reset for an empty page: job becomes None and stage becomes 0, the list, current
		/// tier and title are hidden, the tip is shown, and the scrollbar returns to the top.
		/// </summary>
		private void F_ClearInfo()
		{
			this.m_parent.gameObject.SetActive(false);
			this.selJoySytemType = EM_JobSystemType.None;
			this.selStepLv = 0;
			this.m_CurSoulEquip = null;
			this.m_CurAttribute.gameObject.SetActive(false);
			this.m_txt_NoAddTip.gameObject.SetActive(true);
			this.m_scrollBar.value = 0f;
			this.m_txt_detailTitle.gameObject.SetActive(false);
		}

		/// <summary>
		/// Partial reset: job, stage and title are kept, and the list is hidden only when no stage
		/// is selected.
		/// </summary>
		private void F_ClearInofButNotLvAndJob()
		{
			if (this.selStepLv == 0)
			{
				this.m_parent.gameObject.SetActive(false);
			}
			this.m_CurSoulEquip = null;
			this.m_CurAttribute.gameObject.SetActive(false);
			this.m_txt_NoAddTip.gameObject.SetActive(true);
			this.m_scrollBar.value = 0f;
		}
	}
}
