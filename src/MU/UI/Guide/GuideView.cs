using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.Guide
{
	/// <summary>
	/// Watches the guides of one open type (CActiveGuide.q_type) that the server's guide list
	/// (ResGetGuides) left unfinished. A guide starts once its button (q_key, the object name
	/// under the UI root) is on screen and no other guide runs: its steps (q_group) are queued in
	/// GuideModel and the first step is shown by raising ShowUIGuide, which the UIGuideView on
	/// the guided button picks up. GuideMgr.F_GestureFinish shows the following steps and saves
	/// the guide once the last one is done. A guide already finished is dropped; the view
	/// removes itself when its type has no guide left.
	/// </summary>
	public class GuideView : BaseMonoBehaviour
	{
		/// <summary>Seconds between two looks for the guided buttons.</summary>
		private const float CHECK_INTERVAL = 1f;

		private EM_GuideOpenType m_Type;
		private bool m_HasType = false;
		private float m_NextCheck = 0f;

		public EM_GuideOpenType V_Type
		{
			get { return m_Type; }
		}

		public void F_SetGuideOpenType(EM_GuideOpenType pType)
		{
			m_Type = pType;
			m_HasType = true;
		}

		void Update()
		{
			if (!m_HasType || Time.realtimeSinceStartup < m_NextCheck)
			{
				return;
			}
			m_NextCheck = Time.realtimeSinceStartup + CHECK_INTERVAL;
			F_CheckOpen();
		}

		/// <summary>
		/// Starts the first guide of the type whose button is shown; returns its id, or 0.
		/// </summary>
		public int F_CheckOpen()
		{
			GuideModel model = GuideMgr.GetInstance().V_Model;
			List<int> ids;
			if (!model.V_NotOpenGuides.TryGetValue(m_Type, out ids))
			{
				Destroy(gameObject);
				return 0;
			}
			List<int> waiting = new List<int>(ids);
			for (int i = 0; i < waiting.Count; i++)
			{
				int id = waiting[i];
				if (model.F_IsGuideObsolete(id))
				{
					model.F_RemoveNotOpenGuide(m_Type, id);
					continue;
				}
				if (model.F_IsGuiding())
				{
					break;
				}
				CActiveGuide cfg = DBMgr.GetInstance().V_GuideConfigDB.F_GetGuideInfo(id);
				if (cfg == null)
				{
					model.F_RemoveNotOpenGuide(m_Type, id);
					continue;
				}
				if (string.IsNullOrEmpty(cfg.q_key) || UIManager.GetInstance().F_FindObjByName(cfg.q_key) == null)
				{
					continue;
				}
				model.F_AddGuiding(cfg);
				model.F_RemoveNotOpenGuide(m_Type, id);
				int step = model.F_GetNextGuiding(id);
				if (step > 0)
				{
					EventMgr.GetInstance().RaiseEvent(EM_EventType.ShowUIGuide.ToString(), step);
				}
				return id;
			}
			return 0;
		}
	}
}
