using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.UI.Guide;
using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Owner of the guide model and GuideNetLogic (120119 / 120217). A UI guide (EM_GuideType) is
	/// shown by raising ShowUIGuide with its id, which the UIGuideView on the guided button picks
	/// up; hiding it as finished (the player followed it) makes it obsolete: saved in the role
	/// settings and sent to the server, so it never shows again. Gesture guides run their steps through the
	/// model's guiding queue.
	/// </summary>
	public class GuideMgr
	{
		private static GuideMgr s_Instance;

		public GuideModel V_Model = new GuideModel();
		public GuideNetLogic V_NetLogic = new GuideNetLogic();

		private GuideListView m_GuideListView;
		private HashSet<int> m_ShowedGuides = new HashSet<int>();

		private GuideMgr()
		{
			V_NetLogic.F_InitEvent();
		}

		public static GuideMgr GetInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new GuideMgr();
			}
			return s_Instance;
		}

		public GuideListView V_GuideListView
		{
			get { return m_GuideListView; }
		}

		/// <summary>
		/// Creates the gesture guide views (one per open type still waiting), kept across scenes.
		/// </summary>
		public void F_CreateGuideListView()
		{
			if (m_GuideListView != null)
			{
				return;
			}
			GameObject go = new GameObject("GuideListView");
			Object.DontDestroyOnLoad(go);
			m_GuideListView = go.AddComponent<GuideListView>();
			m_GuideListView.F_CreateAllGuideView();
		}

		public bool F_IsGuideObsolete(EM_GuideType pType)
		{
			return V_Model.F_IsGuideObsolete((int)pType);
		}

		/// <summary>
		/// Shown at least once in this session.
		/// </summary>
		public bool F_IsGuideShowed(EM_GuideType pType)
		{
			return m_ShowedGuides.Contains((int)pType);
		}

		/// <summary>
		/// Points at the guided button unless the guide is obsolete.
		/// </summary>
		public void F_ShowGuide(EM_GuideType pType)
		{
			if (F_IsGuideObsolete(pType))
			{
				return;
			}
			m_ShowedGuides.Add((int)pType);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.ShowUIGuide.ToString(), (int)pType);
		}

		/// <summary>
		/// Takes the pointer away; pFinish (the player followed it) makes the guide obsolete. A plain
		/// hide keeps it, so it can show again (TaskLeadItem hides its guides whenever a row's marker
		/// goes; the callers that finish a guide say so).
		/// </summary>
		public void F_HideUIGuide(EM_GuideType pType, bool pFinish = false)
		{
			EventMgr.GetInstance().RaiseEvent(EM_EventType.HideUIGuide.ToString(), (int)pType);
			if (pFinish)
			{
				F_SetGuideObsolete(pType);
			}
		}

		public void F_SetGuideObsolete(EM_GuideType pType)
		{
			if (V_Model.F_IsGuideObsolete((int)pType))
			{
				return;
			}
			V_Model.F_AddObsoleteGuide((int)pType);
			V_NetLogic.F_ReqSaveGuide((int)pType);
		}

		/// <summary>
		/// A gesture step was done: the next step of the guide shows, or, after the last one, the
		/// guide is saved as finished.
		/// </summary>
		public void F_GestureFinish(int pGuideId, int pGestureId)
		{
			V_Model.F_RemoveGuiding(pGuideId, pGestureId);
			int next = V_Model.F_GetNextGuiding(pGuideId);
			if (next > 0)
			{
				EventMgr.GetInstance().RaiseEvent(EM_EventType.ShowUIGuide.ToString(), next);
				return;
			}
			V_Model.F_AddObsoleteGuide(pGuideId);
			V_NetLogic.F_ReqSaveGuide(pGuideId);
		}
	}
}
