/*
 * Drives a ring's dragon-potential tab: it lists the potentials as icons, shows the selected one's
 * level, requirements and SP cost, and sends the request to level it up. Awake binds it to the
 * ring model's messages, and skill, SP and level changes re-run the refresh pair
 * UpdatePotentialBtn and UpdatePotentialInfo. F_Init must run first to supply m_Data, and it
 * selects the first potential. F_LevelUp checks player level, prerequisite skill and SP in that
 * order, then LevelUpSkill sends the study request, after a confirm alert if a better book is
 * recommended. The server's result message then plays pooled success or fail effects.
 */
using Core.Panel;
using MU.Tool;
using MU.UI;
using MU.UI.Ring;
using MU.Data.Net;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using MU.UI.EquipMake;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
using MU.Ring;
using MU.Skill;
using MU.Scence.Battle;
using MU.UI.Compound;
using MU.Base.Ring;
using MU.Common;
using UnityEngine;

namespace MU.UI.Ring
{
	public class RingDragonPotentialAdd : BaseTabPanel
	{
		[SerializeField] UISprite m_SkillIcon = null;
		[SerializeField] UILabel m_SkillName = null;
		[SerializeField] UILabel m_SkillLevel = null;
		[SerializeField] UILabel m_CurExplain = null;
		[SerializeField] UILabel m_LevelUpRequire = null;
		[SerializeField] UILabel m_SkilllUpRequire = null;
		[SerializeField] UILabel m_NextExplain = null;
		[SerializeField] UILabel m_UpSP = null;
		[SerializeField] GameObject m_NoStudySkill = null;
		[SerializeField] GameObject m_StudySkill = null;
		[SerializeField] GameObject m_NextSkill = null;
		[SerializeField] GameObject m_FullSkill = null;
		[SerializeField] GameObject m_UpButton = null;
		[SerializeField] GameObject m_LevelUpEffect = null;
		[SerializeField] GameObject m_LevelFailEffect = null;
		[SerializeField] GameObject m_LevelSuccessEffect = null;
		[SerializeField] GameObject m_LevelFailRoot = null;
		[SerializeField] GameObject m_FullEffect = null;
		[SerializeField] RingSkillBook m_RingSkillBook = null;
		[SerializeField] List<PotentialIcon> m_PotentialIconList = null;

		/// <summary>
		/// Ring whose dragon potentials are shown; set by F_Init and read by the refresh and
		/// level-up paths.
		/// </summary>
		private RingData m_Data = null;
		/// <summary>
		/// Selected potential index; -1 means nothing is selected.
		/// </summary>
		private int m_iIndex = -1;
		/// <summary>
		/// Level last shown for the selected potential, compared against the new level to detect
		/// the step onto max level.
		/// </summary>
		private int m_iOldLevel = 0;
		/// <summary>
		/// Lock set for 0.3 seconds after every F_LevelUp call, so repeated clicks inside that
		/// window are ignored.
		/// </summary>
		private bool m_bLevelUp = false;
		/// <summary>
		/// Effect pools, each capped at 5 instances and reused oldest-first.
		/// </summary>
		List<RefineEffect> m_LevelUpEffectList = new List<RefineEffect>();
		List<RefineEffect> m_SuccessEffectList = new List<RefineEffect>();
		List<RefineEffect> m_FailEffectList = new List<RefineEffect>();

		/// <summary>
		/// Init hands the ring model to the base panel before any BindModel call subscribes to its
		/// messages.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			Init(RingMgr.GetInstance().v_model);
			BindModel(EM_RingModelMsg.SkillLevelUp, new StandardDelegate(OnSkillLevelUp));
			BindModel(EM_RingModelMsg.SPChange, new StandardDelegate(OnSPChange));
			BindModel(EM_RingModelMsg.LevelChange, new StandardDelegate(OnLevelChange));
			BindModel(EM_RingModelMsg.RingLevelUpSkill, new StandardDelegate(OnRingLevelUpSkill));
		}

		void OnSkillLevelUp(params object[] p)
		{
			// Unity's bool overload on the component returns false once it is destroyed, so late
			// messages are dropped.
			if (!this)
				return;
			// p[0] is the leveled skill id; the panel refreshes only when that id belongs to this
			// ring's dragon potentials.
			int iSkillId = (int)p[0];
			if (m_Data != null && m_Data.F_HasDragonPotentialSkill(iSkillId))
			{
				UpdatePotentialBtn();
				UpdatePotentialInfo();
			}
		}

		void OnSPChange(params object[] p)
		{
			if (!this)
				return;
			UpdatePotentialBtn();
			UpdatePotentialInfo();
		}

		void OnLevelChange(params object[] p)
		{
			if (!this)
				return;
			UpdatePotentialBtn();
			UpdatePotentialInfo();
		}

		void OnRingLevelUpSkill(params object[] p)
		{
			// p[0] is the result byte, where 0 means success and any other value means failure.
			// The book selection count is refreshed in both cases.
			byte btResult = (byte)p[0];
			if (btResult == 0)
			{
				ShowLevelUpEffect();
			}
			else
			{
				ShowLevelFailEffect();
			}
			m_RingSkillBook.F_UpdateSelNum();
		}

		public void F_SetVisible(bool bVisible)
		{
			gameObject.SetActive(bVisible);
		}

		public void F_Init(RingData Data)
		{
			m_Data = Data;
			UpdatePotentialBtn();
			// Resetting to -1 makes the F_PotentialIconClick(0) below take effect, because that
			// method ignores a click on the already-selected index.
			m_iIndex = -1;
			m_bLevelUp = false;
			m_LevelUpEffect.SetActive(false);
			m_FullEffect.SetActive(false);
			// Cancels pending ResetLevelUp and HideLevelFinishEffect calls, which is why the lock
			// and the full effect are reset by hand above.
			CancelInvoke();
			// With an empty list nothing is selected and the info area is not refreshed.
			if (m_Data.v_DragonPotentialList.Count > 0)
			{
				F_PotentialIconClick(0);
			}
		}

		public void F_PotentialIconClick(int iIndex)
		{
			if (m_iIndex != iIndex)
			{
				m_iIndex = iIndex;
				for (int i = 0; i < m_PotentialIconList.Count; i++)
				{
					if (i == m_iIndex)
					{
						m_PotentialIconList[i].F_Sel(true);
					}
					else
					{
						m_PotentialIconList[i].F_Sel(false);
					}
				}
				if (m_iIndex >= 0)
				{
					RingPotentialData data = m_Data.v_DragonPotentialList[m_iIndex];
					// The old level is synced to the new selection so that switching to an
					// already-maxed potential does not fire the finish effect.
					m_iOldLevel = data.v_iLevel;
				}
				// The book selection is cleared before UpdatePotentialInfo re-initialises the book
				// list with this potential.
				F_ClearSelBook();
				UpdatePotentialInfo();
				m_RingSkillBook.F_ResetBookPos();
			}
		}

		public void F_ClearSelBook()
		{
			m_RingSkillBook.F_ClearSelBook();
		}

		void UpdatePotentialBtn()
		{
			// Icons beyond the list's count are hidden; potentials beyond the number of icons get
			// no icon.
			for (int i = 0; i < m_PotentialIconList.Count; i++)
			{
				if (i < m_Data.v_DragonPotentialList.Count)
				{
					m_PotentialIconList[i].F_Init(i, m_Data.v_DragonPotentialList[i]);
					m_PotentialIconList[i].F_SetVisible(true);
				}
				else
				{
					m_PotentialIconList[i].F_SetVisible(false);
				}
			}
		}

		void UpdatePotentialInfo()
		{
			// An out-of-range index leaves the display unchanged.
			if (m_iIndex >= 0 && m_iIndex < m_Data.v_DragonPotentialList.Count)
			{
				RingPotentialData Data = m_Data.v_DragonPotentialList[m_iIndex];
				if (Data == null)
					return;

				string strIcon = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, m_Data.v_DragonSkillIcon);
				AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SkillIcon, strIcon, false, m_Data.v_DragonSkillIcon);

				m_SkillName.text = m_Data.v_DragonSkillName;
				// Builds NGUI colour-tagged text, for example level 3 of max 10 shows as
				// "Name(3/10)".
				m_SkillLevel.text = "[00c0ff]" + Data.v_PotentialName + "([ffd21c]" + Data.v_iLevel + "[-]/" + Data.v_iLevelMax + ")[-]";
				m_CurExplain.text = Data.v_CurExplain;

				// At max level the next-level block and the up button are hidden and the full
				// block is shown.
				if (Data.v_iLevel >= Data.v_iLevelMax)
				{
					m_StudySkill.SetActive(true);
					m_NoStudySkill.SetActive(false);
					m_NextSkill.SetActive(false);
					m_FullSkill.SetActive(true);
					m_UpButton.SetActive(false);
				}
				else
				{
					int iLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
					// The required player level is coloured red while unmet and green once
					// reached, substituted into the [#s1] placeholder.
					if (iLevel < Data.v_UpNeedLevel)
					{
						m_LevelUpRequire.text = RingText.v_DengjiDaDao.Replace("[#s1]", "[ff0000]" + Data.v_UpNeedLevel + "[-]");						
					}
					else
					{
						m_LevelUpRequire.text = RingText.v_DengjiDaDao.Replace("[#s1]", "[1eff00]" + Data.v_UpNeedLevel + "[-]");
					}

					// A prerequisite skill id of 0 means there is no prerequisite, so the label is
					// blanked.
					if (Data.v_UpNeedSkillId == 0)
					{
						m_SkilllUpRequire.text = string.Empty;
					}
					else
					{
						string skill = RingText.v_JiNengShengDao.Replace("[#s1]", Data.v_UpNeedSkillName);
						if (Data.v_UpSkillLevel >= Data.v_UpNeedSkillLevel)
						{
							skill = skill.Replace("[#s2]", "[1eff00]" + Data.v_UpNeedSkillLevel + "[-]");
						}
						else
						{
							skill = skill.Replace("[#s2]", "[ff0000]" + Data.v_UpNeedSkillLevel + "[-]");
						}
						m_SkilllUpRequire.text = skill;
					}
					m_NextExplain.text = Data.v_NextExplain;
					string spText = string.Empty;
					// SP is shown as have/need, for example have 50 and need 80 gives a red "50"
					// followed by "/80".
					if (RingMgr.GetInstance().v_model.V_HasSp < Data.v_lNeedSp)
					{
						spText = "[ff0000]" + RingMgr.GetInstance().v_model.V_HasSp + "[-]";
					}
					else
					{
						spText = "[1eff00]" + RingMgr.GetInstance().v_model.V_HasSp + "[-]";
					}
					m_UpSP.text = string.Format("{0}/{1}", spText, Data.v_lNeedSp);
					// Level 0 switches to the not-yet-studied view.
					if (Data.v_iLevel == 0)
					{
						m_NoStudySkill.SetActive(true);
						m_StudySkill.SetActive(false);
					}
					else
					{
						m_NoStudySkill.SetActive(false);
						m_StudySkill.SetActive(true);
					}
					m_NextSkill.SetActive(true);
					m_FullSkill.SetActive(false);
					m_UpButton.SetActive(true);
				}

				// The finish effect fires only on the step onto max: the old level was below max
				// and the new level equals it. m_iOldLevel is then updated so it does not repeat.
				if (m_iOldLevel < Data.v_iLevelMax && Data.v_iLevel == Data.v_iLevelMax)
				{
					ShowLevelFinishEffect();
				}
				m_iOldLevel = Data.v_iLevel;

				m_RingSkillBook.F_Init(Data);
			}
		}

		/// <summary>
		/// Failing the level or prerequisite-skill check shows a tip built from a system message
		/// config. Lacking SP opens the acquisition window.
		/// </summary>
		public void F_LevelUp()
		{
			if (!m_bLevelUp)
			{
				if (m_Data != null && m_iIndex >= 0 && m_iIndex < m_Data.v_DragonPotentialList.Count)
				{
					RingPotentialData Data = m_Data.v_DragonPotentialList[m_iIndex];
					int iLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
					if (iLevel >= Data.v_UpNeedLevel)
					{
						if (Data.v_UpNeedSkillId == 0)
						{
							if (RingMgr.GetInstance().v_model.V_HasSp >= Data.v_lNeedSp)
							{
								LevelUpSkill(Data);
							}
							else
							{
								F_ShowWayGet();
							}
						}
						else
						{
							if (Data.v_UpSkillLevel >= Data.v_UpNeedSkillLevel)
							{
								if (RingMgr.GetInstance().v_model.V_HasSp >= Data.v_lNeedSp)
								{
									LevelUpSkill(Data);
								}
								else
								{
									F_ShowWayGet();
								}
							}
							else
							{
								CSystemmessage Config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(142027);
								if (Config != null)
								{
									string strTips = Config.q_system_message.Replace("[#s1]", Data.v_UpNeedSkillName);
									strTips = strTips.Replace("[#s2]", "" + Data.v_UpNeedSkillLevel);
									UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strTips);
								}
							}
						}
					}
					else
					{
						CSystemmessage Config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(142026);
						if (Config != null)
						{
							string strTips = Config.q_system_message.Replace("[#s1]", "" + Data.v_UpNeedLevel);
							UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, strTips);
						}
					}

				}
				m_bLevelUp = true;
				Invoke("ResetLevelUp", 0.3f);
			}
		}

		void F_ShowWayGet()
		{
			// The window is filled in its open callback, using the string value of a global config
			// entry.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinWayGetItem, true, (Core.Panel.BaseWindow win) =>
			{
				WinWayGetItem window = win as WinWayGetItem;
				if (window)
				{
					CGlobal Config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1040);
					if (Config != null)
					{
						window.F_InitWay(Config.q_string_value);
					}
				}
			});
		}

		void LevelUpSkill(RingPotentialData Data)
		{
			if (Data == null)
				return;
			// Rates are in hundredths of a percent: the base rate plus the selected book's rate.
			// The alert divides by 100, so 10000 reads as 100%.
			int iSuccessAddNum = Data.v_UpRate;
			if (Data.v_SelUpBook != null)
			{
				iSuccessAddNum += Data.v_SelUpBook.m_Rate;
			}

			// The request proceeds when no book is required, the total rate is exactly 10000, or
			// the selected book's count is enough. Otherwise the selected book's acquisition tip
			// is shown, and with no book selected nothing happens.
			if (!Data.v_bMustBook || iSuccessAddNum == 10000 || (Data.v_bMustBook && Data.v_SelUpBook != null && Data.v_SelUpBook.V_NumEnough))
			{
				// If a recommended book offers a higher rate, a confirm alert shows both rates.
				// The request is sent only when param[0] is true.
				if (Data.v_RecommendBook != null && Data.v_RecommendRate > iSuccessAddNum)
				{
					UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (Core.Panel.BaseAlert view) =>
					{
						SystemTwoAlert systemAlert = view as SystemTwoAlert;
						if (systemAlert != null)
						{
							string strText = string.Empty;
							CSystemmessage Config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(142036);
							if (Config != null)
							{
								strText = Config.q_system_message.Replace("[#s1]", "" + iSuccessAddNum / 100 + "%");
								CPackItem item = new CPackItem(Data.v_RecommendBook.m_RateItem);
								strText = strText.Replace("[#s2]", "" + Data.v_RecommendBook.m_NeedNum);
								strText = strText.Replace("[#i1]", string.Format(Util.GetColorStr(item.V_Cfg.q_quality_lv), item.V_Cfg.q_name));
								// For example, an up rate of 3000 plus a book rate of 5000 gives
								// 8000, shown as "80%". Sums above 10000 are clamped, and the
								// integer division truncates, so 4550 shows as 45%.
								long recommendRate = Data.v_UpRate + Data.v_RecommendBook.m_Rate;
								if (recommendRate > 10000)
								{
									recommendRate = 10000;
								}
								recommendRate = recommendRate / 100;
								strText = strText.Replace("[#s3]", "" + recommendRate + "%");
							}
							systemAlert.F_Refresh(strText, string.Empty, RingText.v_JiXuShengJi, string.Empty);
						}
					}, (EM_AlertType type, object[] param) =>
					{
						if (param != null && param.Length > 0 && (bool)param[0])
						{
							if (Data.v_SelUpBook == null)
							{
								// Item id 0 is sent when no book is selected.
								SkillMgr.GetInstance().V_SkillLogic.F_ReqStudySkill((int)EM_SkillType.Pasitive, Data.v_iSkillModelId, 0);
							}
							else
							{
								SkillMgr.GetInstance().V_SkillLogic.F_ReqStudySkill((int)EM_SkillType.Pasitive, Data.v_iSkillModelId, Data.v_SelUpBook.m_RateItem.itemModelId);
							}
						}
					}, true);
				}
				else
				{
					if (Data.v_SelUpBook == null)
					{
						SkillMgr.GetInstance().V_SkillLogic.F_ReqStudySkill((int)EM_SkillType.Pasitive, Data.v_iSkillModelId, 0);
					}
					else
					{
						SkillMgr.GetInstance().V_SkillLogic.F_ReqStudySkill((int)EM_SkillType.Pasitive, Data.v_iSkillModelId, Data.v_SelUpBook.m_RateItem.itemModelId);
					}
				}
			}
			else
			{
				if (Data.v_SelUpBook != null)
				{
					CPackItem item = new CPackItem(Data.v_SelUpBook.V_RateItem);
					UtilTip.F_ShowTip(item, new object[] { EM_ItemTipType.WaysForAchieving });
				}
			}
		}

		void ResetLevelUp()
		{
			m_bLevelUp = false;
		}

		/// <summary>
		/// Each pool creates up to 5 instances; after that the oldest is moved to the end and
		/// replayed. The success effect is parented under the same root as the fail effect.
		/// </summary>
		public void ShowLevelUpEffect()
		{
			if (m_LevelUpEffectList.Count < 5)
			{
				GameObject Go = GameObject.Instantiate(m_LevelUpEffect);
				Go.transform.parent = m_SkillIcon.transform;
				Go.transform.localPosition = Vector3.zero;
				Go.transform.localRotation = Quaternion.identity;
				Go.transform.localScale = Vector3.one;
				RefineEffect Effect = Go.GetComponent<RefineEffect>();
				Effect.F_Show();
				m_LevelUpEffectList.Add(Effect);
			}
			else
			{
				RefineEffect Effect = m_LevelUpEffectList[0];
				m_LevelUpEffectList.RemoveAt(0);
				m_LevelUpEffectList.Add(Effect);
				Effect.F_Show();
			}

			if (m_SuccessEffectList.Count < 5)
			{
				GameObject Go = GameObject.Instantiate(m_LevelSuccessEffect);
				Go.transform.parent = m_LevelFailRoot.transform;
				Go.transform.localPosition = Vector3.zero;
				Go.transform.localRotation = Quaternion.identity;
				Go.transform.localScale = Vector3.one;
				RefineEffect Effect = Go.GetComponent<RefineEffect>();
				Effect.F_Show();
				m_SuccessEffectList.Add(Effect);
			}
			else
			{
				RefineEffect Effect = m_SuccessEffectList[0];
				m_SuccessEffectList.RemoveAt(0);
				m_SuccessEffectList.Add(Effect);
				Effect.F_Show();
			}
		}

		public void ShowLevelFailEffect()
		{
			if (m_FailEffectList.Count < 5)
			{
				GameObject Go = GameObject.Instantiate(m_LevelFailEffect);
				Go.transform.parent = m_LevelFailRoot.transform;
				Go.transform.localPosition = Vector3.zero;
				Go.transform.localRotation = Quaternion.identity;
				Go.transform.localScale = Vector3.one;
				RefineEffect Effect = Go.GetComponent<RefineEffect>();
				Effect.F_Show();
				m_FailEffectList.Add(Effect);
			}
			else
			{
				RefineEffect Effect = m_FailEffectList[0];
				m_FailEffectList.RemoveAt(0);
				m_FailEffectList.Add(Effect);
				Effect.F_Show();
			}
		}

		void ShowLevelFinishEffect()
		{
			// Skipped while the effect is already showing; it hides itself after 1 second.
			if (!m_FullEffect.activeSelf)
			{
				m_FullEffect.SetActive(true);
				Invoke("HideLevelFinishEffect", 1.0f);
			}
		}

		void HideLevelFinishEffect()
		{
			m_FullEffect.SetActive(false);
		}
	}
}
