using UnityEngine;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Boss
{
	/// <summary>
	/// Head icon of one boss in the boss lists (PanelPrivateBoss, PanelLostWorld). The object name is the monster
	/// id (set by the panel); a click centres the icon in its scroll view, and the panel's UICenterOnChild then
	/// selects the boss. Shows the name (with or without level), the follow mark and the revive countdown
	/// (death times are absolute server seconds, 0 = alive).
	/// </summary>
	public class BossHeadIcon : MonoBehaviour
	{
		[SerializeField]
		private UISprite m_SpHead;
		[SerializeField]
		private UILabel m_LblName;
		[SerializeField]
		private GameObject m_Selected;
		[SerializeField]
		private GameObject m_Attention;
		[SerializeField]
		private UILabel m_LblCountDown;
		[SerializeField]
		private GameObject m_DeadMask;

		private MonoBehaviour m_Parent;
		private UIScrollView m_ScrollView;
		private int m_MonsterId;
		private int m_ReviveTime;
		private bool m_IsAttention;

		public bool V_IsAttention
		{
			get { return m_IsAttention; }
		}

		public int V_MonsterId
		{
			get { return m_MonsterId; }
		}

		void Start()
		{
			UIEventListener.Get(gameObject).onClick = OnClickIcon;
		}

		public void F_SetParent(PanelPrivateBoss parent)
		{
			m_Parent = parent;
		}

		public void F_SetParent(PanelLostWorld parent)
		{
			m_Parent = parent;
		}

		public void F_SetScrollView(UIScrollView scrollView)
		{
			m_ScrollView = scrollView;
		}

		/// <summary>
		/// Shows the boss of monster id pId; pSelect is the initial selected state.
		/// </summary>
		public void F_Refresh(int pId, bool pSelect)
		{
			m_MonsterId = pId;
			CMonster cfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pId, EM_MonsterType.None);
			if (cfg != null)
			{
				if (m_LblName != null)
				{
					m_LblName.text = string.Format("{0} Lv.{1}", cfg.q_name, cfg.q_grade);
				}
				if (m_SpHead != null && !string.IsNullOrEmpty(cfg.q_head_resid))
				{
					m_SpHead.spriteName = cfg.q_head_resid;
				}
			}
			F_Select(pSelect);
			F_RefreshReviveTime(0);
		}

		/// <summary>
		/// Lost-world bosses show the name alone.
		/// </summary>
		public void F_SetNameWithoutLv()
		{
			CMonster cfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(m_MonsterId, EM_MonsterType.None);
			if (cfg != null && m_LblName != null)
			{
				m_LblName.text = cfg.q_name;
			}
		}

		public void F_Select(bool pSelect)
		{
			if (m_Selected != null)
			{
				m_Selected.SetActive(pSelect);
			}
		}

		public void F_SetAttention(bool pAttention)
		{
			m_IsAttention = pAttention;
			if (m_Attention != null)
			{
				m_Attention.SetActive(pAttention);
			}
		}

		/// <summary>
		/// pTime is the server time (seconds) at which the boss revives; 0 or a past time means alive.
		/// </summary>
		public void F_RefreshReviveTime(int pTime)
		{
			m_ReviveTime = pTime;
			CancelInvoke("UpdateCountDown");
			UpdateCountDown();
			if (F_GetLeftSeconds() > 0)
			{
				InvokeRepeating("UpdateCountDown", 1f, 1f);
			}
		}

		public int F_GetLeftSeconds()
		{
			if (m_ReviveTime <= 0)
			{
				return 0;
			}
			int left = m_ReviveTime - BattleMgr.V_ServerTime;
			return left > 0 ? left : 0;
		}

		public void HideCountDownLabel()
		{
			CancelInvoke("UpdateCountDown");
			if (m_LblCountDown != null)
			{
				m_LblCountDown.gameObject.SetActive(false);
			}
		}

		private void UpdateCountDown()
		{
			int left = F_GetLeftSeconds();
			bool dead = left > 0;
			if (m_DeadMask != null)
			{
				m_DeadMask.SetActive(dead);
			}
			if (m_LblCountDown != null)
			{
				m_LblCountDown.gameObject.SetActive(dead);
				if (dead)
				{
					m_LblCountDown.text = string.Format("{0:D2}:{1:D2}:{2:D2}", left / 3600, left % 3600 / 60, left % 60);
				}
			}
			if (!dead)
			{
				CancelInvoke("UpdateCountDown");
			}
		}

		private void OnClickIcon(GameObject go)
		{
			if (m_ScrollView == null)
			{
				return;
			}
			UICenterOnChild center = m_ScrollView.GetComponentInChildren<UICenterOnChild>();
			if (center != null)
			{
				center.CenterOn(transform);
			}
		}
	}
}
