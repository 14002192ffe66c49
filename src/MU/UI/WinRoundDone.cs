/*
 * Shows the end-of-dungeon result window for the kind of result it is given: a normal success, a
 * daily-dungeon success, a ring-challenge success, an ordinary failure or a boss-home failure. A
 * caller fills the window through F_Refresh, F_RefreshRingDungeonSuccess or ShowHomeBossFail; each
 * of these sets m_IsSuccess and may start a one-second countdown, then calls ShowDungeonType to
 * pick the panel. On a normal success, timers and coroutines run a chain: success effect, rows
 * flying in, the experience number rolling up in Update, and finally the new-record highlight.
 * When the countdown reaches zero, or when any exit button is clicked, a quit request goes out
 * through the dungeon or boss-home logic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle;
using MU.Entity;
using MU.Data.Net;
using MU.Data.Config;
using MU.Common;
using MU.Manager;
using MU.Tool;
using Core.Timer;

namespace MU.UI
{
    public class WinRoundDone : BaseWindow
    {
        [SerializeField]
        GameObject m_goSuccess;
        [SerializeField]
        GameObject m_goSuccessBg;
        [SerializeField]
        GameObject m_goCostTime;
        [SerializeField]
        GameObject m_goKillNum;
        [SerializeField]
        GameObject m_goExp;
        [SerializeField]
        UILabel m_LblCostTime;
        [SerializeField]
        UILabel m_LblKillMonster;
        [SerializeField]
        UILabel m_LblExp;
        [SerializeField]
        UILabel m_LblNewRecord;
        [SerializeField]
        GameObject m_goNewRecordArrow;
        [SerializeField]
        UIButton m_BtnSuccessExit;
        [SerializeField]
        UILabel m_LblSuccessExit;
        [SerializeField]
        GameObject m_goSuccessEffect;
        [SerializeField]
        GameObject m_goNewRecordEffect;

        [SerializeField]
        GameObject m_goFightResult;
        [SerializeField]
        GameObject m_goNormalSuccess;
        [SerializeField]
        GameObject m_goEffectFont;
        [SerializeField]
        GameObject m_goEffectScore;
        [SerializeField]
        GameObject m_goEffectSuccess;

        //-------dungeon_daily------------
        [SerializeField]
        GameObject m_goDailySuccess;
        [SerializeField]
        GameObject m_goDailyExp;
        [SerializeField]
        GameObject m_goDailyMoney;
        [SerializeField]
        UILabel m_LblCostTime2;
        [SerializeField]
        UILabel m_LblExp2;
        [SerializeField]
        UILabel m_LblMoney2;
        [SerializeField]
        UIButton m_BtnFinishTask;

        //-------ringdungeon-----------
        [SerializeField]
        GameObject m_GoRingChallenge;
        [SerializeField]
        UILabel m_LblCostTime3;
        [SerializeField]
        UILabel m_LblRingGet;
        [SerializeField]
        UILabel m_LblUnlockMap;
        [SerializeField]
        UIButton m_BtnRingFinishQuit;
        [SerializeField]
        UISprite m_SuccessBg;
        [SerializeField]
        UILabel m_LblRingExit;
        [SerializeField]
        UISprite m_spRingIcon;
        [SerializeField]
        UILabel m_LblRingGet2;

        //-------fail------------
        [SerializeField]
        GameObject m_goFail;
        [SerializeField]
        GameObject m_goBossHomeFail;
        [SerializeField]
        GameObject m_goFailEffect;
        [SerializeField]
        UIButton m_BtnBeStrong;
        [SerializeField]
        UIButton m_BtnFailExit;
        [SerializeField]
        UILabel m_LblFailExit;
        [SerializeField]
        UILabel m_LblFailExit2;
        //-------fail------------

        const int m_ExpEffectTime = 1;
        /// <summary>
        /// Handle of the repeating countdown timer; 0 means no timer is registered, which is the
        /// value ClearTimer checks and restores.
        /// </summary>
        uint m_Timer = 0;
        /// <summary>
        /// Seconds left before the window leaves by itself, shown in the exit and finish-task
        /// labels.
        /// </summary>
        int m_CountDown = 0;
        /// <summary>
        /// Chooses which labels OnTimer writes the countdown into: the success ones or the fail
        /// ones.
        /// </summary>
        bool m_IsSuccess = false;
        /// <summary>
        /// m_curExp is the value the experience label shows while it rolls up toward m_maxExp, the
        /// exp reward of a normal success.
        /// </summary>
        long m_curExp = 0;
        long m_maxExp = 0;
        /// <summary>
        /// Percentage by which this run beat the group's best experience; it is shown only when it
        /// is above zero.
        /// </summary>
        long m_NewRecordRatio = 0;
        /// <summary>
        /// Set once the experience row has finished flying in; from then on Update advances the
        /// rolling number.
        /// </summary>
        bool m_startExpEffect = false;
        /// <summary>
        /// Set when the run beat the group record, so that the record arrow and its effects appear
        /// only after the number stops rolling.
        /// </summary>
        bool m_DelayShowNewRecordEffect = false;
        /// <summary>
        /// Id of the playing text-roll sound; 0 means none is playing, and OnExpEffectFinish relies
        /// on that to stop it only once.
        /// </summary>
        int m_TextRollSound = 0;

        /// <summary>
        /// Which result panel ShowDungeonType turns on; the two fail values also hide the shared
        /// success root.
        /// </summary>
        enum EM_DungeonDoneType
        {
            GO_NormalSuccess = 0,
            GO_DailyDungeonSuccess = 1,
            Go_RingChallengeSuccess = 2,
            Go_Fail = 3,
            Go_HomeBossFail = 4,
        }

        User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel; }
        }

        /// <summary>
        /// All four exit-style buttons share OnClickExit, so leaving by button and leaving at the
        /// end of the countdown send the same quit request.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnRingFinishQuit.onClick, OnClickExit);
            EventDelegate.Add(m_BtnFailExit.onClick, OnClickExit);
            EventDelegate.Add(m_BtnSuccessExit.onClick, OnClickExit);
            EventDelegate.Add(m_BtnFinishTask.onClick, OnClickExit);
            EventDelegate.Add(m_BtnBeStrong.onClick, OnClickBeStrong);
        }

        /// <summary>
        /// Hides the main UI window's object and closes the main and guide windows before this one
        /// opens; it never refuses to open.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            //临时处理不知道是什么原因导致主场景的按钮不能触发
            BaseWindow mainWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (mainWin != null)
            {
                mainWin.gameObject.SetActive(false);
            }

            UIManager.GetInstance().F_CloseOpenWin(EM_WinType.MainUIView, EM_WinType.WinUIGuideView);
            return true;
        }

        /// <summary>
        /// Rolls the exp label over m_ExpEffectTime seconds. Each frame adds maxExp/1 × deltaTime;
        /// for example 5000 exp at a 0.016 s frame adds 80, so the label reaches 5000 after about
        /// one second. It then clamps and finishes once.
        /// </summary>
        private void Update()
        {
            // Once m_curExp reaches m_maxExp this guard is false, so OnExpEffectFinish runs from
            // here only on the frame that crosses the limit.
            if (m_startExpEffect && m_curExp < m_maxExp)
            {
                m_curExp += (int)((float)m_maxExp / m_ExpEffectTime * Time.deltaTime);
                if (m_curExp >= m_maxExp)
                {
                    m_curExp = m_maxExp;
                    OnExpEffectFinish();
                }
                // The roll sound starts only once, on the first frame that shows a positive value,
                // and only if the sound config gives a non-empty id.
                if (m_TextRollSound == 0 && m_maxExp > 0 && m_curExp > 0)
                {
                    CEventsound EventSoundInfo = DBMgr.GetInstance().V_EventSoundConfigDB.GetEventSound(EM_EventSoundType.DungeonDoneTextRoll, 0);
                    if (EventSoundInfo != null && !string.IsNullOrEmpty(EventSoundInfo.q_EventSoundID_common))
                    {
                        m_TextRollSound = Core.Sound.SoundManager.GetInstance().F_PlayUISound(System.Convert.ToInt32(EventSoundInfo.q_EventSoundID_common));
                        // The roll sound is also stopped after one second in case the roll has not
                        // finished; the check on the id skips the stop when OnExpEffectFinish has
                        // already cleared it.
                        TimerHeap.AddTimer(1000, 0, () =>
                        {
                            if (m_TextRollSound != 0)
                            {
                                Core.Sound.SoundManager.GetInstance().F_StopUISound(m_TextRollSound);
                            }
                        });
                    }
                }
                m_LblExp.text = Util.F_Num2String(m_curExp);
            }
        }

        void OnExpFlyFinish()
        {
            m_startExpEffect = true;
        }

        /// <summary>
        /// Ends the exp roll: stops the roll sound, shows the exact final value and, if a record
        /// was beaten, shows the arrow, the percentage text, two effects and the high-score sound.
        /// </summary>
        void OnExpEffectFinish()
        {
            if (m_TextRollSound != 0)
            {
                Core.Sound.SoundManager.GetInstance().F_StopUISound(m_TextRollSound);
                m_TextRollSound = 0;
            }
            m_LblExp.text = Util.F_Num2String(m_maxExp);
            if (m_DelayShowNewRecordEffect)
            {
                m_DelayShowNewRecordEffect = false;
                m_goNewRecordArrow.SetActive(true);
                m_LblNewRecord.gameObject.SetActive(m_NewRecordRatio > 0);
                // With best 1000 and reward 1500, m_NewRecordRatio is 50, and that 50 fills the
                // localized format.
                m_LblNewRecord.text = string.Format(Localization.Get("design_dungeon_goodjob"), m_NewRecordRatio);

                // Showing the record label changes the row's contents, so the parent table is laid
                // out again to place it.
                UITable tb = m_LblExp.transform.parent.GetComponent<UITable>();
                if (tb != null)
                {
                    tb.Reposition();
                }

                GameObject effect = GameObject.Instantiate(m_goEffectScore);
                if (effect != null)
                {
                    effect.transform.parent = m_goNewRecordEffect.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;
                }
                GameObject effect1 = GameObject.Instantiate(m_goEffectFont);
                if (effect1 != null)
                {
                    effect1.transform.parent = m_goNewRecordEffect.transform;
                    effect1.transform.localPosition = Vector3.zero;
                    effect1.transform.localScale = Vector3.one;
                }

                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DungeonDoneHighScore);
            }
        }

        /// <summary>
        /// Called 400 ms after the success effect is created; it shows the background and starts
        /// the rows flying in.
        /// </summary>
        void OnSuccessEffectFinish()
        {
            if (m_goSuccessBg != null)
            {
                m_goSuccessBg.SetActive(true);
            }
            StartCoroutine(ItemFlyEffect());
        }

        /// <summary>
        /// Activates the cost-time, kill-count and exp rows 0.1 s apart. The tween on the exp row
        /// calls OnExpFlyFinish when it ends, and that call is what starts the roll in Update.
        /// </summary>
        IEnumerator ItemFlyEffect()
        {
            m_goCostTime.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            m_goKillNum.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            m_goExp.SetActive(true);
            TweenPosition tween = m_goExp.GetComponent<TweenPosition>();
            if (tween != null)
            {
                EventDelegate.Add(tween.onFinished, OnExpFlyFinish);
            }
        }

        /// <summary>
        /// Puts each row straight at its tween end position, as if the fly-in had already played.
        /// </summary>
        void FinishFlyEffect()
        {
            TweenPosition tween = m_goCostTime.GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.transform.localPosition = tween.to;
            }

            TweenPosition tween1 = m_goKillNum.GetComponent<TweenPosition>();
            if (tween1 != null)
            {
                tween1.transform.localPosition = tween1.to;
            }

            TweenPosition tween2 = m_goExp.GetComponent<TweenPosition>();
            if (tween2 != null)
            {
                tween2.transform.localPosition = tween2.to;
            }
        }

        /// <summary>
        /// Jumps the success sequence to its end state: background and rows shown, the exp roll
        /// finished if it had started, rows at final positions, and the fly-in coroutine stopped.
        /// </summary>
        void AllEffectFinish()
        {
            OnSuccessEffectFinish();
            m_goKillNum.SetActive(true);
            m_goExp.SetActive(true);
            // m_startExpEffect is cleared after the finish so Update does not keep rolling and
            // call OnExpEffectFinish a second time.
            if (m_startExpEffect)
            {
                OnExpEffectFinish();
                m_startExpEffect = false;
            }
            FinishFlyEffect();
            StopAllCoroutines();
        }

        /// <summary>
        /// Removing the countdown timer here keeps OnTimer from firing on a destroyed window.
        /// </summary>
        protected override void OnDestroy()
        {
            ClearTimer();
            base.OnDestroy();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonDone;
        }

        /// <summary>
        /// The boss-home dungeon leaves through its own quit request; every other dungeon type uses
        /// the generic dungeon quit.
        /// </summary>
        public void OnClickExit()
        {
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.BossHome)
            {
                MonsterBossMgr.GetInstance().V_NetLogic.F_ReqQuitBossHome();
            }
            else
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            }
        }

        void OnClickBeStrong()
        {
        }

        /// <summary>
        /// 结算副本胜利
        /// </summary>
        public void F_RefreshRingDungeonSuccess(int pModelId, int pTime, int pRingId, int pMapId)
        {
            m_IsSuccess = true;
            m_LblCostTime3.text = Util.F_Time2CNString(pTime);
            CRing pRingInfo = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(pRingId);
            if (pRingInfo != null)
            {
                m_LblRingGet.text = pRingInfo.q_name;
                m_LblRingGet2.text = string.Format(Localization.Get("script_WinRoundDone_desc0"), pRingInfo.q_name);
                string filePath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RingIcon, pRingInfo.q_icon);
                // The icon is drawn by a UITexture with the sprite's depth and size. The sprite
                // loses its atlas and is disabled once the texture asset has loaded.
                UITexture tex = m_spRingIcon.gameObject.GetComponent<UITexture>();
                if (tex == null)
                {
                    tex = m_spRingIcon.gameObject.AddComponent<UITexture>();
                }
                tex.depth = m_spRingIcon.depth;
                tex.width = m_spRingIcon.width;
                tex.height = m_spRingIcon.height;

                m_spRingIcon.atlas = null;

                Core.Asset.AssetManager.GetInstance().F_GetAsset(filePath, (iconAsset) =>
                {
                    Texture2D t2 = iconAsset as Texture2D;
                    if (t2 != null)
                    {
                        tex.mainTexture = t2;
                        m_spRingIcon.enabled = false;
                    }
                }, typeof(Texture2D));
            }

            CMap pInfo = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(pMapId);
            if (pInfo != null)
            {
                m_LblUnlockMap.text = pInfo.q_map_name;
            }

            GameObject effect = GameObject.Instantiate(m_goEffectSuccess);
            if (effect != null)
            {
                effect.transform.parent = m_goSuccessEffect.transform;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
            }

            // For the RingDungeon2 type the unlocked-map row is hidden.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.RingDungeon2)
            {
                Transform map = m_GoRingChallenge.transform.FindChild("goMap");
                if (map != null)
                {
                    map.gameObject.SetActive(false);
                }
            }

            CDungeonBase pBaseInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pModelId);
            // q_finish_countdown is divided by 1000 to get whole seconds for the 1000-interval
            // timer; for example 10000 gives a 10-second countdown, and 0 means no automatic exit.
            if (pBaseInfo != null && pBaseInfo.q_finish_countdown > 0)
            {
                m_CountDown = pBaseInfo.q_finish_countdown / 1000;
                m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }
            ShowDungeonType(EM_DungeonDoneType.Go_RingChallengeSuccess);
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DungeonDoneSuccess);
        }

        /// <summary>
        /// Fills the window for a normal or daily dungeon result from the server record. An unknown
        /// dungeon module id leaves the window untouched.
        /// </summary>
        public void F_Refresh(byte pState, DungeonBean pRecentInfo, int pCostTime)
        {
            CDungeonBase pBaseInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pRecentInfo.moduleId);
            if (pBaseInfo == null)
            {
                return;
            }

            if (pBaseInfo.q_type == (int)EM_DungeonType.ElementDungeon)
            {
                m_goFightResult.transform.localPosition = new Vector3(140, 0, 0);
            }

            // States 0 and 1 count as success; 2 and above show the fail panel.
            m_IsSuccess = pState < 2;

            if (pBaseInfo.q_finish_countdown > 0)
            {
                m_CountDown = pBaseInfo.q_finish_countdown / 1000;
                m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }

            if (m_IsSuccess)
            {
                GameObject effect = GameObject.Instantiate(m_goEffectSuccess);
                if (effect != null)
                {
                    effect.transform.parent = m_goSuccessEffect.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;

                    // The fly-in chain starts only when the success effect was created.
                    TimerHeap.AddTimer(400, 0, OnSuccessEffectFinish);
                }

                m_goNewRecordArrow.SetActive(false);
                m_LblNewRecord.gameObject.SetActive(false);

                if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.DailyDungeon)
                {
                    m_goNormalSuccess.SetActive(false);
                    m_goDailySuccess.SetActive(true);
                    // The daily panel puts the money row into the exp row's slot when there is no
                    // exp reward: y -30 instead of -98.
                    m_LblExp2.color = m_LblMoney2.color = Color.white;
                    if (pRecentInfo.rewardExp > 0)
                    {
                        m_goDailyExp.SetActive(true);
                        m_goDailyMoney.transform.localPosition = new Vector3(-154, -98, 0);
                        m_LblExp2.text = Num2String(pRecentInfo.rewardExp);
                    }
                    else
                    {
                        m_goDailyExp.SetActive(false);
                        m_goDailyMoney.transform.localPosition = new Vector3(-154, -30, 0);
                    }
                    m_LblMoney2.text = Num2String(pRecentInfo.rewardMoney);
                    m_LblSuccessExit.text = Localization.Get("design_Dungeon_FinishTask");
                    // The finish-task button's countdown label is set here once; OnTimer keeps it
                    // up to date for daily dungeons.
                    m_BtnFinishTask.transform.FindChild("Lbl_CountDown").GetComponent<UILabel>().text = string.Format(Localization.Get("script_WinRoundDone_desc1"), m_CountDown);
                    ShowDungeonType(EM_DungeonDoneType.GO_DailyDungeonSuccess);
                    
                }
                else
                {
                    ShowDungeonType(EM_DungeonDoneType.GO_NormalSuccess);
                    m_LblKillMonster.text = pRecentInfo.killMonsterCount.ToString();
                    // A new record needs a stored best for the dungeon's group and an exp reward
                    // above it. With no best stored, no record is shown. With a best of 0, the
                    // ratio is 0 and the percentage label stays hidden.
                    RecordBean pGroupBest = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(pBaseInfo.q_group);
                    if (pGroupBest != null && pRecentInfo.rewardExp > pGroupBest.bestExp)
                    {
                        m_DelayShowNewRecordEffect = true;
                        m_NewRecordRatio = pGroupBest.bestExp > 0 ? (long)((pRecentInfo.rewardExp - pGroupBest.bestExp) / (double)pGroupBest.bestExp * 100) : 0;
                    }
                    // Only the normal-success path sets m_maxExp, so the exp roll in Update runs
                    // only for that panel.
                    m_maxExp = pRecentInfo.rewardExp;
                }

                // All three time labels are written so that whichever panel is active shows the
                // cost time.
                m_LblCostTime.text = m_LblCostTime3.text = m_LblCostTime2.text = Util.F_Time2CNString(pCostTime);
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DungeonDoneSuccess);
            }
            else
            {
                ShowDungeonType(EM_DungeonDoneType.Go_Fail);
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DungeonDoneFail);
            }
        }
        /// <summary>
        /// Shows the boss-home failure with the killer's description. A monster killer is used as
        /// given; for a player, the text before the first '.' is split on 's'. For example
        /// "s5.Name" gives color "5" and the suffix "Name", which fill the localized format.
        /// </summary>
        public void ShowHomeBossFail(string _killer,EM_EntityType pType)
        {
            m_IsSuccess = false;
            CDungeonBase pBaseInfo = DungeonMgr.GetInstance().V_Model.V_CurDungeonBaseInfo;
            if (pBaseInfo != null && pBaseInfo.q_finish_countdown > 0)
            {
                m_CountDown = pBaseInfo.q_finish_countdown / 1000;
                m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }
            string colorMonsterType = string.Empty;
            if (pType == EM_EntityType.Monster)
            {
                colorMonsterType = _killer;
            }
            else if (pType == EM_EntityType.Player || pType == EM_EntityType.User)
            {
                string color = string.Empty;
                string curversion = string.Empty;
                int index = _killer.IndexOf('.');
                if (index != -1)
                {
                    string color_id = _killer.Substring(0, index);
                    if (color_id.Length > 0 && color_id.Split('s').Length > 1)
                    {
                        color = color_id.Split('s')[1];
                    }
                    if (index < _killer.Length)
                    {
                        curversion = _killer.Substring(index + 1);
                    }
                }
                colorMonsterType = string.Format(Localization.Get("script_WinRoundDone_desc2"), color, curversion);
            }
            m_goBossHomeFail.transform.FindChild("Other/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("design_bosshome_fail"), colorMonsterType);
            ShowDungeonType(EM_DungeonDoneType.Go_HomeBossFail);
        }
        /// <summary>
        /// Turns on exactly one result panel for the given type; the shared success root stays on
        /// for the three success types only.
        /// </summary>
        void ShowDungeonType(EM_DungeonDoneType pType)
        {
            m_goDailySuccess.SetActive(pType == EM_DungeonDoneType.GO_DailyDungeonSuccess);
            m_goNormalSuccess.SetActive(pType == EM_DungeonDoneType.GO_NormalSuccess);
            m_GoRingChallenge.SetActive(pType == EM_DungeonDoneType.Go_RingChallengeSuccess);
            m_goFail.SetActive(pType == EM_DungeonDoneType.Go_Fail);
            m_goSuccess.SetActive(pType != EM_DungeonDoneType.Go_Fail && pType!= EM_DungeonDoneType.Go_HomeBossFail);
            m_goBossHomeFail.SetActive(pType == EM_DungeonDoneType.Go_HomeBossFail);
        }

        /// <summary>
        /// Runs once per timer interval: it counts down one second, writes the remaining seconds
        /// into the labels of the active panel and, at zero, exits.
        /// </summary>
        void OnTimer()
        {
            m_CountDown--;
            if (m_IsSuccess)
            {
                if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.DailyDungeon)
                {
                    m_BtnFinishTask.transform.FindChild("Lbl_CountDown").GetComponent<UILabel>().text = string.Format(Localization.Get("script_WinRoundDone_desc1"), m_CountDown);
                }
                else
                {
                    string exitText = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
                    m_LblRingExit.text = m_LblSuccessExit.text = exitText;
                }
            }
            else
            {
                string exitText = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
                m_LblFailExit.text = m_LblFailExit2.text = exitText;
            }

            if (m_CountDown <= 0)
            {
                // The timer is removed first so no further tick arrives; then the quit request is
                // sent and the window closes.
                ClearTimer();
                OnClickExit();
                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// Safe to call more than once: a 0 handle skips the delete, and the handle is always
        /// reset.
        /// </summary>
        void ClearTimer()
        {
            if (m_Timer > 0)
            {
                TimerHeap.DelTimer(m_Timer);
            }
            m_Timer = 0;
        }

        /// <summary>
        /// Formats a number as NGUI color-tagged text with a localized unit: values of 100000 or
        /// more use the ten-thousand unit (123456 becomes 12.35), values of 100000000 or more use
        /// the larger unit (250000000 becomes 2.50). Negative values follow the same rules by
        /// magnitude, and anything in between is plain digits.
        /// </summary>
        private string Num2String(long pNum)
        {
            if (pNum >= 100000 && pNum < 100000000)
            {
                return string.Format("[fffffe]{0:#0.00}[-][ffd21c]{1}[-]", pNum / 10000d, Localization.Get("Util_ten_thousand"));
            }
            else if (pNum >= 100000000)
            {
                return string.Format("[fffffe]{0:#0.00}[-][ffd21c]{1}[-]", pNum / 100000000d, Localization.Get("Util_calculate"));
            }
            else if (pNum <= -100000 && pNum > -100000000)
            {
                return string.Format("[fffffe]{0:#0.00}[-][ffd21c]{1}[-]", pNum / 10000d, Localization.Get("Util_ten_thousand"));
            }
            else if (pNum <= -100000000)
            {
                return string.Format("[fffffe]{0:#0.00}[-][ffd21c]{1}[-]", pNum / 100000000d, Localization.Get("Util_calculate"));
            }
            else
            {
                return pNum.ToString();
            }
        }
    }
}
