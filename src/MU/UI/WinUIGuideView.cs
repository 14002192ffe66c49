using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The forced guide (a gesture with q_is_force, opened by the UIGuideView on the guided
	/// button): a full-screen mask takes every touch but the marked one; a frame and an arrow
	/// (q_arrow_position, 1 top, clockwise to 8) mark the button, the gesture's text (q_chat) is
	/// shown. A touch on the marked area is passed to the button as its click. The window stays
	/// until the guide is hidden (HideUIGuide with its id, GuideMgr.F_HideUIGuide) or the button
	/// goes away.
	/// </summary>
	public class WinUIGuideView : BaseWindow
	{
		[SerializeField]
		private GameObject m_goFrameEffect;
		[SerializeField]
		private GameObject m_Arrow;
		[SerializeField]
		private UILabel m_ChatLabel;
		/// <summary>The hole in the mask over the guided button.</summary>
		[SerializeField]
		private UIButton m_ClickArea;

		private int m_GuideId = -1;
		private GameObject m_goTarget;
		private CActiveGesture m_cfg;

		/// <summary>Gesture id shown (-1 before F_RefreshGuide).</summary>
		public int V_GuideId
		{
			get { return m_GuideId; }
		}

		public GameObject V_Target
		{
			get { return m_goTarget; }
		}

		protected override void Awake()
		{
			base.Awake();
			EventMgr.GetInstance().AddEventHandler(EM_EventType.HideUIGuide.ToString(), OnEventHideUIGuide);
		}

		protected override void Start()
		{
			base.Start();
			if (m_ClickArea != null)
			{
				EventDelegate.Add(m_ClickArea.onClick, F_OnClickTarget);
			}
		}

		protected override void OnDestroy()
		{
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.HideUIGuide.ToString(), OnEventHideUIGuide);
			base.OnDestroy();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinUIGuideView;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		private void OnEventHideUIGuide(params object[] args)
		{
			if (args.Length > 0 && args[0] is int && (int)args[0] == m_GuideId)
			{
				UIManager.GetInstance().F_CloseWin(F_GetWinType());
			}
		}

		/// <summary>
		/// Points the guide at pTarget for gesture pId; an unknown id closes the window.
		/// </summary>
		public void F_RefreshGuide(GameObject pTarget, int pId)
		{
			m_cfg = DBMgr.GetInstance().V_GuideConfigDB.F_GetGestureInfo(pId);
			if (m_cfg == null || pTarget == null)
			{
				UIManager.GetInstance().F_CloseWin(F_GetWinType());
				return;
			}
			m_GuideId = pId;
			m_goTarget = pTarget;
			if (m_ChatLabel != null)
			{
				m_ChatLabel.text = m_cfg.q_chat;
			}
			gameObject.SetActive(true);
			Layout();
		}

		/// <summary>
		/// The touch on the marked area is the button's click; the guide step is then done.
		/// </summary>
		public void F_OnClickTarget()
		{
			GameObject target = m_goTarget;
			int id = m_GuideId;
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
			if (target != null && target.activeInHierarchy)
			{
				UIButton.current = null;
				UICamera.Notify(target, "OnClick", null);
			}
			EventMgr.GetInstance().RaiseEvent(EM_EventType.HideUIGuide.ToString(), id);
		}

		void Update()
		{
			if (m_cfg == null)
			{
				return;
			}
			// The guided button left the screen (its window closed): nothing to point at.
			if (m_goTarget == null || !m_goTarget.activeInHierarchy)
			{
				UIManager.GetInstance().F_CloseWin(F_GetWinType());
				return;
			}
			Layout();
		}

		private void Layout()
		{
			UIWidget widget = m_goTarget.GetComponent<UIWidget>();
			float w = widget != null ? widget.width : 0f;
			float h = widget != null ? widget.height : 0f;
			if (m_goFrameEffect != null)
			{
				m_goFrameEffect.transform.position = m_goTarget.transform.position;
				UISprite[] sprites = m_goFrameEffect.GetComponentsInChildren<UISprite>();
				for (int i = 0; i < sprites.Length; i++)
				{
					sprites[i].width = (int)w;
					sprites[i].height = (int)h;
				}
			}
			if (m_ClickArea != null)
			{
				m_ClickArea.transform.position = m_goTarget.transform.position;
				UIWidget area = m_ClickArea.GetComponent<UIWidget>();
				if (area != null && widget != null)
				{
					area.width = widget.width;
					area.height = widget.height;
				}
			}
			if (m_Arrow != null)
			{
				Vector3 offset;
				switch (m_cfg.q_arrow_position)
				{
					case 1: offset = Vector3.up * h / 2f; break;
					case 2: offset = Vector3.up * h / 2f + Vector3.right * w / 2f; break;
					case 3: offset = Vector3.right * w / 2f; break;
					case 4: offset = Vector3.right * w / 2f + Vector3.down * h / 2f; break;
					case 5: offset = Vector3.down * h / 2f; break;
					case 6: offset = Vector3.down * h / 2f + Vector3.left * w / 2f; break;
					case 8: offset = Vector3.left * w / 2f + Vector3.up * h / 2f; break;
					default: offset = Vector3.left * w / 2f; break;
				}
				m_Arrow.transform.position = m_goTarget.transform.position;
				m_Arrow.transform.localPosition += offset;
				m_Arrow.transform.localEulerAngles = new Vector3(0, 0, 45 * (7 - m_cfg.q_arrow_position));
			}
		}
	}
}
