using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI
{
	/// <summary>
	/// The "find your sister" (hawkeye) game window (prefab Hawkeye/WinHawkeye). HawkeyeNetLogic feeds it:
	/// the main-UI state (bank, stage, targets and progress, ready countdown and play time) shows the ready panel
	/// (PanelHawkeyeReady), which starts the round (F_StartGame); the items of the bank are then laid out as
	/// PanelIconHawkeye icons, whose clicks go to the server and come back as click results, bans and "pig"
	/// swaps; a stage ends with its award and the run with the final award.
	/// V_Ping is the last measured round trip (ms) from the start request to the next main-UI reply.
	/// </summary>
	public class WinHawkeye : BaseWindow
	{
		public static int V_Ping = 0;

		[SerializeField]
		private PanelHawkeyeReady m_PanelReady;
		[SerializeField]
		private Transform m_IconRoot;
		[SerializeField]
		private GameObject m_IconTemplate;
		[SerializeField]
		private UILabel m_LblStage;
		[SerializeField]
		private UILabel m_LblTime;
		[SerializeField]
		private UILabel m_LblProgress;
		[SerializeField]
		private GameObject m_GoBan;
		[SerializeField]
		private UILabel m_LblBan;
		[SerializeField]
		private GameObject m_GoStageAward;
		[SerializeField]
		private UILabel m_LblStageAward;
		[SerializeField]
		private GameObject m_GoFinishAward;
		[SerializeField]
		private UILabel m_LblFinishAward;
		[SerializeField]
		private UIButton m_BtnNext;
		[SerializeField]
		private UIButton m_BtnQuit;
		/// <summary>Size of the area the icons are spread over, centred on m_IconRoot.</summary>
		[SerializeField]
		private Vector2 m_IconArea = new Vector2(800, 400);

		private ResFindYourSisterMainUIMessage m_Info;
		private readonly List<PanelIconHawkeye> m_Icons = new List<PanelIconHawkeye>();
		private int m_PlaySeconds;
		private int m_BanSeconds;
		private float m_StartSentTime = -1f;

		public ResFindYourSisterMainUIMessage V_Info
		{
			get { return m_Info; }
		}

		public int V_IconCount
		{
			get { return m_Icons.Count; }
		}

		public bool V_IsBanned
		{
			get { return m_BanSeconds > 0; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_BtnNext != null)
			{
				EventDelegate.Add(m_BtnNext.onClick, OnClickNext);
			}
			if (m_BtnQuit != null)
			{
				EventDelegate.Add(m_BtnQuit.onClick, OnClickQuit);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHawkeye;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public override void F_OnCloseToDo()
		{
			CancelInvoke();
			base.F_OnCloseToDo();
		}

		/// <summary>
		/// Main-UI state. Before a stage is played (no icons yet, not finished) the ready panel shows the bank's
		/// targets and counts msg.countDown seconds; during play only targets, progress and time are updated.
		/// </summary>
		public void F_RefreshHawkeyeUI(bool init, ResFindYourSisterMainUIMessage msg)
		{
			if (m_StartSentTime >= 0f)
			{
				V_Ping = (int)((Time.realtimeSinceStartup - m_StartSentTime) * 1000f);
				m_StartSentTime = -1f;
			}
			bool newStage = init || m_Info == null || m_Info.currStage != msg.currStage || m_Info.bank != msg.bank;
			m_Info = msg;
			if (m_LblStage != null)
			{
				m_LblStage.text = string.Format("{0}/{1}", msg.currStage, msg.total);
			}
			RefreshProgress();
			m_PlaySeconds = msg.endCountdown;
			ShowTime();
			if (msg.finished != 0)
			{
				return;
			}
			if (newStage && m_Icons.Count == 0)
			{
				HideAwards();
				if (m_PanelReady != null)
				{
					m_PanelReady.gameObject.SetActive(true);
					m_PanelReady.F_InitHawkeyeReady(msg.bank, msg.currStage, msg.countDown, msg.endCountdown);
				}
			}
		}

		/// <summary>
		/// Called by the ready panel right after it sent the start request: lays out the bank's items and runs
		/// the play time.
		/// </summary>
		public void F_StartGame()
		{
			m_StartSentTime = Time.realtimeSinceStartup;
			ClearIcons();
			HideAwards();
			if (m_Info != null)
			{
				Dictionary<int, int> storage = DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeBankStorage(m_Info.bank);
				if (storage != null)
				{
					foreach (KeyValuePair<int, int> pair in storage)
					{
						for (int i = 0; i < pair.Value; i++)
						{
							CreateIcon(pair.Key);
						}
					}
				}
			}
			CancelInvoke("TickPlayTime");
			InvokeRepeating("TickPlayTime", 1f, 1f);
		}

		/// <summary>
		/// pView is the instance id the clicked icon sent with its request.
		/// </summary>
		public void F_RefreshClickResult(int pView, bool pResult)
		{
			PanelIconHawkeye icon = FindIcon(pView);
			if (icon != null)
			{
				icon.F_RefreshResult(pResult);
			}
		}

		/// <summary>
		/// Too many wrong clicks: clicks are blocked for pBanTime seconds.
		/// </summary>
		public void F_DisableHandle(int pBanTime)
		{
			m_BanSeconds = pBanTime;
			ShowBan();
			CancelInvoke("TickBan");
			if (m_BanSeconds > 0)
			{
				InvokeRepeating("TickBan", 1f, 1f);
			}
		}

		/// <summary>
		/// The "pig" replies swap icons for the substitute items listed (eyePig shakes the swapped icons).
		/// </summary>
		public void F_RefreshPig(ResFindYourSisterPigMessage msg)
		{
			if (msg.ringPig == 0 && msg.eyePig == 0)
			{
				return;
			}
			int count = Mathf.Min(msg.substitude.Count, m_Icons.Count);
			for (int i = 0; i < count; i++)
			{
				m_Icons[i].PigReplace(msg.substitude[i], msg.eyePig == 1);
			}
		}

		/// <summary>
		/// A stage ended (timeout 1 = time ran out): its award; the next button asks for the next stage.
		/// </summary>
		public void F_LevelFinishAward(byte pTimeout, int pItemFound, long pExp, int pMoney)
		{
			StopPlay();
			if (m_GoStageAward != null)
			{
				m_GoStageAward.SetActive(true);
			}
			if (m_LblStageAward != null)
			{
				m_LblStageAward.text = string.Format("{0}\n{1}\n{2}", pItemFound, pExp, pMoney);
			}
		}

		/// <summary>
		/// The run is over: stages passed and items found.
		/// </summary>
		public void F_GameFinishAward(int pSuccessTimes, int pItemFound)
		{
			StopPlay();
			if (m_GoStageAward != null)
			{
				m_GoStageAward.SetActive(false);
			}
			if (m_GoFinishAward != null)
			{
				m_GoFinishAward.SetActive(true);
			}
			if (m_LblFinishAward != null)
			{
				m_LblFinishAward.text = string.Format("{0}\n{1}", pSuccessTimes, pItemFound);
			}
		}

		private void OnClickNext()
		{
			HideAwards();
			BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterCloseStage(0);
		}

		private void OnClickQuit()
		{
			BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterCloseStage(1);
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
		}

		private void RefreshProgress()
		{
			if (m_LblProgress == null || m_Info == null)
			{
				return;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < m_Info.condition.Count; i++)
			{
				int have = i < m_Info.progress.Count ? m_Info.progress[i] : 0;
				if (sb.Length > 0)
				{
					sb.Append('\n');
				}
				sb.AppendFormat("{0} {1}", DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeAnswer(m_Info.condition[i]), have);
			}
			m_LblProgress.text = sb.ToString();
		}

		private void CreateIcon(int pId)
		{
			if (m_IconTemplate == null)
			{
				return;
			}
			Transform parent = m_IconRoot != null ? m_IconRoot : m_IconTemplate.transform.parent;
			GameObject go = NGUITools.AddChild(parent != null ? parent.gameObject : gameObject, m_IconTemplate);
			go.SetActive(true);
			go.transform.localPosition = new Vector3(Random.Range(-m_IconArea.x / 2, m_IconArea.x / 2), Random.Range(-m_IconArea.y / 2, m_IconArea.y / 2), 0);
			PanelIconHawkeye icon = go.GetComponent<PanelIconHawkeye>();
			if (icon != null)
			{
				icon.F_InitIconHawkeye(pId, m_Info.bank);
				m_Icons.Add(icon);
			}
		}

		private PanelIconHawkeye FindIcon(int pView)
		{
			for (int i = 0; i < m_Icons.Count; i++)
			{
				if (m_Icons[i] != null && m_Icons[i].gameObject.GetInstanceID() == pView)
				{
					return m_Icons[i];
				}
			}
			return null;
		}

		private void ClearIcons()
		{
			for (int i = 0; i < m_Icons.Count; i++)
			{
				if (m_Icons[i] != null)
				{
					Destroy(m_Icons[i].gameObject);
				}
			}
			m_Icons.Clear();
		}

		private void StopPlay()
		{
			CancelInvoke("TickPlayTime");
			ClearIcons();
		}

		private void HideAwards()
		{
			if (m_GoStageAward != null)
			{
				m_GoStageAward.SetActive(false);
			}
			if (m_GoFinishAward != null)
			{
				m_GoFinishAward.SetActive(false);
			}
		}

		private void TickPlayTime()
		{
			if (m_PlaySeconds > 0)
			{
				m_PlaySeconds--;
			}
			ShowTime();
			if (m_PlaySeconds <= 0)
			{
				CancelInvoke("TickPlayTime");
			}
		}

		private void ShowTime()
		{
			if (m_LblTime != null)
			{
				m_LblTime.text = string.Format("{0:D2}:{1:D2}", m_PlaySeconds / 60, m_PlaySeconds % 60);
			}
		}

		private void TickBan()
		{
			m_BanSeconds--;
			ShowBan();
			if (m_BanSeconds <= 0)
			{
				CancelInvoke("TickBan");
			}
		}

		private void ShowBan()
		{
			if (m_GoBan != null)
			{
				m_GoBan.SetActive(m_BanSeconds > 0);
			}
			if (m_LblBan != null)
			{
				m_LblBan.text = m_BanSeconds.ToString();
			}
		}
	}
}
