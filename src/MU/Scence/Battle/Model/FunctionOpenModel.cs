using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// Which functions the server has opened (EM_QFunction ids, q_active rows) and the UI pages and
	/// buttons they gate (EM_FunctionType, the row's q_function_list). A page no row claims is never
	/// gated. Also keeps the red-dot state of each page (F_RefreshOperateTip), the functions whose
	/// opening popup waits for a quiet moment, and the server's ban list.
	/// Views bind an EM_FunctionType: Refresh(page, page, value) fires when the page opens or its
	/// red dot changes.
	/// </summary>
	public class FunctionOpenModel : Core.MVC.Model
	{
		private HashSet<int> m_OpenFunctions = new HashSet<int>();
		private HashSet<int> m_BanFunctions = new HashSet<int>();
		private HashSet<EM_FunctionType> m_FilterPages = new HashSet<EM_FunctionType>();
		private Dictionary<EM_FunctionType, bool> m_TipStates = new Dictionary<EM_FunctionType, bool>();
		private List<int> m_DelayOpen = new List<int>();
		private ResBanFunctionMessage m_BanFunctionInfo;

		public ResBanFunctionMessage BanFunctionInfo
		{
			get { return m_BanFunctionInfo; }
		}

		public void F_Init()
		{
			m_OpenFunctions.Clear();
			m_BanFunctions.Clear();
			m_FilterPages.Clear();
			m_TipStates.Clear();
			m_DelayOpen.Clear();
			m_BanFunctionInfo = null;
		}

		/// <summary>
		/// The ban message: banFunctionConfig lists function ids (';'-separated) that stay closed
		/// whatever the open list says.
		/// </summary>
		public void F_InitBanFunctionInfo(ResBanFunctionMessage pMsg)
		{
			m_BanFunctionInfo = pMsg;
			m_BanFunctions.Clear();
			if (pMsg == null || string.IsNullOrEmpty(pMsg.banFunctionConfig))
			{
				return;
			}
			string[] ids = pMsg.banFunctionConfig.Split(';');
			for (int i = 0; i < ids.Length; i++)
			{
				int id;
				if (int.TryParse(ids[i], out id))
				{
					m_BanFunctions.Add(id);
				}
			}
		}

		/// <summary>
		/// Records an opened function; pNotify tells the views of its pages (a live opening, not the
		/// login list).
		/// </summary>
		public void F_AddOpenFunction(EM_QFunction pFunc, bool pNotify)
		{
			bool added = m_OpenFunctions.Add((int)pFunc);
			if (added && pNotify)
			{
				NotifyPages(pFunc, true);
			}
		}

		public void F_RemoveOpenFunction(EM_QFunction pFunc, bool pNotify)
		{
			bool removed = m_OpenFunctions.Remove((int)pFunc);
			if (removed && pNotify)
			{
				NotifyPages(pFunc, false);
			}
		}

		private void NotifyPages(EM_QFunction pFunc, bool pOpen)
		{
			// The function itself too: views bind the function id (CheckGuildStudyLevelUpView, MonthCardInvestBtn).
			Refresh(pFunc, pFunc, pOpen);
			// And the shared event, with the function id (QixiActivityMgr.F_FunctionOpenChanged).
			EventMgr.GetInstance().RaiseEvent(EM_EventType.FunctionOpenChanged.ToString(), (int)pFunc);
			List<EM_FunctionType> pages = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetFucntionListByFunctionId(pFunc);
			for (int i = 0; i < pages.Count; i++)
			{
				if (pages[i] != EM_FunctionType.None)
				{
					Refresh(pages[i], pages[i], pOpen);
				}
			}
		}

		public bool F_IsFunctionIdOpen(EM_QFunction pFunc)
		{
			return m_OpenFunctions.Contains((int)pFunc) && !m_BanFunctions.Contains((int)pFunc);
		}

		/// <summary>
		/// A page is open when no function gates it, or its function is open; a page filtered out
		/// (an ended event) is closed.
		/// </summary>
		public bool F_IsFunctionOpen(EM_FunctionType pPage)
		{
			if (m_FilterPages.Contains(pPage))
			{
				return false;
			}
			EM_QFunction func = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetQFuncByFuncType(pPage);
			if (func == EM_QFunction.None)
			{
				return true;
			}
			return F_IsFunctionIdOpen(func);
		}

		/// <summary>
		/// Hides (pFilter true) or shows again a page whatever its function says, e.g. an event
		/// whose time ran out.
		/// </summary>
		public void F_FilerFunction(EM_FunctionType pPage, bool pFilter)
		{
			bool changed = pFilter ? m_FilterPages.Add(pPage) : m_FilterPages.Remove(pPage);
			if (changed)
			{
				Refresh(pPage, pPage, !pFilter);
			}
		}

		public CActive F_GetActiveByFuncPage(EM_FunctionType pPage)
		{
			EM_QFunction func = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetQFuncByFuncType(pPage);
			if (func == EM_QFunction.None)
			{
				return null;
			}
			return DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(func);
		}

		/// <summary>
		/// The buttons (pages) an opened function brings to the main UI.
		/// </summary>
		public List<EM_FunctionType> F_GetOpenBtnType(EM_QFunction pFunc)
		{
			return DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetFucntionListByFunctionId(pFunc);
		}

		/// <summary>
		/// For a main-UI button: true when its page is open; otherwise a tip says what opens it
		/// (the row's q_key text, else its name) and false comes back.
		/// </summary>
		public bool F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType pPage)
		{
			if (F_IsFunctionOpen(pPage))
			{
				return true;
			}
			CActive active = F_GetActiveByFuncPage(pPage);
			string tip = active == null ? Localization.Get("design_function_notopen")
				: (!string.IsNullOrEmpty(active.q_key) ? active.q_key : active.q_name);
			UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { tip }, false, true);
			return false;
		}

		public bool F_GetIconTipState(EM_FunctionType pPage)
		{
			bool state;
			return m_TipStates.TryGetValue(pPage, out state) && state;
		}

		/// <summary>
		/// Sets a page's red dot; listeners hear only changes.
		/// </summary>
		public void F_RefreshOperateTip(EM_FunctionType pPage, bool pShow)
		{
			bool old = F_GetIconTipState(pPage);
			m_TipStates[pPage] = pShow;
			if (old != pShow)
			{
				Refresh(pPage, pPage, pShow);
			}
		}

		public void F_AddFunctionDelayOpen(EM_QFunction pFunc)
		{
			if (!m_DelayOpen.Contains((int)pFunc))
			{
				m_DelayOpen.Add((int)pFunc);
			}
		}

		/// <summary>
		/// A copy, so the caller may open the functions while the list is cleared.
		/// </summary>
		public List<int> F_GetFuntionDelayOpen()
		{
			return new List<int>(m_DelayOpen);
		}

		public void F_ClearFunctionDelayOpen()
		{
			m_DelayOpen.Clear();
		}
	}
}
