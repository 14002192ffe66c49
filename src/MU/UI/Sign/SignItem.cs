using Core.Panel;
using MU.Base.Sign;
using MU.Define;
using MU.Scence.Battle;
using MU.Sign;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Sign
{
	/// <summary>
	/// One day of the monthly sign-in (a SignDayModel): the day's reward, the VIP level that
	/// doubles it, and its state. A click on the day that can be signed today signs it
	/// (ReqSign); on a missed day while make-up signs are left it asks to make it up for the
	/// day's price (ReqFillSign); on a signed VIP day whose double is not taken yet, it takes the
	/// double once the player's VIP level reaches the day's (ReqVipSignReward). The server answers
	/// each with the new sign info (ResSignInfo 735008), which redraws the list.
	/// </summary>
	public class SignItem : BaseMonoBehaviour
	{
		[SerializeField]
		private ItemIconBase m_Icon;
		[SerializeField]
		private UILabel m_DayLabel;
		[SerializeField]
		private UILabel m_VipLabel;
		[SerializeField]
		private GameObject m_VipMark;
		[SerializeField]
		private GameObject m_SignedMark;
		[SerializeField]
		private GameObject m_CanSignMark;
		[SerializeField]
		private GameObject m_FillSignMark;
		[SerializeField]
		private UIButton m_Btn;

		private SignDayModel m_Model;

		public SignDayModel V_Model
		{
			get { return m_Model; }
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

		public void F_Init(SignDayModel pModel)
		{
			m_Model = pModel;
			if (m_DayLabel != null)
			{
				m_DayLabel.text = pModel.v_DayId.ToString();
			}
			if (m_Icon != null && pModel.v_Icon != null)
			{
				m_Icon.F_Refresh(pModel.v_Icon);
			}
			SetActive(m_VipMark, pModel.v_iVip > 0);
			if (m_VipLabel != null)
			{
				m_VipLabel.text = pModel.v_iVip > 0 ? "VIP" + pModel.v_iVip : string.Empty;
			}
			SetActive(m_SignedMark, pModel.v_bSign);
			SetActive(m_CanSignMark, pModel.v_bCanSign || F_CanTakeVipReward());
			SetActive(m_FillSignMark, pModel.v_bFillSign);
		}

		private static void SetActive(GameObject pObj, bool pActive)
		{
			if (pObj != null)
			{
				pObj.SetActive(pActive);
			}
		}

		/// <summary>
		/// A signed VIP day whose double was not taken (sign state 1), with the player's VIP level
		/// at least the day's.
		/// </summary>
		public bool F_CanTakeVipReward()
		{
			if (m_Model == null || !m_Model.v_bSign || m_Model.v_iVip <= 0 || !m_Model.v_VipReward)
			{
				return false;
			}
			return BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.realLevel >= m_Model.v_iVip;
		}

		public void F_OnClick()
		{
			if (m_Model == null)
			{
				return;
			}
			if (m_Model.v_bCanSign)
			{
				SignMgr.GetInstance().v_net.F_ReqSignMessage();
			}
			else if (m_Model.v_bFillSign)
			{
				FillSign();
			}
			else if (F_CanTakeVipReward())
			{
				SignMgr.GetInstance().v_net.F_ReqVipSignRewardMessage((byte)(m_Model.v_DayId - 1));
			}
		}

		/// <summary>
		/// A free make-up sign is sent at once; one that costs asks first, with its price.
		/// </summary>
		private void FillSign()
		{
			if (m_Model.v_FillGetMoneyNum <= 0)
			{
				SignMgr.GetInstance().v_net.F_ReqFillSignMessage();
				return;
			}
			string desc = string.Format("{0} {1}", m_Model.v_FillGetMoneyNum, Localization.Get("Sign_BuQian"));
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (BaseAlert view) =>
			{
				SystemTwoAlert alert = view as SystemTwoAlert;
				if (alert != null)
				{
					alert.F_Refresh(desc);
				}
			}, (type, args) =>
			{
				if (args != null && args.Length > 0 && args[0] is bool && (bool)args[0])
				{
					SignMgr.GetInstance().v_net.F_ReqFillSignMessage();
				}
			});
		}
	}
}
