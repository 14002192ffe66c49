using MU.Base.Sign;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Sign
{
	/// <summary>
	/// One cumulative sign-in reward (a SignTotalModel) of PanelSignView: its text, the reward and
	/// whether the month's signed days reached its count. The server hands it out when the day
	/// that reaches the count is signed, so the item only shows the state.
	/// </summary>
	public class SignRewardItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_Desc;
		[SerializeField]
		private UILabel m_DayNum;
		[SerializeField]
		private ItemIconBase m_Icon;
		[SerializeField]
		private GameObject m_GotMark;
		[SerializeField]
		private UIDragScrollView m_DragScroll;

		private SignTotalModel m_Model;

		public SignTotalModel V_Model
		{
			get { return m_Model; }
		}

		public void F_Init(SignTotalModel pModel)
		{
			m_Model = pModel;
			if (m_Desc != null)
			{
				m_Desc.text = pModel.v_Desc;
			}
			if (m_DayNum != null)
			{
				m_DayNum.text = pModel.v_DayNum.ToString();
			}
			if (m_Icon != null && pModel.v_Icon != null)
			{
				m_Icon.F_Refresh(pModel.v_Icon);
			}
			if (m_GotMark != null)
			{
				m_GotMark.SetActive(pModel.v_bGet);
			}
		}

		public void F_SetVisible(bool pVisible)
		{
			gameObject.SetActive(pVisible);
		}

		/// <summary>Dragging the item drags the reward list it sits in.</summary>
		public void F_SetScrollView(UIScrollView pScrollView)
		{
			if (m_DragScroll == null)
			{
				m_DragScroll = GetComponent<UIDragScrollView>();
				if (m_DragScroll == null)
				{
					m_DragScroll = gameObject.AddComponent<UIDragScrollView>();
				}
			}
			m_DragScroll.scrollView = pScrollView;
		}
	}
}
