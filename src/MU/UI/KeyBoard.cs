using System;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The number pad alert (EM_AlertType.KeyBordTips) that opens beside a number field.
	/// Number mode (F_Init with a long callback): every key press reports the whole number typed so
	/// far (0 when empty); the OK key closes the pad. Text mode (F_Init with a string callback, e.g.
	/// EM_KeyBoardType.Password): the digits are typed into the pad's own field, shown masked, and
	/// the OK key hands them over and closes the pad.
	/// </summary>
	public class KeyBoard : BaseAlert
	{
		/// <summary>Most digits a number can have (fits a long).</summary>
		public const int MAX_NUMBER_DIGITS = 15;
		/// <summary>Most characters of a typed text (market passwords are at most 8).</summary>
		public const int MAX_TEXT_LENGTH = 8;

		[SerializeField] private UIButton m_Btn0;
		[SerializeField] private UIButton m_Btn1;
		[SerializeField] private UIButton m_Btn2;
		[SerializeField] private UIButton m_Btn3;
		[SerializeField] private UIButton m_Btn4;
		[SerializeField] private UIButton m_Btn5;
		[SerializeField] private UIButton m_Btn6;
		[SerializeField] private UIButton m_Btn7;
		[SerializeField] private UIButton m_Btn8;
		[SerializeField] private UIButton m_Btn9;
		[SerializeField] private UIButton m_BtnDelete;
		[SerializeField] private UIButton m_BtnOk;
		/// <summary>The pad body, moved to the anchor of the direction it opens in.</summary>
		[SerializeField] private Transform m_Content;
		[SerializeField] private Transform m_UpPos;
		[SerializeField] private Transform m_DownPos;
		[SerializeField] private Transform m_RightPos;
		/// <summary>Text mode only: the title and the masked field.</summary>
		[SerializeField] private UILabel m_TitleLabel;
		[SerializeField] private UILabel m_InputLabel;

		private string m_Typed = string.Empty;
		private Action<long> m_OnNumber;
		private Action<string> m_OnText;
		private EM_KeyBoardType m_Type;

		/// <summary>What has been typed so far.</summary>
		public string V_Typed { get { return m_Typed; } }

		protected override void Start()
		{
			UIButton[] digits = { m_Btn0, m_Btn1, m_Btn2, m_Btn3, m_Btn4, m_Btn5, m_Btn6, m_Btn7, m_Btn8, m_Btn9 };
			for (int i = 0; i < digits.Length; i++)
			{
				if (digits[i] != null)
				{
					int digit = i;
					EventDelegate.Add(digits[i].onClick, delegate { F_PressDigit(digit); });
				}
			}
			if (m_BtnDelete != null)
			{
				EventDelegate.Add(m_BtnDelete.onClick, F_PressDelete);
			}
			if (m_BtnOk != null)
			{
				EventDelegate.Add(m_BtnOk.onClick, F_PressOk);
			}
			base.Start();
		}

		/// <summary>Number mode: pOnNumber gets the number after every key.</summary>
		public void F_Init(Action<long> pOnNumber, EM_KeyBoardDir pDir = EM_KeyBoardDir.Down)
		{
			m_OnNumber = pOnNumber;
			m_OnText = null;
			m_Typed = string.Empty;
			SetDir(pDir);
			SetTextMode(false, null);
		}

		/// <summary>Text mode: pOnText gets the typed text when OK is pressed.</summary>
		public void F_Init(Action<string> pOnText, EM_KeyBoardType pType, string pTitle)
		{
			m_OnText = pOnText;
			m_OnNumber = null;
			m_Type = pType;
			m_Typed = string.Empty;
			SetDir(EM_KeyBoardDir.Down);
			SetTextMode(true, pTitle);
		}

		public void F_PressDigit(int pDigit)
		{
			if (pDigit < 0 || pDigit > 9)
			{
				return;
			}
			int max = m_OnText != null ? MAX_TEXT_LENGTH : MAX_NUMBER_DIGITS;
			if (m_Typed.Length >= max)
			{
				return;
			}
			// A number does not keep leading zeros; a text (a password) does.
			if (m_OnText == null && m_Typed == "0")
			{
				m_Typed = string.Empty;
			}
			m_Typed += pDigit.ToString();
			Changed();
		}

		public void F_PressDelete()
		{
			if (m_Typed.Length > 0)
			{
				m_Typed = m_Typed.Substring(0, m_Typed.Length - 1);
				Changed();
			}
		}

		/// <summary>OK: a text goes to its callback; both modes close the pad.</summary>
		public void F_PressOk()
		{
			Action<string> onText = m_OnText;
			string typed = m_Typed;
			F_Close();
			if (onText != null)
			{
				onText(typed);
			}
		}

		public void F_Close()
		{
			UIManager.GetInstance().F_CloseAlert(this);
		}

		private void Changed()
		{
			if (m_OnText != null)
			{
				if (m_InputLabel != null)
				{
					m_InputLabel.text = m_Type == EM_KeyBoardType.Password ? new string('*', m_Typed.Length) : m_Typed;
				}
				return;
			}
			if (m_OnNumber != null)
			{
				m_OnNumber(m_Typed.Length == 0 ? 0L : long.Parse(m_Typed));
			}
		}

		private void SetDir(EM_KeyBoardDir pDir)
		{
			Transform anchor = pDir == EM_KeyBoardDir.Up ? m_UpPos : (pDir == EM_KeyBoardDir.Right ? m_RightPos : m_DownPos);
			if (m_Content != null && anchor != null)
			{
				m_Content.localPosition = anchor.localPosition;
			}
		}

		private void SetTextMode(bool pText, string pTitle)
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.gameObject.SetActive(pText);
				m_TitleLabel.text = pTitle ?? string.Empty;
			}
			if (m_InputLabel != null)
			{
				m_InputLabel.gameObject.SetActive(pText);
				m_InputLabel.text = string.Empty;
			}
		}

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.KeyBordTips;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
		}
	}
}
