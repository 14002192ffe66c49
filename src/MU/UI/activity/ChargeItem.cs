using MU.Data.Config;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One charge pack of PanelCharge: the diamonds it gives and its price. A click asks the
	/// panel to charge it (PanelCharge.F_Choose), which hands the purchase to the store SDK
	/// through PhoneHelper; nothing is granted here or there, the diamonds only come from the
	/// server once the SDK's payment reached it.
	/// </summary>
	public class ChargeItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_DiamondLabel;
		[SerializeField]
		private UILabel m_PriceLabel;
		[SerializeField]
		private GameObject m_ChooseObj;
		[SerializeField]
		private UIButton m_Btn;

		private CFirstCharge m_Cfg;
		private int m_Index = -1;
		private PanelCharge m_Panel;

		public CFirstCharge V_Cfg
		{
			get { return m_Cfg; }
		}

		void Start()
		{
			if (m_Btn == null)
			{
				m_Btn = GetComponent<UIButton>();
			}
			if (m_Btn != null)
			{
				EventDelegate.Add(m_Btn.onClick, F_OnClick);
			}
		}

		public void F_MsgIn(CFirstCharge pCfg, int pIndex)
		{
			m_Cfg = pCfg;
			m_Index = pIndex;
			if (m_DiamondLabel != null)
			{
				m_DiamondLabel.text = pCfg.q_diamonds.ToString();
			}
			if (m_PriceLabel != null)
			{
				m_PriceLabel.text = pCfg.q_pay;
			}
			F_Choose(false);
		}

		public void F_Choose(bool pChoose)
		{
			if (m_ChooseObj != null)
			{
				m_ChooseObj.SetActive(pChoose);
			}
		}

		public void F_OnClick()
		{
			if (m_Cfg == null)
			{
				return;
			}
			if (m_Panel == null)
			{
				m_Panel = GetComponentInParent<PanelCharge>();
			}
			if (m_Panel != null)
			{
				m_Panel.F_Choose(m_Index, m_Cfg);
			}
		}
	}
}
