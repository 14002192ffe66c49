/*
 * Drives an in-dungeon detail panel with a title, an objective label, a detail label and a
 * countdown, for several dungeon modes. Each public F_Refresh method takes a server message or
 * model data, chooses one of four child nodes through ShowNode, fills the labels from the dungeon
 * config found by module id, and then starts or keeps a repeating TimerHeap countdown whose handle
 * is kept in m_Timer. OnTimer lowers m_CDCoolDown by one on each tick, rewrites the label, runs
 * the Angmar threshold check and the encourage-buff refresh, and stops the countdown through
 * clear() once it reaches zero. The trial-boss path also runs a per-round timer, round tips and a
 * sliding evaluation badge, chained through MonoBehaviour Invoke calls that share m_CurObj and
 * m_bFirst. Daily dungeons parse target strings from config into kill records and need-kill
 * limits, which are stored in fields that F_RefreshDetail reads back.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using System.Collections.Generic;
using System;
using MU.Common;
using MU.Define;
using MU.Effect;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using Core.Asset;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The timer handles m_Timer, m_TryTimer and m_TipTimer use 0 to mean no timer. clear,
	/// OnTryTimerComplete and OnTipTimerComplete delete the timer and set the field back to 0, and
	/// the checks for 0 elsewhere depend on that reset to decide whether to start a new timer.
	/// </summary>
	public class PanelDungeonDetail : Core.Panel.BaseTabPanel
	{
		/// <summary>
		/// Selects which of the four detail child objects ShowNode leaves active; each value
		/// matches exactly one GameObject field below.
		/// </summary>
		private enum EM_NODE
		{
			NODE_NORMAL = 0,
			NODE_GUILDBATTLE = 1,
			NODE_RINGDUNGEON = 2,
			NODE_MATERIALDUNGEON = 3,
		}

		[SerializeField]
		private UILabel m_LblTarget;

		[SerializeField]
		private UILabel m_LblDetail;

		[SerializeField]
		private UILabel m_LblCountDown;

		[SerializeField]
		private GameObject m_goCountDown;

		[SerializeField]
		private UILabel m_title;

		[SerializeField]
		private TweenScale m_tweenScale;

		[SerializeField]
		private GameObject m_goNormalDungeonDetail;

		[SerializeField]
		private GameObject m_goGuildBattleDetail;

		[SerializeField]
		private GameObject m_goRingDungeonDetail;

		[SerializeField]
		private GameObject m_goMaterialDungeon;

		[SerializeField]
		private UILabel m_SelfResoure;

		[SerializeField]
		private UILabel m_EnemyResoure;

		[SerializeField]
		private GameObject m_bgsprite;

		[SerializeField]
		private UILabel m_LblMaterialDungeonDetail;

		[SerializeField]
		private UILabel m_LblRingDungeonDetail;

		[SerializeField]
		private GameObject m_spRingIcon;

		[SerializeField]
		private GameObject m_PassObj;

		[SerializeField]
		private UISprite m_PassEval;

		[SerializeField]
		private UILabel m_PassDesc;

		[SerializeField]
		private GameObject m_EvaEff;

		[SerializeField]
		private UILabel m_RoundTip;

		[SerializeField]
		private GameObject m_PassObj1;

		[SerializeField]
		private UISprite m_PassEval1;

		[SerializeField]
		private UILabel m_PassDesc1;

		/// <summary>
		/// Off-screen start point for the evaluation badges; F_ResetAnimation and F_ResetAnimation1
		/// park them here, and F_ShowMoveAnimation tweens in from it.
		/// </summary>
		private Vector3 frompos = new Vector3(2100f, 0f, 0f);

		/// <summary>
		/// Scale the badges start at before F_ShowMoveAnimation1 shrinks them back to 1.
		/// </summary>
		private Vector3 fromscale = Vector3.one * 1.5f;

		/// <summary>
		/// Seconds left on the main countdown. OnTimer subtracts one per tick, and a negative value
		/// makes each refresh hide the countdown object.
		/// </summary>
		private int m_CDCoolDown;

		/// <summary>
		/// Round time limit for the trial boss, counted down by OnTryTimer and shown in m_PassDesc
		/// while m_bFirst is set.
		/// </summary>
		private int m_RemainTime;

		private uint m_TryTimer;

		private uint m_TipTimer;

		/// <summary>
		/// Last round number for which a round tip was shown, so the tip appears once per round
		/// change.
		/// </summary>
		private int m_CurRound;

		/// <summary>
		/// Appraise value the boss effect was last played for; when it differs, m_IsPlayEff is
		/// cleared so the effect is played again.
		/// </summary>
		private int m_CurBossAppRaise;

		private uint m_Timer;

		/// <summary>
		/// Last appraise shown by the break animation. It starts at 1, and F_ResetAnimation and
		/// OnEventDungeonStartCountDownOver put it back to 1, so a first appraise of 1 triggers
		/// nothing.
		/// </summary>
		private int m_CurAppraise = 1;

		/// <summary>
		/// Set once F_ShowBossEff has been called for the current final-round appraise, so
		/// refreshes do not stack effects.
		/// </summary>
		private bool m_IsPlayEff;

		/// <summary>
		/// Set by ShowRoundTip when the final round is reached. While it is set, no more round tips
		/// are scheduled until the start-countdown-over event clears it.
		/// </summary>
		private bool m_IsBoss;

		/// <summary>
		/// Monster id and kill target read from global config for daily group 75; m_MaxNeedKill is
		/// also the shared target for groups 73 and 77.
		/// </summary>
		private int m_LeadMonsterId;

		private int m_MaxNeedKill;

		private int m_BattleResoure;

		/// <summary>
		/// Need-kill count for each monster model id, filled for daily group 76 and read by
		/// F_RefreshDetail.
		/// </summary>
		private Dictionary<int, int> m_DicMaxNeedKill = new Dictionary<int, int>();

		/// <summary>
		/// Reads the guild battle resource cap from global config the first time and caches it in
		/// m_BattleResoure. Because 0 is the "not loaded" mark, a configured value of 0 is read
		/// again on every access.
		/// </summary>
		private int m_GuildBattleResoure
		{
			get
			{
				if (this.m_BattleResoure == 0)
				{
					this.m_BattleResoure = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(531).q_int_value;
				}
				return this.m_BattleResoure;
			}
		}

		private int m_maxExp;

		/// <summary>
		/// Holds the last combo value sent to angmarComboTip, so the same combo is not shown twice
		/// in a row.
		/// </summary>
		private int m_preScore;

		/// <summary>
		/// Highest Angmar total seen so far; the score tween plays only when a new total is higher
		/// than this.
		/// </summary>
		private int m_preTotalScore;

		/// <summary>
		/// Dungeon config of the current Angmar run, kept for its q_finish_countdown when
		/// checkAngmar opens the quit notice.
		/// </summary>
		private CDungeonBase m_angmarBase;

		/// <summary>
		/// Config of the last dungeon shown by F_RefreshDetail or F_RefreshMaterialDungeon;
		/// F_RefreshPersonal does nothing while it is null.
		/// </summary>
		private CDungeonBase m_base;

		/// <summary>
		/// Badge object that the two move-animation steps tween: m_PassObj for the countdown intro,
		/// m_PassObj1 for an appraise change.
		/// </summary>
		private GameObject m_CurObj;

		/// <summary>
		/// Gate for the trial-boss badge text. It is cleared by F_ResetAnimation and set once the
		/// badge is in place (F_ResetInitPos or HideEvaEff). While it is false, m_PassDesc is not
		/// rewritten and no break animation starts.
		/// </summary>
		private bool m_bFirst;

		/// <summary>
		/// Registers for ring-animation, start-countdown-over and socket-connect events, binds to
		/// the team model so a member-list change recomputes the team bonus, and fills the normal
		/// detail once straight away.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			m_preScore = 0;
			EventMgr.GetInstance().AddEventHandler(EM_EventType.RingDungeonAnimationState.ToString(), new StandardDelegate(this.OnEventRingDungeonAnimationFinish));
			EventMgr.GetInstance().AddEventHandler(EM_EventType.DungeonStartCountDownOver.ToString(), new StandardDelegate(this.OnEventDungeonStartCountDownOver));
			EventMgr.GetInstance().AddEventHandler(EM_EventType.SocketConnect.ToString(), new StandardDelegate(this.OnEventConnect));
			this.Init(TeamMgr.GetInstance().V_Model);
			this.BindModel(EM_Team.RefreshMemberList, new StandardDelegate(this.RefreshDungeonNormalDetail));
			this.RefreshDungeonNormalDetail(new object[0]);
		}

		private void OnEventRingDungeonAnimationFinish(params object[] e)
		{
			// The event sender passes the visibility flag as its first argument; Unity's
			// overloaded null check guards against a destroyed panel or icon.
			bool showIcon = (bool)e[0];
			if (this != null && m_spRingIcon != null)
			{
				m_spRingIcon.gameObject.SetActive(showIcon);
			}
		}

		private void OnEventConnect(params object[] e)
		{
			// After a reconnect the refresh is deferred through TimerHeap rather than run at once,
			// so the bonus text is rebuilt from the team and buff data that are current by then.
			TimerHeap.AddTimer(1000u, 0, delegate
			{
				this.RefreshDungeonNormalDetail(new object[0]);
			}, 0);
		}

		private void Update()
		{
		}

		public void F_RefreshRingDungeon(ResRingDungeonMessage msg)
		{
			this.ShowNode(EM_NODE.NODE_RINGDUNGEON);
			CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(msg.moduleId);
			this.m_bgsprite.SetActive(false);
			if (cDungeonBase != null)
			{
				this.m_title.text = cDungeonBase.q_name;
				// Config text stores line breaks as the two characters backslash and n; they are
				// turned into real newlines here and in every other config text in this file.
				this.m_LblRingDungeonDetail.text = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				CChapter cChapter = DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(msg.chapterId);
				if (cChapter != null)
				{
					CRing cRing = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(cChapter.q_ring);
					if (cRing != null)
					{
						// The icon path comes from dungeon chapter to ring to ring icon; any
						// missing link leaves the previous icon in place.
						string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RingIcon, cRing.q_icon);
						UITexture tex = this.m_spRingIcon.GetComponent<UITexture>();
						if (tex == null)
						{
							tex = this.m_spRingIcon.AddComponent<UITexture>();
						}
						// The asset loads asynchronously and the callback sets the texture only if
						// the result is a Texture2D, so a failed load keeps the old texture.
						AssetManager.GetInstance().F_GetAsset(iconPath, delegate(UnityEngine.Object go)
						{
							Texture2D texture2D = go as Texture2D;
							if (texture2D != null)
							{
								tex.mainTexture = texture2D;
							}
						}, typeof(Texture2D), true, false, false, false, false, false);
					}
				}
			}
			this.m_CDCoolDown = msg.endTime;
			if (this.m_CDCoolDown < 0)
			{
				this.m_goCountDown.SetActive(false);
			}
			else
			{
				// The countdown is shown only while no DungeonStartCountDown alert is open, so the
				// two timers are not displayed together.
				this.m_goCountDown.SetActive(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) == null);
				this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
				// Any running countdown timer is deleted first, so repeated ring messages do not
				// add extra one-second ticks.
				if (this.m_Timer > 0u)
				{
					TimerHeap.DelTimer(this.m_Timer);
				}
				this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
			}
		}

		/// <summary>
		/// Resets the trial-boss trackers when the start countdown ends, so the first round tip,
		/// appraise change and boss effect of the new run are detected afresh.
		/// </summary>
		private void OnEventDungeonStartCountDownOver(params object[] args)
		{
			this.m_IsPlayEff = false;
			this.m_IsBoss = false;
			this.m_CurRound = 0;
			this.m_CurAppraise = 1;
			this.m_CurBossAppRaise = 0;
		}

		/// <summary>
		/// Fills the normal node for an Angmar run: title with line number, score progress, stage
		/// and reward experience, then the countdown and a combo tip. The clear() at the start
		/// stops any running countdown, so the AddTimer below does not run twice.
		/// </summary>
		public void F_RefreshAngmarInfo(AngmarData pData)
		{
			this.ShowNode(EM_NODE.NODE_NORMAL);
			if (pData != null)
			{
				this.clear();
				CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pData.v_baseId);
				this.m_angmarBase = cDungeonBase;
				if (cDungeonBase != null)
				{
					this.m_LblTarget.text = string.Empty;
					this.m_LblDetail.text = string.Empty;
					this.m_bgsprite.SetActive(true);
					this.m_title.text = cDungeonBase.q_name + string.Format(Localization.Get("script_PanelDungeonDetail_desc0"), pData.v_line);
					CAngemaReward cAngemaReward = DBMgr.GetInstance().V_AngmarConfigDB.F_GetAngmarExpInfo(pData.v_totlePoint);
					string scoreText = string.Empty;
					string rewardExpText = string.Empty;
					// The score label's scale tween replays only when the total rises above the
					// highest total seen so far.
					if (pData.v_totlePoint > this.m_preTotalScore)
					{
						this.m_preTotalScore = pData.v_totlePoint;
						this.m_tweenScale.ResetToBeginning();
						this.m_tweenScale.PlayForward();
					}
					if (cAngemaReward != null)
					{
						long p = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
						long p2 = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
						CCharacter cCharacter = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel((int)p, (int)p2);
						scoreText = string.Format(Localization.Get("design_PanelDungeonDetail_Angma1"), pData.v_totlePoint, cAngemaReward.q_score);
						// Reward experience is the tier's q_exp multiplied by the q_rexp of the
						// character row for the player's job and level, and the product is
						// computed as long.
						rewardExpText = string.Format(Localization.Get("design_PanelDungeonDetail_Angma2"), Util.F_Num2String(cAngemaReward.q_exp * (long)cCharacter.q_rexp));
					}
					else
					{
						scoreText = Localization.Get("design_PanelDungeonDetail_Angma3");
						rewardExpText = Localization.Get("design_PanelDungeonDetail_Angma4");
					}
					this.m_LblTarget.text = cDungeonBase.q_complete_target.Replace("\\n", "\n");
					// The stage shown is one above the index returned for the reward tier and is
					// capped at the tier count; for example, index 4 with 4 tiers gives 5, which
					// is shown as 4/4.
					int stageNum = DBMgr.GetInstance().V_AngmarConfigDB.F_GetAngmarStage(cAngemaReward) + 1;
					int stageCount = DBMgr.GetInstance().V_AngmarConfigDB.F_GetExpCount();
					this.m_LblDetail.text = string.Format(Localization.Get("design_PanelDungeonDetail_Angma"), new object[]
					{
						(stageNum > stageCount) ? stageCount : stageNum,
						stageCount,
						scoreText,
						rewardExpText
					});
					this.m_CDCoolDown = pData.v_endTime;
					if (this.m_CDCoolDown < 0)
					{
						this.m_goCountDown.SetActive(false);
					}
					else
					{
						this.m_goCountDown.SetActive(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) == null);
						this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
						this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
					}
				}
				this.angmarComboTip(pData);
			}
		}

		/// <summary>
		/// Shows a combo tip each time a positive combo differs from the last one shown; the
		/// extra-experience argument is passed only from a combo of 3 upward, and lower combos pass
		/// an empty string.
		/// </summary>
		private void angmarComboTip(AngmarData pData)
		{
			this.ShowNode(EM_NODE.NODE_NORMAL);
			if (pData != null && pData.v_combo > 0 && this.m_preScore != pData.v_combo)
			{
				this.m_preScore = pData.v_combo;
				if (pData.v_combo >= 3)
				{
					UIManager.GetInstance().F_ShowTips(EM_TipsType.AngmarCombo, new object[]
					{
						string.Empty + pData.v_combo,
						pData.v_extraExp
					}, false, true);
				}
				else
				{
					UIManager.GetInstance().F_ShowTips(EM_TipsType.AngmarCombo, new object[]
					{
						string.Empty + pData.v_combo,
						string.Empty
					}, false, true);
				}
			}
		}

		/// <summary>
		/// Replaces the labels with the generic personal-dungeon target text under the last
		/// dungeon's title; it does nothing until F_RefreshDetail or F_RefreshMaterialDungeon has
		/// set m_base.
		/// </summary>
		public void F_RefreshPersonal()
		{
			if (this.m_base == null)
			{
				return;
			}
			this.m_bgsprite.SetActive(true);
			string targetText = Localization.Get("design_Dungeon_Desc6");
			this.m_LblTarget.text = targetText;
			this.m_LblDetail.text = string.Empty;
			this.m_title.text = this.m_base.q_name;
		}

		public void F_RefreshMaterialDungeon(ResEquipRefineMessage msg)
		{
			this.ShowNode(EM_NODE.NODE_MATERIALDUNGEON);
			this.m_base = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(msg.moduleId);
			// The needed anger value is the second '_' field of q_complete; for example, "A_50"
			// gives 50, and an angerValue of 30 then picks the CountEnough_False text showing 30
			// and 50.
			int needValue = int.Parse(this.m_base.q_complete.Split(new char[]
			{
				'_'
			})[1]);
			string detailText = string.Format(Localization.Get("design_PanelDungeonDetail_material"), (msg.angerValue < needValue) ? string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_False"), msg.angerValue, needValue) : string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_True"), msg.angerValue, needValue));
			this.m_title.text = this.m_base.q_name;
			this.m_LblMaterialDungeonDetail.text = detailText;
			// clear() stops the previous countdown before the new one is started below.
			this.clear();
			this.m_CDCoolDown = msg.endTime;
			if (this.m_CDCoolDown < 0)
			{
				this.m_goCountDown.SetActive(false);
			}
			else
			{
				this.m_goCountDown.SetActive(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) == null);
				this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
				if (this.m_Timer > 0u)
				{
					TimerHeap.DelTimer(this.m_Timer);
				}
				this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
			}
		}

		/// <summary>
		/// Builds the normal-dungeon bonus line only for PVE dungeons whose config has an encourage
		/// buff. It is also called on team changes, on reconnect and from F_RefreshDetail, and
		/// CheckErMoBuff repeats the same steps on each tick.
		/// </summary>
		private void RefreshDungeonNormalDetail(params object[] args)
		{
			if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.PVEDungeon)
			{
				return;
			}
			CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId);
			if (cDungeonBase != null && cDungeonBase.q_encourage > 0)
			{
				int encourageStacks = 0;
				int expBuffAdd = this.GetExpBuffAdd();
				List<CBuffItem> v_BuffList = BattleMgr.GetInstance().V_UserModel.V_BuffList;
				if (v_BuffList != null && v_BuffList.Count > 0)
				{
					for (int i = 0; i < v_BuffList.Count; i++)
					{
						// Only the first buff whose model id matches q_encourage counts; its
						// overlay count is the stack number.
						if (cDungeonBase.q_encourage == v_BuffList[i].V_ModelID)
						{
							encourageStacks = v_BuffList[i].V_OverLay;
							break;
						}
					}
				}
				// Each encourage stack is worth 10%, so 3 stacks show a green "30%". The
				// [rrggbb]...[-] wrappers are NGUI label colour tags.
				string encourageText = (encourageStacks > 0) ? string.Format("[1eff00]{0}%[-]", 10 * encourageStacks) : Localization.Get("script_PanelDungeonDetail_desc1");
				string expText = (expBuffAdd > 0) ? string.Format("[1eff00]{0}%[-]", expBuffAdd) : Localization.Get("script_PanelDungeonDetail_desc2");
				int nearTeammateCount = 0;
				using (List<TeamMemberInfo>.Enumerator enumerator = TeamMgr.GetInstance().V_Model.V_TeamMember.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TeamMemberInfo current = enumerator.Current;
						// Counts online team members other than the player that
						// WinTeam.IsNearTeammate accepts.
						if (current.memberid != BattleMgr.GetInstance().V_UserModel.V_ID && current.isonline > 0 && WinTeam.IsNearTeammate(current))
						{
							nearTeammateCount++;
						}
					}
				}
				// In a team, each nearby teammate adds 10%: 2 give a green "20%", and 0 gives a
				// red "0%". Outside a team the localized no-team text is shown.
				string teamText = (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TEAMID) > 0L) ? string.Format((nearTeammateCount < 1) ? "[ff0000]{0}%[-]" : "[1eff00]{0}%[-]", nearTeammateCount * 10) : Localization.Get("script_PanelDungeonDetail_desc3");
				this.m_LblDetail.text = string.Format(Localization.Get("design_PanelDungeonDetail_normal_detail"), new object[]
				{
					encourageText,
					expText,
					teamText
				});
			}
		}

		/// <summary>
		/// Main refresh for most dungeon types. It picks target and detail texts by pInfo.type and,
		/// for type 3, by the config's q_group, writes both labels at the end, then restarts the
		/// countdown. If the config is missing it returns early and leaves both labels empty.
		/// </summary>
		public void F_RefreshDetail(DungeonBean pInfo)
		{
			this.ShowNode(EM_NODE.NODE_NORMAL);
			this.m_bgsprite.SetActive(true);
			this.m_LblDetail.text = string.Empty;
			this.m_LblTarget.text = string.Empty;
			CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pInfo.moduleId);
			this.m_base = cDungeonBase;
			if (cDungeonBase == null)
			{
				return;
			}
			this.m_title.text = cDungeonBase.q_name;
			// Stops the old countdown, so the AddTimer at the end of this method does not add a
			// second tick.
			this.clear();
			if (pInfo.type == 3)
			{
				// While the dungeon runs (endTime > 0) the parse is applied to a clone rather than
				// to pInfo; in both cases it also sets m_MaxNeedKill, m_LeadMonsterId and
				// m_DicMaxNeedKill, which the type 3 branches below read.
				if (pInfo.endTime > 0)
				{
					DungeonBean dungeonBean = pInfo.Clone();
					if (dungeonBean != null)
					{
						this.ParseDailyDungeonTarget(ref dungeonBean);
					}
				}
				else
				{
					this.ParseDailyDungeonTarget(ref pInfo);
				}
			}
			string detailText = string.Empty;
			string targetText = string.Empty;
			switch (pInfo.type)
			{
			case 1:
				// The team or solo template is chosen from the TEAMID property; both receive
				// rounds, max rounds, kill count and formatted reward experience.
				targetText = string.Format((BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TEAMID) > 0L) ? Localization.Get("design_PanelDungeonDetail_normal_Team") : Localization.Get("design_PanelDungeonDetail_normal"), new object[]
				{
					pInfo.rounds,
					pInfo.maxRounds,
					pInfo.killMonsterCount,
					Util.F_Num2String(pInfo.rewardExp)
				});
				// Labels were blanked above, so RefreshDungeonNormalDetail writes the bonus line
				// into m_LblDetail and it is read back here, because the label is overwritten
				// again at the end. If that method returns early, the detail stays empty.
				this.RefreshDungeonNormalDetail(new object[0]);
				detailText = this.m_LblDetail.text;
				break;
			case 8:
			case 36:
				targetText = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				detailText = cDungeonBase.q_complete_describe.Replace("\\n", "\n");
				break;
			case 18:
				targetText = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				detailText = cDungeonBase.q_complete_describe.Replace("\\n", "\n");
				break;
			case 14:
				targetText = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				detailText = cDungeonBase.q_complete_describe.Replace("\\n", "\n");
				break;
			// Guild party: the config describe text is itself a format string that takes the
			// reward experience and points, each replaced by a localized placeholder text while it
			// is zero.
			case 26:
			{
				targetText = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				string expText = string.Empty;
				if (pInfo.rewardExp > 0L)
				{
					expText = Util.F_Num2String(pInfo.rewardExp);
				}
				else
				{
					expText = Localization.Get("guildParty_Tip1");
				}
				string pointText = string.Empty;
				if (pInfo.gainPoints > 0)
				{
					pointText = pInfo.gainPoints.ToString();
				}
				else
				{
					pointText = Localization.Get("guildParty_Tip2");
				}
				string describe = string.Format(cDungeonBase.q_complete_describe, expText, pointText);
				detailText = describe.Replace("\\n", "\n");
				break;
			}
			case 3:
				switch (cDungeonBase.q_group)
				{
				case 69:
				case 70:
				{
					string bossKillText = string.Empty;
					// Only records whose monster config has q_monster_type 3 are listed. The key
					// suffix comes from bool.ToString(), so 1 of 2 kills selects
					// "design_PanelDungeonDetail_CountEnough_False" and 2 of 2 selects the "_True"
					// text.
					for (int i = 0; i < pInfo.records.Count; i++)
					{
						CMonster cMonster = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[i].monsterModelId, EM_MonsterType.None);
						if (cMonster != null && cMonster.q_monster_type == 3)
						{
							string p = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.records[i].deadCount >= pInfo.records[i].totleCount).ToString()), pInfo.records[i].deadCount, pInfo.records[i].totleCount);
							bossKillText += string.Format(Localization.Get("design_PanelDungeonDetail_BOSSKill"), cMonster.q_name, p);
						}
					}
					targetText = Localization.Get("design_PanelDungeonDetail_BOSS") + bossKillText;
					detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				case 71:
				case 72:
				{
					string bossKillText = string.Empty;
					for (int j = 0; j < pInfo.records.Count; j++)
					{
						CMonster cMonster2 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[j].monsterModelId, EM_MonsterType.None);
						if (cMonster2 != null && cMonster2.q_monster_type == 3)
						{
							string p2 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.records[j].deadCount >= pInfo.records[j].totleCount).ToString()), pInfo.records[j].deadCount, pInfo.records[j].totleCount);
							bossKillText += string.Format(Localization.Get("design_PanelDungeonDetail_BOSSKill"), cMonster2.q_name, p2);
						}
					}
					targetText = Localization.Get("design_PanelDungeonDetail_BOSS") + bossKillText;
					detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				case 73:
				{
					string monsterKillText = string.Empty;
					for (int k = 0; k < pInfo.records.Count; k++)
					{
						CMonster cMonster3 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[k].monsterModelId, EM_MonsterType.None);
						// Every record with a monster config is compared with the single
						// m_MaxNeedKill set while parsing group 73, not with its own total count.
						if (cMonster3 != null)
						{
							string p3 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.records[k].deadCount >= this.m_MaxNeedKill).ToString()), pInfo.records[k].deadCount, this.m_MaxNeedKill);
							monsterKillText += string.Format("{0} {1} \n", cMonster3.q_name, p3);
						}
					}
					targetText = string.Format(Localization.Get("design_PanelDungeonDetail_Monster1"), monsterKillText);
					detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				case 74:
				{
					string pointsText = string.Empty;
					for (int l = 0; l < pInfo.records.Count; l++)
					{
						CMonster cMonster4 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[l].monsterModelId, EM_MonsterType.None);
						if (cMonster4 != null)
						{
							pointsText += string.Format(Localization.Get("design_PanelDungeonDetail_Monster2Kill"), cMonster4.q_name, pInfo.records[l].currentPoints);
						}
					}
					// The overall line compares gained and required points before the clamp; for
					// example, 120 of 100 shows "120/100" as enough, and gainPoints is then stored
					// as 100.
					string p4 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.gainPoints >= pInfo.completePoints).ToString()), pInfo.gainPoints, pInfo.completePoints);
					pInfo.gainPoints = ((pInfo.gainPoints < pInfo.completePoints) ? pInfo.gainPoints : pInfo.completePoints);
					targetText = string.Format(Localization.Get("design_PanelDungeonDetail_Monster2"), p4);
					detailText = cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				case 75:
				{
					int deadSum = 0;
					int countSum = 0;
					for (int m = 0; m < pInfo.records.Count; m++)
					{
						deadSum += pInfo.records[m].deadCount;
						countSum += pInfo.records[m].totleCount;
					}
					// Progress uses the lead monster id and the server's truly-dead and
					// truly-total counts. If the lead monster has no config, both texts stay
					// empty.
					CMonster cMonster5 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(this.m_LeadMonsterId, EM_MonsterType.None);
					if (cMonster5 != null)
					{
						string p5 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.trulyDeadCount >= pInfo.trulyTotleCount).ToString()), pInfo.trulyDeadCount, pInfo.trulyTotleCount);
						string p6 = string.Format(Localization.Get("design_PanelDungeonDetail_Monster4Kill"), cMonster5.q_name, p5);
						targetText = string.Format(Localization.Get("design_PanelDungeonDetail_Monster3"), p6);
						detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					}
					break;
				}
				case 76:
				{
					string monsterKillText = string.Empty;
					for (int n = 0; n < pInfo.records.Count; n++)
					{
						CMonster cMonster6 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[n].monsterModelId, EM_MonsterType.None);
						if (cMonster6 != null)
						{
							// A monster missing from the need-kill map gets a target of 0, so any
							// dead count shows as enough.
							int needKill = 0;
							if (this.m_DicMaxNeedKill.ContainsKey(pInfo.records[n].monsterModelId))
							{
								needKill = this.m_DicMaxNeedKill[pInfo.records[n].monsterModelId];
							}
							string p7 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.records[n].deadCount >= needKill).ToString()), pInfo.records[n].deadCount, needKill);
							monsterKillText += string.Format(Localization.Get("design_PanelDungeonDetail_Monster4Kill"), cMonster6.q_name, p7);
						}
					}
					// A negative endTime replaces the per-monster list with the generic group 76
					// target text; the same rule applies to group 77 below.
					if (pInfo.endTime < 0)
					{
						targetText = Localization.Get("design_PanelDungeonDetail_Monster4");
					}
					else
					{
						targetText = monsterKillText;
					}
					detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				case 77:
				{
					int killCount = 0;
					string empty = string.Empty;
					string empty2 = string.Empty;
					for (int recordIdx = 0; recordIdx < pInfo.records.Count; recordIdx++)
					{
						CMonster cMonster7 = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(pInfo.records[recordIdx].monsterModelId, EM_MonsterType.None);
						// Monsters with q_ai_level 7 are listed one by one against their own
						// totals. Kills of all other monsters are added into killCount, and empty2
						// is rebuilt each time, so it ends up holding the full sum; for example, 3
						// and 4 kills against a target of 10 give "7/10", not enough.
						if (cMonster7 != null && cMonster7.q_ai_level == 7)
						{
							string p8 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (pInfo.records[recordIdx].deadCount >= pInfo.records[recordIdx].totleCount).ToString()), pInfo.records[recordIdx].deadCount, pInfo.records[recordIdx].totleCount);
							empty += string.Format(Localization.Get("design_PanelDungeonDetail_Monster5Kill"), cMonster7.q_name, p8);
						}
						else
						{
							killCount += pInfo.records[recordIdx].deadCount;
							empty2 = string.Format(Localization.Get("design_PanelDungeonDetail_CountEnough_" + (killCount >= this.m_MaxNeedKill).ToString()), killCount, this.m_MaxNeedKill);
						}
					}
					if (pInfo.endTime < 0)
					{
						targetText = Localization.Get("design_PanelDungeonDetail_Monster5");
					}
					else
					{
						targetText = string.Format(Localization.Get("design_PanelDungeonDetail_Monster5_Monster"), empty, empty2);
					}
					detailText = Localization.Get("design_PanelDungeonDetail_all") + cDungeonBase.q_complete_describe.Replace("\\n", "\n");
					break;
				}
				}
				break;
			}
			this.m_LblDetail.text = detailText;
			this.m_LblTarget.text = targetText;
			// Shared countdown step: a negative endTime hides the countdown. Otherwise the timer
			// is added without a delete, which relies on the clear() above having stopped the
			// previous one.
			this.m_CDCoolDown = pInfo.endTime;
			if (this.m_CDCoolDown < 0)
			{
				this.m_goCountDown.SetActive(false);
			}
			else
			{
				this.m_goCountDown.SetActive(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) == null);
				this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
				this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
			}
		}

		/// <summary>
		/// Refreshes the trial-boss view from the model's TrainBean: round tip, appraise change
		/// animation, boss effect, evaluation sprite, round description and per-round time text. It
		/// is called again on every update, so most steps are gated on a stored value having
		/// changed or on a timer handle being 0.
		/// </summary>
		public void F_RefreshTryBossDetail()
		{
			TrainBean m_TrainInfo = DungeonMgr.GetInstance().V_Model.m_TrainInfo;
			if (m_TrainInfo == null)
			{
				return;
			}
			// ShowNode hides m_PassObj, so it is switched back on straight after.
			this.ShowNode(EM_NODE.NODE_NORMAL);
			this.m_PassObj.SetActive(true);
			this.m_LblDetail.text = string.Empty;
			this.m_LblTarget.text = string.Empty;
			CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_TrainInfo.moduleId);
			this.m_title.text = cDungeonBase.q_name;
			string detailText = string.Empty;
			string targetText = string.Empty;
			bool isBossKilled = false;
			// A round of 0 or less is shown as round 1, and the per-round description index below
			// is based on that number.
			int displayRound = (m_TrainInfo.rounds <= 0) ? 1 : m_TrainInfo.rounds;
			// A round tip is scheduled only for a real round, while no tip is pending, outside the
			// boss phase, and when the round differs from the last tip; the 2000 timer hides it
			// again through OnTipTimerComplete.
			if (m_TrainInfo.rounds > 0 && this.m_TipTimer == 0u && !this.m_IsBoss && this.m_CurRound != displayRound)
			{
				this.m_CurRound = displayRound;
				this.ShowRoundTip();
				this.m_TipTimer = TimerHeap.AddTimer(2000u, 0, new Action(this.OnTipTimerComplete), 0);
			}
			if (this.m_CurAppraise != m_TrainInfo.appraise)
			{
				this.m_CurAppraise = m_TrainInfo.appraise;
				this.F_ShowBossBreakEff(cDungeonBase.q_evaluate_desc);
			}
			// Reaching maxRounds is the boss phase. The boss counts as killed once kills reach the
			// total, and the boss effect plays once for each new appraise value.
			if (m_TrainInfo.rounds >= m_TrainInfo.maxRounds)
			{
				targetText = cDungeonBase.q_complete_target.Replace("\\n", "\n");
				isBossKilled = (m_TrainInfo.killMonsterCount >= m_TrainInfo.totleMonsterCount);
				if (this.m_CurBossAppRaise != m_TrainInfo.appraise)
				{
					this.m_CurBossAppRaise = m_TrainInfo.appraise;
					this.m_IsPlayEff = false;
				}
				if (!this.m_IsPlayEff)
				{
					this.m_IsPlayEff = true;
					this.F_ShowBossEff(cDungeonBase.q_addit_condition);
				}
			}
			else
			{
				targetText = Localization.Get("design_PanelDungeonDetail_BOSS") + string.Format(Localization.Get("design_tboss_desc6"), new object[]
				{
					Util.F_Num2CNString(displayRound),
					(m_TrainInfo.killMonsterCount >= m_TrainInfo.totleMonsterCount) ? "[1eff00]" : "[ffffff]",
					m_TrainInfo.killMonsterCount,
					m_TrainInfo.totleMonsterCount
				});
			}
			this.m_LblTarget.text = targetText;
			// The evaluation sprite name uses appraise + 1, so an appraise of 2 selects
			// "moduo_0003".
			this.m_PassEval.spriteName = string.Format("moduo_000{0}", m_TrainInfo.appraise + 1);
			this.m_PassEval.MakePixelPerfect();
			this.m_CDCoolDown = m_TrainInfo.endTime;
			if (this.m_CDCoolDown < 0)
			{
				this.m_goCountDown.SetActive(false);
			}
			else if (this.m_Timer == 0u)
			{
				this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
				this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
				// With the intro countdown showing, the badge gets the first ';' entry of
				// q_evaluate_desc and slides in after 1 second. Otherwise it is placed straight
				// away and m_bFirst is set, so the text below is written at once.
				bool v_IsCountDownShow = DungeonMgr.GetInstance().V_Model.V_IsCountDownShow;
				if (v_IsCountDownShow)
				{
					this.m_CurObj = this.m_PassObj;
					this.m_PassDesc.text = cDungeonBase.q_evaluate_desc.Split(new char[]
					{
						';'
					})[0];
					base.Invoke("F_ShowMoveAnimation", 1f);
				}
				else
				{
					this.F_ResetInitPos();
				}
			}
			// Picks the description for the current round from the '#'-separated describe text;
			// round 1 uses entry 0.
			detailText = this.F_GetPassDesc(cDungeonBase.q_complete_describe.Replace("\\n", "\n"), displayRound - 1);
			this.m_LblDetail.text = detailText;
			// Stops any running round timer before one may be started below, so repeated refreshes
			// never leave two OnTryTimer ticks running.
			this.OnTryTimerComplete();
			this.m_RemainTime = m_TrainInfo.roundTimeLimit;
			if (this.m_RemainTime > 0)
			{
				if (this.m_bFirst)
				{
					if (m_TrainInfo.rounds >= m_TrainInfo.maxRounds)
					{
						// Appraise 5 in the boss phase shows a fixed text instead of the remaining
						// time and evaluation.
						if (m_TrainInfo.appraise == 5)
						{
							this.m_PassDesc.text = Localization.Get("design_tboss_desc17");
						}
						else
						{
							this.m_PassDesc.text = string.Format(Localization.Get("design_tboss_desc9"), Util.F_Time2TimeString(this.m_RemainTime), Util.F_GetEvalString(m_TrainInfo.appraise));
						}
					}
					else
					{
						this.m_PassDesc.text = string.Format(Localization.Get("design_tboss_desc8"), Util.F_Time2TimeString(this.m_RemainTime), Util.F_Num2CNString(displayRound));
					}
				}
				// The round timer runs only during a real round whose boss is not yet killed; once
				// killed, the final evaluation text replaces the time.
				if (m_TrainInfo.rounds > 0 && !isBossKilled)
				{
					this.m_TryTimer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTryTimer), 0);
				}
				if (isBossKilled && this.m_bFirst)
				{
					this.m_PassDesc.text = string.Format(Localization.Get("design_tboss_desc10"), Util.F_GetEvalString(m_TrainInfo.appraise));
				}
			}
			else if (m_TrainInfo.killMonsterCount != m_TrainInfo.totleMonsterCount)
			{
				if (this.m_bFirst)
				{
					this.m_PassDesc.text = Localization.Get("design_tboss_desc13");
				}
			}
		}

		/// <summary>
		/// Puts the countdown badge straight into place at scale 1 and opens the m_bFirst gate,
		/// without any animation.
		/// </summary>
		private void F_ResetInitPos()
		{
			this.m_bFirst = true;
			this.m_EvaEff.SetActive(false);
			this.m_PassObj.transform.localPosition = Vector3.zero;
			this.m_PassObj.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// Parks both badges off-screen at 1.5 scale, closes the m_bFirst gate and resets the
		/// appraise trackers to their start values, so the next refresh plays the intro and reacts
		/// to appraise changes from scratch.
		/// </summary>
		public void F_ResetAnimation()
		{
			this.m_bFirst = false;
			this.m_CurBossAppRaise = 0;
			this.m_CurAppraise = 1;
			this.m_PassObj.transform.localPosition = this.frompos;
			this.m_PassObj.transform.localScale = this.fromscale;
			this.m_PassObj1.transform.localPosition = this.frompos;
			this.m_PassObj1.transform.localScale = this.fromscale;
		}

		/// <summary>
		/// Final step of the badge animation chain: it returns m_PassObj1 to its off-screen start,
		/// shows the evaluation effect for 1 second, then hands over to HideEvaEff. Each step
		/// cancels its own pending Invoke first, so a step scheduled twice runs only once.
		/// </summary>
		private void F_ResetAnimation1()
		{
			base.CancelInvoke("F_ResetAnimation1");
			this.m_PassObj1.transform.localPosition = this.frompos;
			this.m_PassObj1.transform.localScale = this.fromscale;
			this.m_EvaEff.SetActive(true);
			base.Invoke("HideEvaEff", 1f);
		}

		/// <summary>
		/// Hides the effect, shows the countdown that F_ShowMoveAnimation hid, and opens the
		/// m_bFirst gate, so the badge text updates resume.
		/// </summary>
		private void HideEvaEff()
		{
			base.CancelInvoke("HideEvaEff");
			this.m_EvaEff.SetActive(false);
			this.m_goCountDown.SetActive(true);
			this.m_bFirst = true;
		}

		public bool M_bFirst
		{
			get
			{
				return this.m_bFirst;
			}
			set
			{
				this.m_bFirst = value;
			}
		}

		/// <summary>
		/// First animation step: it hides the countdown and tweens m_CurObj for 0.5 s from
		/// off-screen to a point 70 units left of the main UI window and 25 units down. The
		/// window's world position is turned into m_CurObj's parent space, so the tween lines up
		/// with that window. After 2.5 s the second step runs.
		/// </summary>
		private void F_ShowMoveAnimation()
		{
			base.CancelInvoke("F_ShowMoveAnimation");
			this.m_goCountDown.SetActive(false);
			TweenPosition tweenPosition = UITweener.Begin<TweenPosition>(this.m_CurObj, 0.5f);
			tweenPosition.from = this.frompos;
			BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
			Vector3 vector = this.m_CurObj.transform.parent.worldToLocalMatrix.MultiplyPoint3x4(baseWindow.transform.position);
			tweenPosition.to = new Vector3(vector.x - 70f, -25f, 0f);
			tweenPosition.style = UITweener.Style.Once;
			tweenPosition.PlayForward();
			base.Invoke("F_ShowMoveAnimation1", 2.5f);
		}

		/// <summary>
		/// Second step: it tweens m_CurObj from that point back to its rest position while its
		/// scale goes from 1.5 to 1, then schedules F_ResetAnimation1 after 0.6 s, just after the
		/// 0.5 s tweens end.
		/// </summary>
		private void F_ShowMoveAnimation1()
		{
			base.CancelInvoke("F_ShowMoveAnimation1");
			TweenPosition tweenPosition = UITweener.Begin<TweenPosition>(this.m_CurObj, 0.5f);
			BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
			Vector3 vector = this.m_CurObj.transform.parent.worldToLocalMatrix.MultiplyPoint3x4(baseWindow.transform.position);
			tweenPosition.from = new Vector3(vector.x - 70f, -25f, 0f);
			tweenPosition.to = Vector3.zero;
			tweenPosition.style = UITweener.Style.Once;
			TweenScale tweenScale = UITweener.Begin<TweenScale>(this.m_CurObj, 0.5f);
			tweenScale.from = this.fromscale;
			tweenScale.to = Vector3.one;
			tweenScale.style = UITweener.Style.Once;
			tweenScale.PlayForward();
			tweenPosition.PlayForward();
			base.Invoke("F_ResetAnimation1", 0.6f);
		}

		/// <summary>
		/// Writes the round tip, or the boss tip once rounds reach maxRounds, and marks the boss
		/// phase so no more round tips are scheduled.
		/// </summary>
		private void ShowRoundTip()
		{
			TrainBean m_TrainInfo = DungeonMgr.GetInstance().V_Model.m_TrainInfo;
			int rounds = (m_TrainInfo.rounds <= 0) ? 1 : m_TrainInfo.rounds;
			if (m_TrainInfo.rounds >= m_TrainInfo.maxRounds)
			{
				this.m_IsBoss = true;
				this.m_RoundTip.text = Localization.Get("design_tboss_desc19");
			}
			else
			{
				this.m_RoundTip.text = string.Format(Localization.Get("design_tboss_desc18"), Util.F_Num2CNString(rounds));
			}
			this.m_RoundTip.gameObject.SetActive(true);
		}

		/// <summary>
		/// Timer callback that deletes its own handle and sets it back to 0, which lets the next
		/// round change schedule a new tip.
		/// </summary>
		private void OnTipTimerComplete()
		{
			if (this.m_TipTimer > 0u)
			{
				TimerHeap.DelTimer(this.m_TipTimer);
			}
			this.m_TipTimer = 0u;
			this.m_RoundTip.gameObject.SetActive(false);
		}

		private void OnTryTimerComplete()
		{
			if (this.m_TryTimer > 0u)
			{
				TimerHeap.DelTimer(this.m_TryTimer);
			}
			this.m_TryTimer = 0u;
		}

		/// <summary>
		/// Per-second round countdown. Unity's overloaded null check treats a destroyed panel as
		/// null, and in that case the timer is deleted. Otherwise it lowers m_RemainTime, rewrites
		/// the badge text while m_bFirst is set, and stops at zero.
		/// </summary>
		private void OnTryTimer()
		{
			if (this == null)
			{
				if (this.m_TryTimer > 0u)
				{
					TimerHeap.DelTimer(this.m_TryTimer);
				}
				this.m_TryTimer = 0u;
				return;
			}
			this.m_RemainTime--;
			if (this.m_bFirst)
			{
				TrainBean m_TrainInfo = DungeonMgr.GetInstance().V_Model.m_TrainInfo;
				if (m_TrainInfo.rounds >= m_TrainInfo.maxRounds)
				{
					if (m_TrainInfo.appraise == 5)
					{
						this.m_PassDesc.text = Localization.Get("design_tboss_desc17");
					}
					else
					{
						this.m_PassDesc.text = string.Format(Localization.Get("design_tboss_desc9"), Util.F_Time2TimeString(this.m_RemainTime), Util.F_GetEvalString(m_TrainInfo.appraise));
					}
				}
				else
				{
					// Unlike the refresh method, this uses the raw round number rather than the
					// value raised to at least 1.
					this.m_PassDesc.text = string.Format(Localization.Get("design_tboss_desc8"), Util.F_Time2TimeString(this.m_RemainTime), Util.F_Num2CNString(m_TrainInfo.rounds));
				}
			}
			if (this.m_RemainTime <= 0)
			{
				if (this)
				{
					this.OnTryTimerComplete();
				}
				else
				{
					TimerHeap.DelTimer(this.m_TryTimer);
				}
			}
		}

		/// <summary>
		/// Returns the '#'-separated entry for a zero-based round, or an empty string when there
		/// are fewer entries; for example, "a#b#c" with round 1 gives "b".
		/// </summary>
		private string F_GetPassDesc(string pDesc, int pRound)
		{
			string[] roundDescs = pDesc.Split(new char[]
			{
				'#'
			});
			if (roundDescs.Length > pRound)
			{
				return roundDescs[pRound];
			}
			return string.Empty;
		}

		/// <summary>
		/// Attaches the buff effect for the current appraise to the boss. Entries in
		/// q_addit_condition are ';'-separated; the boss id is the first '_' field of entry 0, and
		/// the buff id is the third field of entry 0 or the second field of later entries. For
		/// "7001_1_301;2_302", appraise 1 gives buff 301 and appraise 2 gives 302, both on monster
		/// 7001.
		/// </summary>
		private void F_ShowBossEff(string pStr)
		{
			TrainBean pInfo = DungeonMgr.GetInstance().V_Model.m_TrainInfo;
			string[] strs = pStr.Split(new char[]
			{
				';'
			});
			if (pInfo.appraise <= strs.Length)
			{
				long monsterId = long.Parse(strs[0].Split(new char[]
				{
					'_'
				})[0]);
				// The lookup is delayed through TimerHeap, and the monster view is searched when
				// the timer fires; if the boss has no view then, nothing is shown.
				TimerHeap.AddTimer(1000u, 0, delegate
				{
					MonsterView monsterViewById = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterViewById(monsterId);
					if (monsterViewById != null)
					{
						int entryIdx = pInfo.appraise - 1;
						int id;
						if (entryIdx == 0)
						{
							id = int.Parse(strs[entryIdx].Split(new char[]
							{
								'_'
							})[2]);
						}
						else
						{
							id = int.Parse(strs[entryIdx].Split(new char[]
							{
								'_'
							})[1]);
						}
						CBuff cBuff = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(id);
						if (cBuff != null)
						{
							string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffEffObj, cBuff.q_swf);
							EM_EffectPointType buffPos = (EM_EffectPointType)cBuff.q_buffswf_location;
							Transform buffTrans = monsterViewById.F_GetAttachTransform(buffPos);
							if (buffTrans != null)
							{
								// The effect lasts for the round time left at the moment the timer
								// fires, read from m_RemainTime.
								float layTime = m_RemainTime;
								EffectMgr.GetInstance().F_ShowEffectToView(buffTrans, path, layTime, false, true, null, 0L, monsterViewById.F_IsUser(), false, cBuff.q_buff_shape);
							}
						}
					}
				}, 0);
			}
		}

		/// <summary>
		/// Shows the new evaluation sprite and text on the second badge and slides it in, but only
		/// once the first badge is in place (m_bFirst). The text uses entry m_CurAppraise - 1 of
		/// the ';'-separated list and is skipped when that entry does not exist.
		/// </summary>
		private void F_ShowBossBreakEff(string pStr)
		{
			TrainBean m_TrainInfo = DungeonMgr.GetInstance().V_Model.m_TrainInfo;
			this.m_PassEval1.spriteName = string.Format("moduo_000{0}", m_TrainInfo.appraise + 1);
			string[] evalDescs = pStr.Split(new char[]
			{
				';'
			});
			int appraiseIdx = this.m_CurAppraise - 1;
			if (appraiseIdx < evalDescs.Length)
			{
				this.m_PassDesc1.text = evalDescs[appraiseIdx];
			}
			if (this.m_bFirst)
			{
				this.m_CurObj = this.m_PassObj1;
				this.F_ShowMoveAnimation();
			}
		}

		public void F_RefreshGuildBattleDetail(ResGuildFortLeftInfoMessage pInfo)
		{
			this.m_bgsprite.SetActive(false);
			// A GUILDGROUP above 1 swaps the icon and background sprites between the own-side and
			// enemy-side labels, so each side keeps its colour whichever group the player is in.
			long p = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GUILDGROUP);
			this.m_SelfResoure.text = string.Format(Localization.Get("design_GuildBattle_SelfResoure"), new object[]
			{
				pInfo.localResource,
				this.m_GuildBattleResoure,
				pInfo.localMembers,
				pInfo.localBanners
			});
			// The Icon and BG children are looked up by name under each resource label.
			UISprite iconSprite = this.m_SelfResoure.transform.FindChild("Icon").GetComponent<UISprite>();
			if (iconSprite != null)
			{
				iconSprite.spriteName = ((p > 1L) ? "zhanmengyaosai_0004" : "zhanmengyaosai_0005");
			}
			UISprite bgSprite = this.m_SelfResoure.transform.FindChild("BG").GetComponent<UISprite>();
			if (bgSprite != null)
			{
				bgSprite.spriteName = ((p > 1L) ? "zhanmengyaosai_0009" : "zhanmengyaosai_0010");
			}
			this.m_EnemyResoure.text = string.Format(Localization.Get("design_GuildBattle_EnemyResoure"), new object[]
			{
				pInfo.targetResource,
				this.m_GuildBattleResoure,
				pInfo.targetMembers,
				pInfo.targetBanners
			});
			iconSprite = this.m_EnemyResoure.transform.FindChild("Icon").GetComponent<UISprite>();
			if (iconSprite != null)
			{
				iconSprite.spriteName = ((p > 1L) ? "zhanmengyaosai_0005" : "zhanmengyaosai_0004");
			}
			bgSprite = this.m_EnemyResoure.transform.FindChild("BG").GetComponent<UISprite>();
			if (bgSprite != null)
			{
				bgSprite.spriteName = ((p > 1L) ? "zhanmengyaosai_0010" : "zhanmengyaosai_0009");
			}
			this.m_CDCoolDown = pInfo.time;
			this.m_goCountDown.SetActive(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) == null);
			this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
			// The parent of the countdown label is toggled the same way as m_goCountDown, so the
			// whole countdown row is hidden while the start alert is open.
			if (UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DungeonStartCountDown) != null)
			{
				this.m_LblCountDown.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				this.m_LblCountDown.transform.parent.gameObject.SetActive(true);
			}
			// This path has no negative-time check and starts the countdown only when none runs,
			// so repeated fort messages just overwrite m_CDCoolDown.
			if (this.m_Timer <= 0u)
			{
				this.m_Timer = TimerHeap.AddTimer(1000u, 1000, new Action(this.OnTimer), 0);
			}
			this.ShowNode(EM_NODE.NODE_GUILDBATTLE);
		}

		/// <summary>
		/// Turns on exactly the child for the chosen mode and always hides the trial-boss badge,
		/// which F_RefreshTryBossDetail turns back on after calling this.
		/// </summary>
		private void ShowNode(EM_NODE pNodeType)
		{
			this.m_PassObj.SetActive(false);
			this.m_goNormalDungeonDetail.SetActive(pNodeType == EM_NODE.NODE_NORMAL);
			this.m_goGuildBattleDetail.SetActive(pNodeType == EM_NODE.NODE_GUILDBATTLE);
			this.m_goRingDungeonDetail.SetActive(pNodeType == EM_NODE.NODE_RINGDUNGEON);
			this.m_goMaterialDungeon.SetActive(pNodeType == EM_NODE.NODE_MATERIALDUNGEON);
		}

		/// <summary>
		/// Asks the server through the dungeon net logic to send the dungeon data again.
		/// </summary>
		private void OnTimerUpdateDetail()
		{
			DungeonMgr.GetInstance().V_NetLogic.F_ReqLoadDungeon();
		}

		/// <summary>
		/// Angmar end check, run on each countdown tick. While time remains, reaching the
		/// configured point threshold stops the countdown and opens the quit notice with
		/// q_finish_countdown divided by 1000; below the threshold it refreshes the chest Angmar
		/// buff. When the countdown hits exactly 0 below the threshold, it stops and opens the done
		/// window with the total points.
		/// </summary>
		private void checkAngmar()
		{
			if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.Angmar)
			{
				if (this.m_CDCoolDown > 0)
				{
					if (DungeonMgr.GetInstance().V_Model.V_AngmarData.v_totlePoint >= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(422).q_int_value)
					{
						this.clear();
						UIManager.GetInstance().F_ShowWin(EM_WinType.WinAngmarNotice, false, delegate(BaseWindow v)
						{
							WinAngmarNotice notice = v as WinAngmarNotice;
							notice.F_Refresh(EM_AngmarNoticeType.Quit, this.m_angmarBase.q_finish_countdown / 1000, false);
						}, true, false, false);
					}
					else
					{
						BattleMgr.GetInstance().V_AllViewMgr.V_ChestListView.F_RefreshAngmarBuff();
					}
				}
				else if (this.m_CDCoolDown == 0 && DungeonMgr.GetInstance().V_Model.V_AngmarData.v_totlePoint < DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(422).q_int_value)
				{
					this.clear();
					UIManager.GetInstance().F_ShowWin(EM_WinType.WinAngmarDone, true, delegate(BaseWindow v)
					{
						WinAngmarDone done = v as WinAngmarDone;
						done.F_Refresh(false, DungeonMgr.GetInstance().V_Model.V_AngmarData.v_totlePoint);
					}, true, false, false);
				}
			}
		}

		/// <summary>
		/// One-second countdown tick. Unity's overloaded null check treats a destroyed panel as
		/// null, and in that case the timer is deleted. The order is: decrement, show, run the
		/// Angmar check (which may already clear), refresh the bonus line, then stop once the count
		/// is at or below 0.
		/// </summary>
		private void OnTimer()
		{
			if (this == null)
			{
				if (this.m_Timer != 0u)
				{
					TimerHeap.DelTimer(this.m_Timer);
					this.m_Timer = 0u;
				}
				return;
			}
			this.m_CDCoolDown--;
			this.m_LblCountDown.text = Util.F_Time2CNString(this.m_CDCoolDown);
			this.checkAngmar();
			this.CheckErMoBuff();
			if (this.m_CDCoolDown <= 0)
			{
				if (this)
				{
					this.clear();
				}
				else
				{
					TimerHeap.DelTimer(this.m_Timer);
				}
			}
		}

		/// <summary>
		/// Same bonus-line build as RefreshDungeonNormalDetail, run on each tick, so stack counts,
		/// experience buffs and nearby teammates stay current while the countdown runs.
		/// </summary>
		private void CheckErMoBuff()
		{
			if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.PVEDungeon)
			{
				CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId);
				if (cDungeonBase != null && cDungeonBase.q_encourage > 0)
				{
					int encourageStacks = 0;
					int expBuffAdd = this.GetExpBuffAdd();
					List<CBuffItem> v_BuffList = BattleMgr.GetInstance().V_UserModel.V_BuffList;
					if (v_BuffList != null && v_BuffList.Count > 0)
					{
						for (int i = 0; i < v_BuffList.Count; i++)
						{
							if (cDungeonBase.q_encourage == v_BuffList[i].V_ModelID)
							{
								encourageStacks = v_BuffList[i].V_OverLay;
								break;
							}
						}
					}
					string encourageText = (encourageStacks > 0) ? string.Format("[1eff00]{0}%[-]", 10 * encourageStacks) : Localization.Get("script_PanelDungeonDetail_desc1");
					string expText = (expBuffAdd > 0) ? string.Format("[1eff00]{0}%[-]", expBuffAdd) : Localization.Get("script_PanelDungeonDetail_desc2");
					int count = TeamMgr.GetInstance().V_Model.V_TeamMember.Count;
					int nearTeammateCount = 0;
					using (List<TeamMemberInfo>.Enumerator enumerator = TeamMgr.GetInstance().V_Model.V_TeamMember.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							TeamMemberInfo current = enumerator.Current;
							if (current.memberid != BattleMgr.GetInstance().V_UserModel.V_ID && current.isonline > 0 && WinTeam.IsNearTeammate(current))
							{
								nearTeammateCount++;
							}
						}
					}
					string teamText = (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TEAMID) > 0L) ? string.Format((nearTeammateCount < 1) ? "[ff0000]{0}%[-]" : "[1eff00]{0}%[-]", nearTeammateCount * 10) : Localization.Get("script_PanelDungeonDetail_desc3");
					this.m_LblDetail.text = string.Format(Localization.Get("design_PanelDungeonDetail_normal_detail"), new object[]
					{
						encourageText,
						expText,
						teamText
					});
				}
			}
		}

		/// <summary>
		/// Adds the q_effect_ratio of every buff whose ';'-separated client action types include
		/// "12" and divides the sum by 100 with integer division. For example, ratios 1500 and 500
		/// give 20, shown as 20%, and a sum of 150 gives 1.
		/// </summary>
		private int GetExpBuffAdd()
		{
			int expRatioSum = 0;
			List<CBuffItem> v_BuffList = BattleMgr.GetInstance().V_UserModel.V_BuffList;
			if (v_BuffList != null && v_BuffList.Count > 0)
			{
				for (int i = 0; i < v_BuffList.Count; i++)
				{
					if (v_BuffList[i].V_BuffInfo != null && v_BuffList[i].V_BuffInfo.q_action_type_client != null)
					{
						string[] actionTypes = v_BuffList[i].V_BuffInfo.q_action_type_client.Split(new char[]
						{
							';'
						});
						if (System.Array.IndexOf<string>(actionTypes, "12") >= 0)
						{
							expRatioSum += v_BuffList[i].V_BuffInfo.q_effect_ratio;
						}
					}
				}
			}
			return expRatioSum / 100;
		}

		/// <summary>
		/// Stops the main countdown, blanks and hides it, and sets m_Timer back to 0, so any later
		/// refresh starts a fresh timer.
		/// </summary>
		private void clear()
		{
			this.m_LblCountDown.text = string.Empty;
			this.m_goCountDown.SetActive(false);
			if (this.m_Timer != 0u)
			{
				TimerHeap.DelTimer(this.m_Timer);
				this.m_Timer = 0u;
			}
		}

		/// <summary>
		/// Public teardown: it empties the group 76 need-kill map and stops the main countdown.
		/// </summary>
		public void F_Release()
		{
			this.m_DicMaxNeedKill.Clear();
			this.clear();
		}

		/// <summary>
		/// Rewrites a daily dungeon bean with the targets from config and sets the need-kill fields
		/// that F_RefreshDetail reads. Type 1 just zeroes its progress fields, and only q_group 69
		/// to 77 of type 3 change anything else.
		/// </summary>
		private void ParseDailyDungeonTarget(ref DungeonBean pInfo)
		{
			switch (pInfo.type)
			{
			case 1:
				pInfo.maxRounds = 0;
				pInfo.killMonsterCount = 0;
				pInfo.rewardExp = 0L;
				break;
			case 3:
			{
				CDungeonBase cDungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pInfo.moduleId);
				if (cDungeonBase != null)
				{
					switch (cDungeonBase.q_group)
					{
					case 69:
					case 70:
					case 71:
					case 72:
					{
						List<int> list = this.ParseDailyDungeonTargetStr(cDungeonBase.q_complete);
						if (list != null && list.Count > 0)
						{
							pInfo.records.Clear();
							// The parsed list alternates monster id and required count; for
							// example, "2_101_5_102_3" gives [101,5,102,3], which becomes records
							// 101 with 5 and 102 with 3.
							for (int i = 0; i < list.Count; i += 2)
							{
								RecordMonster recordMonster = new RecordMonster();
								recordMonster.monsterModelId = list[i];
								recordMonster.totleCount = list[i + 1];
								pInfo.records.Add(recordMonster);
							}
						}
						break;
					}
					case 73:
					{
						List<int> list = this.ParseDailyDungeonTargetStr(cDungeonBase.q_complete);
						// Only the first monster id becomes a record; its count goes into
						// m_MaxNeedKill, which group 73 display compares every record against.
						if (list != null && list.Count > 1)
						{
							pInfo.records.Clear();
							RecordMonster recordMonster = new RecordMonster();
							recordMonster.monsterModelId = list[0];
							this.m_MaxNeedKill = list[1];
							pInfo.records.Add(recordMonster);
						}
						break;
					}
					case 74:
					{
						List<int> list = this.ParseDailyDungeonTargetStr(cDungeonBase.q_complete);
						if (list != null && list.Count > 0)
						{
							pInfo.gainPoints = 0;
							pInfo.completePoints = list[0];
						}
						break;
					}
					case 75:
					{
						// Group 75 keeps one empty record, and global config holds "id_count" for
						// the lead monster id and its kill target.
						pInfo.records.Clear();
						pInfo.records.Add(new RecordMonster());
						string q_string_value = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(392).q_string_value;
						string[] leadConfigParts = q_string_value.Split(new char[]
						{
							'_'
						});
						if (leadConfigParts.Length > 0)
						{
							this.m_LeadMonsterId = int.Parse(leadConfigParts[0]);
							this.m_MaxNeedKill = int.Parse(leadConfigParts[1]);
						}
						break;
					}
					case 76:
					{
						// The map is emptied first because Dictionary.Add throws on a key it
						// already has. The config text alternates id and count across '_' and ';';
						// for example, "101_5;102_3" gives 101 with 5 and 102 with 3.
						this.m_DicMaxNeedKill.Clear();
						string q_string_value2 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(408).q_string_value;
						string[] needKillParts = q_string_value2.Split(new char[]
						{
							'_',
							';'
						});
						if (needKillParts.Length > 0)
						{
							for (int j = 0; j < needKillParts.Length; j += 2)
							{
								this.m_DicMaxNeedKill.Add(int.Parse(needKillParts[j]), int.Parse(needKillParts[j + 1]));
							}
						}
						break;
					}
					// Group 77 starts with no records and takes its shared kill target from global
					// config.
					case 77:
						pInfo.records.Clear();
						this.m_MaxNeedKill = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(409).q_int_value;
						break;
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// Parses a q_complete target string into integers, choosing the layout by its first
		/// character, which int.Parse requires to be a digit. It returns null for null or empty
		/// input and an empty list for kind 3 or any unlisted kind.
		/// </summary>
		private List<int> ParseDailyDungeonTargetStr(string pCompleteStr)
		{
			if (string.IsNullOrEmpty(pCompleteStr))
			{
				return null;
			}
			List<int> list = new List<int>();
			int targetKind = int.Parse(pCompleteStr.Substring(0, 1));
			switch (targetKind)
			{
			// Kind 2 keeps every field after the kind, but only when there are at least two; for
			// example, "2_101_5" gives [101,5].
			case 2:
			{
				string[] targetFields = pCompleteStr.Split(new char[]
				{
					'_'
				});
				if (targetFields.Length > 2)
				{
					for (int i = 1; i < targetFields.Length; i++)
					{
						list.Add(int.Parse(targetFields[i]));
					}
				}
				break;
			}
			case 3:
				break;
			// Kinds 4 and 5 keep only the second field; for example, "4_30" gives [30].
			case 4:
			case 5:
			{
				string[] targetFields = pCompleteStr.Split(new char[]
				{
					'_'
				});
				if (targetFields.Length > 1)
				{
					list.Add(int.Parse(targetFields[1]));
				}
				break;
			}
			// Kind 6 drops its two-character prefix and splits the rest on '_', '|' and ';'; for
			// example, "6_101_5|102_3" gives [101,5,102,3].
			case 6:
			{
				pCompleteStr = pCompleteStr.Substring(2);
				string[] targetFields = pCompleteStr.Split(new char[]
				{
					'_',
					'|',
					';'
				});
				for (int j = 0; j < targetFields.Length; j++)
				{
					list.Add(int.Parse(targetFields[j]));
				}
				break;
			}
			}
			return list;
		}
	}
}
