using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI
{
	/// <summary>
	/// The truth-adventure quiz window (prefab SincereWords/WinSincereWords), opened by SincereWordsNetLogic when
	/// the panel state arrives. Each question (FreshStart) fills the four answer buttons (BtnSincereWords, answers
	/// 1-4) from the q_truthwords row; a click selects an answer (OnSelect), the first-stage reply shows the share
	/// of players on each answer (RefreshRatio), and the answer reply marks the right one (Freshanswer).
	/// Notices of other players' moves scroll in the notice label (at most the last V_MaxNoticeLines lines).
	/// </summary>
	public class WinSincereWords : BaseWindow
	{
		public const int V_MaxNoticeLines = 20;

		[SerializeField]
		private BtnSincereWords[] m_Answers;
		[SerializeField]
		private UILabel m_LblQuestion;
		[SerializeField]
		private UILabel m_LblIndex;
		[SerializeField]
		private UILabel m_LblCountDown;
		[SerializeField]
		private UILabel m_LblScore;
		[SerializeField]
		private UILabel m_LblRank;
		[SerializeField]
		private UILabel m_LblExp;
		[SerializeField]
		private UILabel m_LblMoney;
		[SerializeField]
		private UILabel m_LblNotice;
		[SerializeField]
		private UIButton m_BtnQuit;

		/// <summary>The answer the player selected for the current question (0 = none).</summary>
		[System.NonSerialized]
		public byte SelAnswer = 0;
		/// <summary>True once the player has answered the current question.</summary>
		[System.NonSerialized]
		public bool first = false;

		private int m_CountDown;
		private readonly List<string> m_Notices = new List<string>();

		public int V_CountDown
		{
			get { return m_CountDown; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_BtnQuit != null)
			{
				EventDelegate.Add(m_BtnQuit.onClick, OnClickQuit);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinSincereWords;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public override void F_OnCloseToDo()
		{
			CancelInvoke("TickCountDown");
			base.F_OnCloseToDo();
		}

		/// <summary>
		/// Panel state: score, experience and money won, rank and the time left.
		/// </summary>
		public void FreshLeft(MU.Data.Net.ResTruthAdventurePanelMessage msg)
		{
			SetText(m_LblScore, msg.score.ToString());
			SetText(m_LblRank, msg.scoreSort.ToString());
			SetText(m_LblExp, msg.exp.ToString());
			SetText(m_LblMoney, msg.money.ToString());
			StartCountDown(msg.countdown);
		}

		/// <summary>
		/// A new question: its text and four answers; the selection and the per-question button state reset.
		/// </summary>
		public void FreshStart(MU.Data.Net.ResTruthAdventureStartMessage msg)
		{
			SelAnswer = 0;
			first = false;
			BattleMgr.GetInstance().V_SincereWordsNetLogic.ResetAllButtonState();
			SetText(m_LblIndex, string.Format("{0}/{1}", msg.index, msg.total));
			CTruthwords cfg = DBMgr.GetInstance().V_SincereWordsConfigDB.F_GetSincereWords(msg.question);
			SetText(m_LblQuestion, cfg == null ? string.Empty : cfg.q_topic);
			if (m_Answers != null)
			{
				for (int i = 0; i < m_Answers.Length; i++)
				{
					if (m_Answers[i] == null)
					{
						continue;
					}
					m_Answers[i].Init(this, (byte)(i + 1));
					m_Answers[i].context(cfg == null ? string.Empty : GetAnswerText(cfg, i + 1));
				}
			}
			// A question already answered before the window opened (reconnect) shows that choice.
			if (msg.choose > 0 && m_Answers != null && msg.choose <= m_Answers.Length && m_Answers[msg.choose - 1] != null)
			{
				m_Answers[msg.choose - 1].SelectAnswer();
			}
			StartCountDown(msg.countdown);
		}

		/// <summary>
		/// The player picked answer ans: the other answers go back to the unselected colour.
		/// </summary>
		public void OnSelect(byte ans)
		{
			SelAnswer = ans;
			first = true;
			if (m_Answers == null)
			{
				return;
			}
			for (int i = 0; i < m_Answers.Length; i++)
			{
				if (m_Answers[i] == null)
				{
					continue;
				}
				if (i + 1 == ans)
				{
					m_Answers[i].color1();
				}
				else
				{
					m_Answers[i].Reset();
				}
			}
		}

		/// <summary>
		/// Canvassing can be done once a question: every canvass button locks.
		/// </summary>
		public void ClickBtn()
		{
			BattleMgr.GetInstance().V_SincereWordsNetLogic.IsCanvassClick = true;
			if (m_Answers == null)
			{
				return;
			}
			for (int i = 0; i < m_Answers.Length; i++)
			{
				if (m_Answers[i] != null)
				{
					m_Answers[i].LockCanvass(true);
				}
			}
		}

		/// <summary>
		/// First stage over: the share of players on each answer, and canvass/pass open unless already used.
		/// </summary>
		public void RefreshRatio(List<byte> ratio, byte countdown)
		{
			bool canvassUsed = BattleMgr.GetInstance().V_SincereWordsNetLogic.IsCanvassClick;
			if (m_Answers != null)
			{
				for (int i = 0; i < m_Answers.Length && i < ratio.Count; i++)
				{
					if (m_Answers[i] == null)
					{
						continue;
					}
					m_Answers[i].RefreshRatio(ratio[i]);
					m_Answers[i].LockCanvass(canvassUsed);
					m_Answers[i].LockPass(BattleMgr.GetInstance().V_SincereWordsNetLogic.IsButtonPass(i));
				}
			}
			StartCountDown(countdown);
		}

		/// <summary>
		/// The right answer (and the player's choice) of the question.
		/// </summary>
		public void Freshanswer(byte answer, byte chosen)
		{
			if (m_Answers == null)
			{
				return;
			}
			for (int i = 0; i < m_Answers.Length; i++)
			{
				if (m_Answers[i] != null)
				{
					m_Answers[i].FreshAnswer(answer, chosen);
				}
			}
		}

		public void F_FreshNotice(List<MU.Data.Net.TruthAdventureNoticeBean> notices)
		{
			for (int i = 0; i < notices.Count; i++)
			{
				m_Notices.Add(string.Format("{0}: {1}", notices[i].playerName, notices[i].param2));
			}
			if (m_Notices.Count > V_MaxNoticeLines)
			{
				m_Notices.RemoveRange(0, m_Notices.Count - V_MaxNoticeLines);
			}
			SetText(m_LblNotice, string.Join("\n", m_Notices.ToArray()));
		}

		private static string GetAnswerText(CTruthwords cfg, int idx)
		{
			switch (idx)
			{
				case 1: return cfg.q_answer1;
				case 2: return cfg.q_answer2;
				case 3: return cfg.q_answer3;
				default: return cfg.q_answer4;
			}
		}

		private void StartCountDown(int seconds)
		{
			m_CountDown = seconds;
			SetText(m_LblCountDown, m_CountDown.ToString());
			CancelInvoke("TickCountDown");
			if (m_CountDown > 0)
			{
				InvokeRepeating("TickCountDown", 1f, 1f);
			}
		}

		private void TickCountDown()
		{
			m_CountDown--;
			SetText(m_LblCountDown, m_CountDown > 0 ? m_CountDown.ToString() : "0");
			if (m_CountDown <= 0)
			{
				CancelInvoke("TickCountDown");
			}
		}

		private void OnClickQuit()
		{
			BattleMgr.GetInstance().V_SincereWordsNetLogic.F_ReqTruthAdventureQuitMessage();
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
		}

		private static void SetText(UILabel lbl, string text)
		{
			if (lbl != null)
			{
				lbl.text = text;
			}
		}
	}
}
