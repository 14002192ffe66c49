/*
 * Kind tabs are built once from the title config's kind keys. F_RefrehTitleList then lays out one
 * kind's title rows, reusing row objects across kinds, and ends in F_SelectTitle, which fills the
 * detail side and the two buttons. m_CurKind and m_CurTitleId carry the selection across rebuilds,
 * so a bound title event relists the same kind and keeps the selected title while that kind still
 * lists it. F_ShowTitle sets the title id before the rebuild so that title ends up selected. The
 * use and show buttons only send requests; the list is redrawn by the bound title events.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Base.RoleTitle;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.RoleInfo
{
	/// <summary>
	/// The player's title window: one tab per title kind (TitleKindItem), the kind's titles (owned
	/// ones first, then by their order in the kind), and the selected title's icon, description,
	/// how to get it, its attributes and whether the player owns it (forever or until when). An
	/// owned title can be worn (the top title) or shown; the list follows the user model's title
	/// events. The title list is asked from the server when the window opens.
	/// </summary>
	public class WinRoleTitle : BaseWindow
	{
		[SerializeField]
		private UIGrid m_KindGrid;
		[SerializeField]
		private GameObject m_KindPrefab;
		[SerializeField]
		private UIScrollView m_TitleScroll;
		[SerializeField]
		private UIGrid m_TitleGrid;
		/// <summary>Title row template: a label for the name, an optional "owned" child named OwnMark, an optional "worn" child named UseMark.</summary>
		[SerializeField]
		private GameObject m_TitlePrefab;

		[SerializeField]
		private UITexture m_TitleIcon;
		[SerializeField]
		private UILabel m_DescLabel;
		[SerializeField]
		private UILabel m_GetDescLabel;
		[SerializeField]
		private UILabel m_AttrLabel;
		[SerializeField]
		private UILabel m_StateLabel;
		[SerializeField]
		private UIButton m_UseBtn;
		[SerializeField]
		private UIButton m_ShowBtn;

		/// <summary>
		/// Parallel to m_Kinds: m_KindItems[i] is the tab for kind m_Kinds[i], which is why the
		/// select loop is bounded by both counts.
		/// </summary>
		private List<TitleKindItem> m_KindItems = new List<TitleKindItem>();
		private List<int> m_Kinds = new List<int>();
		/// <summary>
		/// Pooled row objects: grown on demand, never destroyed, surplus ones hidden;
		/// m_TitleRows[i] shows the title m_ShowTitleIds[i].
		/// </summary>
		private List<GameObject> m_TitleRows = new List<GameObject>();
		private List<int> m_ShowTitleIds = new List<int>();
		/// <summary>
		/// -1 means no kind listed yet; OnTitlesChange ignores events until a kind has been listed.
		/// </summary>
		private int m_CurKind = -1;
		private int m_CurTitleId = -1;

		public int V_CurKind
		{
			get { return m_CurKind; }
		}

		public int V_CurTitleId
		{
			get { return m_CurTitleId; }
		}

		public List<int> V_ShowTitleIds
		{
			get { return m_ShowTitleIds; }
		}

		protected override void Start()
		{
			base.Start();
			User user = BattleMgr.GetInstance().V_UserModel;
			Init(user);
			BindModel(EM_PlayerEvent.ArrInfoChange, OnTitlesChange);
			BindModel(EM_PlayerEvent.AddTitle, OnTitlesChange);
			BindModel(EM_PlayerEvent.TitleChange, OnTitlesChange);
			BindModel(EM_PlayerEvent.ShowTitleChange, OnTitlesChange);
			BindModel(EM_PlayerEvent.TitleTimeChange, OnTitlesChange);
			if (m_UseBtn != null)
			{
				EventDelegate.Add(m_UseBtn.onClick, OnClickUse);
			}
			if (m_ShowBtn != null)
			{
				EventDelegate.Add(m_ShowBtn.onClick, OnClickShow);
			}
			BuildKinds();
			// Picks the first kind only when none is chosen yet, so a kind already listed through
			// F_RefrehTitleList is not overridden.
			if (m_CurKind < 0 && m_Kinds.Count > 0)
			{
				F_RefrehTitleList(m_Kinds[0]);
			}
			BattleMgr.GetInstance().V_TitleNetLogic.F_ReqTitleInfo();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRoleTitle;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		private void BuildKinds()
		{
			// F_RefrehTitleList calls this every time; the guard keeps the tabs from being built
			// twice.
			if (m_KindItems.Count > 0)
			{
				return;
			}
			// A SortedDictionary yields its keys in ascending order, so the tabs run by kind id.
			m_Kinds = new List<int>(DBMgr.GetInstance().V_TitleConfigDB.F_GetAllKindTitleInfos().Keys);
			for (int i = 0; i < m_Kinds.Count; i++)
			{
				GameObject obj = Object.Instantiate(m_KindPrefab);
				obj.SetActive(true);
				obj.transform.parent = m_KindGrid.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				TitleKindItem item = obj.GetComponent<TitleKindItem>();
				if (item != null)
				{
					item.F_SetParent(this);
					item.F_SetKind(m_Kinds[i]);
					m_KindItems.Add(item);
				}
			}
			m_KindGrid.Reposition();
		}

		/// <summary>Lists the titles of a kind and selects the first (or the one already selected).</summary>
		public void F_RefrehTitleList(int kind)
		{
			BuildKinds();
			m_CurKind = kind;
			for (int i = 0; i < m_KindItems.Count && i < m_Kinds.Count; i++)
			{
				m_KindItems[i].F_SetSelect(m_Kinds[i] == kind);
			}

			List<int> ids;
			SortedDictionary<int, List<int>> all = DBMgr.GetInstance().V_TitleConfigDB.F_GetAllKindTitleInfos();
			// Sorts a copy so the config's own list keeps its order.
			ids = all.TryGetValue(kind, out ids) && ids != null ? new List<int>(ids) : new List<int>();
			Dictionary<int, CRoleTitle> owned = BattleMgr.GetInstance().V_UserModel.V_Titles;
			// Tie-breaker for the sort, which is not stable by itself: with config order [5, 7, 9]
			// and only 9 owned, the result is [9, 5, 7].
			List<int> order = new List<int>(ids);
			// Owned (and not expired) titles first; otherwise the kind's own order.
			ids.Sort((a, b) =>
			{
				bool ha = IsOwned(owned, a);
				bool hb = IsOwned(owned, b);
				if (ha != hb)
				{
					return ha ? -1 : 1;
				}
				return order.IndexOf(a).CompareTo(order.IndexOf(b));
			});
			m_ShowTitleIds = ids;

			for (int i = 0; i < ids.Count; i++)
			{
				GameObject row;
				if (i < m_TitleRows.Count)
				{
					row = m_TitleRows[i];
				}
				else
				{
					row = Object.Instantiate(m_TitlePrefab);
					row.transform.parent = m_TitleGrid.transform;
					row.transform.localPosition = Vector3.zero;
					row.transform.localScale = Vector3.one;
					m_TitleRows.Add(row);
				}
				row.SetActive(true);
				int titleId = ids[i];
				RefreshRow(row, titleId, owned);
				// titleId is a fresh local each pass, so each closure keeps its own id; onClick is
				// assigned rather than added, replacing the handler a reused row had for another
				// kind.
				UIEventListener.Get(row).onClick = delegate (GameObject go) { F_SelectTitle(titleId); };
			}
			for (int i = ids.Count; i < m_TitleRows.Count; i++)
			{
				m_TitleRows[i].SetActive(false);
			}
			m_TitleGrid.Reposition();
			if (m_TitleScroll != null)
			{
				m_TitleScroll.ResetPosition();
			}
			// Keeps the current title when this kind lists it, else the first; an empty kind
			// passes -1, which clears the detail side.
			F_SelectTitle(ids.Contains(m_CurTitleId) ? m_CurTitleId : (ids.Count > 0 ? ids[0] : -1));
		}

		/// <summary>Opens the kind of a title and selects it (after lighting a new title).</summary>
		public void F_ShowTitle(int titleId)
		{
			CTitle cfg = DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(titleId);
			if (cfg == null)
			{
				return;
			}
			m_CurTitleId = titleId;
			F_RefrehTitleList(cfg.q_type);
		}

		public void F_SelectTitle(int titleId)
		{
			m_CurTitleId = titleId;
			User user = BattleMgr.GetInstance().V_UserModel;
			// Ids of 0 or below skip the lookup and take the cleared branch below.
			CTitle cfg = titleId > 0 ? DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(titleId) : null;
			for (int i = 0; i < m_TitleRows.Count && i < m_ShowTitleIds.Count; i++)
			{
				UIToggle toggle = m_TitleRows[i].GetComponent<UIToggle>();
				if (toggle != null)
				{
					toggle.value = m_ShowTitleIds[i] == titleId;
				}
			}
			if (cfg == null)
			{
				SetText(m_DescLabel, string.Empty);
				SetText(m_GetDescLabel, string.Empty);
				SetText(m_AttrLabel, string.Empty);
				SetText(m_StateLabel, string.Empty);
				if (m_TitleIcon != null)
				{
					m_TitleIcon.gameObject.SetActive(false);
				}
				EnableBtns(false, false);
				return;
			}
			user.F_SetPlayerTitle(titleId, m_TitleIcon);
			SetText(m_DescLabel, cfg.q_describe);
			SetText(m_GetDescLabel, cfg.q_get_describe);
			SetText(m_AttrLabel, GetAttrText(cfg.q_attribute_show));

			CRoleTitle title;
			// An expired title counts as not owned, the same rule IsOwned keeps for the list order
			// and the row marks.
			bool owned = user.V_Titles.TryGetValue(titleId, out title) && !title.V_IsOverTime;
			// Only a timed title that is owned shows its time left.
			SetText(m_StateLabel, owned && !title.V_IsForever ? MU.Common.Util.F_Time2DHMS(title.V_LeftTime) : string.Empty);
			// Wear is enabled for an owned title not already worn, show for an owned title not
			// already shown.
			EnableBtns(owned && user.F_TopTitleId() != titleId, owned && user.F_ShowTitleId() != titleId);
		}

		private void EnableBtns(bool canUse, bool canShow)
		{
			if (m_UseBtn != null)
			{
				m_UseBtn.isEnabled = canUse;
			}
			if (m_ShowBtn != null)
			{
				m_ShowBtn.isEnabled = canShow;
			}
		}

		private static bool IsOwned(Dictionary<int, CRoleTitle> owned, int titleId)
		{
			CRoleTitle title;
			return owned != null && owned.TryGetValue(titleId, out title) && !title.V_IsOverTime;
		}

		private void RefreshRow(GameObject row, int titleId, Dictionary<int, CRoleTitle> owned)
		{
			CTitle cfg = DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(titleId);
			UILabel label = row.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = cfg != null ? cfg.q_titlename : titleId.ToString();
			}
			bool isOwned = IsOwned(owned, titleId);
			Transform ownMark = row.transform.Find("OwnMark");
			if (ownMark != null)
			{
				ownMark.gameObject.SetActive(isOwned);
			}
			Transform useMark = row.transform.Find("UseMark");
			if (useMark != null)
			{
				// Marks the worn (top) title among the owned ones.
				useMark.gameObject.SetActive(isOwned && BattleMgr.GetInstance().V_UserModel.F_TopTitleId() == titleId);
			}
		}

		/// <summary>"type_value" pairs joined by ';', one "name value" line each (types 4 and 5 in hundredths).</summary>
		private static string GetAttrText(string attrs)
		{
			if (string.IsNullOrEmpty(attrs))
			{
				return string.Empty;
			}
			List<string> lines = new List<string>();
			string[] pairs = attrs.Split(';');
			for (int i = 0; i < pairs.Length; i++)
			{
				string[] kv = pairs[i].Split('_');
				int type, val;
				// Skips a pair with no '_' or a non-numeric part, so one bad entry drops only its
				// own line.
				if (kv.Length < 2 || !int.TryParse(kv[0], out type) || !int.TryParse(kv[1], out val))
				{
					continue;
				}
				// For example "4_1250" gives "12.5" and "1_300" gives "300"; the name comes from
				// the localization key "title_attr_" plus the type.
				string value = (type == 4 || type == 5) ? string.Format("{0:#0.0}", val / 100.0f) : val.ToString();
				lines.Add(Localization.Get("title_attr_" + type) + " " + value);
			}
			return string.Join("\n", lines.ToArray());
		}

		private static void SetText(UILabel label, string text)
		{
			if (label != null)
			{
				label.text = text;
			}
		}

		private void OnTitlesChange(params object[] args)
		{
			if (m_CurKind >= 0)
			{
				F_RefrehTitleList(m_CurKind);
			}
		}

		private void OnClickUse()
		{
			// Ownership is checked again at click time, since the title may have expired after the
			// button was enabled.
			if (IsOwned(BattleMgr.GetInstance().V_UserModel.V_Titles, m_CurTitleId))
			{
				BattleMgr.GetInstance().V_TitleNetLogic.F_ReqUseTitle(m_CurTitleId);
			}
		}

		private void OnClickShow()
		{
			if (IsOwned(BattleMgr.GetInstance().V_UserModel.V_Titles, m_CurTitleId))
			{
				BattleMgr.GetInstance().V_TitleNetLogic.F_ReqShowTitle(m_CurTitleId);
			}
		}
	}
}
