/*
 * Shows the player's current ring chapter: the ring's icon, name and map, plus a progress bar with
 * a percentage label. Awake measures the bar, subscribes to the guide event and draws from the
 * user's chapter properties. Start redraws from a cached chapter-progress message.
 * F_RefreshRingChapter fills the labels. When progress has increased, it schedules timers that let
 * Update animate the bar from the previous value to the new one. Reaching full progress triggers
 * ShowFullEffect, which loads effects, shows a guide and may keep rechecking the player's stats.
 */
using Core.MVC;
using UnityEngine;

namespace MU.UI
{
    public class PanelRingChapter : View
    {
        #region Property
        #region UI
        [SerializeField]
        private UITexture m_SpRingIcon;

        [SerializeField]
        private UILabel m_LblName;

        [SerializeField]
        private UILabel m_LblMap;

        [SerializeField]
        private UILabel m_LblProgress;

        [SerializeField]
        private UIButton m_BtnRingProgress;

        [SerializeField]
        private UISprite m_SliderProgress;

        [SerializeField]
        private GameObject m_GoEffectIncrease;

        [SerializeField]
        private TweenAlpha m_TweenAlpha;

        [SerializeField]
        private GameObject m_goEffectFull;

        [SerializeField]
        private GameObject m_goEffectTips;

        [SerializeField]
        private UIToggle m_TogBtn;

        [SerializeField]
        private UIPlayTween m_PlayTween;
        #endregion

        /// <summary>
        /// Full bar width in pixels, captured in Awake; every bar width is this scaled by percent,
        /// e.g. 170 * 40 / 100 = 68.
        /// </summary>
        private int OriProgressLen = 0;
        private Data.Config.CRing m_CurRingInfor = null;
        private Data.Config.CChapter m_CurChapterInfo = null;
        /// <summary>
        /// Target percent from the latest refresh; m_OldProgress below is the value shown while the
        /// bar animates toward it.
        /// </summary>
        private int m_CurpProgress = 0;
        private int m_OldProgress = 0;
        private GameObject m_goEffectIncrease = null;
        private GameObject m_goEffectParticleFly = null;
        private GameObject m_goEffectProgressTwinkle = null;
        /// <summary>
        /// Set by a timer 1450 ms after a refresh with an increase; while true, Update steps the
        /// bar each frame and clears the flag once the target is reached.
        /// </summary>
        private bool m_DelayShowIncrease = false;
        /// <summary>
        /// Seconds since the animation started; it speeds up the step in Update and is reset to 0
        /// when the animation ends.
        /// </summary>
        private float m_costTime = 0;
        #endregion

        #region Mono
        protected override void Awake()
        {
            base.Awake();

            EventDelegate.Add(m_BtnRingProgress.onClick, new EventDelegate.Callback(OnClickShowDetail));
            OriProgressLen = m_SliderProgress.width;
            // A measured width under 100 falls back to 170, e.g. 80 becomes 170 while 200 stays
            // 200.
            OriProgressLen = OriProgressLen < 100 ? 170 : m_SliderProgress.width;
            // The bar starts empty so nothing shows before the first refresh sets its width.
            m_SliderProgress.width = 0;

            // Unsubscribed in OnDestroy through the private Destroy helper, so the manager holds
            // no handler for a destroyed panel.
            MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.ShowUIGuide.ToString(), ShowUIGuide);

            // Passes an increase of 0, so the initial draw sets the bar directly without the
            // delayed animation.
            F_RefreshRingChapter((int)Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.RINGCHAPTER), 0, (int)Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.RINGCHAPTER_PROGRESS));
        }

        void Start()
        {
            // The cached message can carry a positive increase, in which case this second refresh
            // takes the animated path.
            Data.Net.ResChapterProgressMessage msgTemp = Scence.Battle.DungeonMgr.GetInstance().V_Model.V_RingChapterMsgTemp;
            if(msgTemp != null)
            {
                this.F_RefreshRingChapter(msgTemp.currChapter, msgTemp.increase, msgTemp.progress);
            }
        }

        /// <summary>
        /// A private helper, not Unity's Object.Destroy; it only runs because OnDestroy calls it.
        /// </summary>
        private void Destroy()
        {
            MU.Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.ShowUIGuide.ToString(), ShowUIGuide);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Destroy();
        }
        #endregion

        #region Method
        bool showSpecialGuide = false;
        /// <summary>
        /// Only a NumericalPromote guide type in args[0] sets the flag; it is cleared only when the
        /// tips are dismissed in OnClickShowDetail.
        /// </summary>
        private void ShowUIGuide(params object[] args)
        {
            if (args.Length > 0)
            {
                Define.EM_GuideType guideType = (Define.EM_GuideType)args[0];
                if (guideType == Define.EM_GuideType.NumericalPromote)
                {
                    showSpecialGuide = true;
                }
            }
        }

        public void F_RefreshRingChapter(int pChapterId, int pIncrease, int pProgress)
        {
            // A chapter id of zero or less returns before anything changes, including the stored
            // progress values.
            if (pChapterId <= 0)
            {
                return;
            }

            // The panel is only ever activated here, never deactivated.
            if (!MU.Ring.RingMgr.GetInstance().v_model.F_IsGetLastRing())
            {
                this.gameObject.SetActive(true);
            }

            m_CurChapterInfo = MU.Manager.DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(pChapterId);

            // With no chapter config, the name, icon and map labels keep whatever they showed
            // before.
            if (m_CurChapterInfo != null)
            {
                m_CurRingInfor = MU.Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetRing(m_CurChapterInfo.q_ring);
                if (m_CurRingInfor != null)
                {
                    m_LblName.text = m_CurRingInfor.q_name;
                    Tool.TextureAtlas.GetInstance().F_SetTexture(m_SpRingIcon, Define.EM_ResPathStyle.RingIcon, m_CurRingInfor.q_icon);
                }
                m_LblMap.text = string.Format("({0})", m_CurChapterInfo.q_ring_map);
            }

            // On an increase the label is not written now; SetProgress and Update write it once
            // the delayed animation runs.
            if (pIncrease > 0)
            {
                LoadEffect("tx_particle_up", m_GoEffectIncrease, 3f, new Vector3(-80, -490, 0));
                LoadEffect("tx_progress_twinkle", m_GoEffectIncrease, 5f, new Vector3(0, -30, 0));
            }
            else
            {
                // At 100 or more the label shows a localized string instead of a percentage.
                m_LblProgress.text = pProgress < 100 ? string.Format("{0}%", pProgress) : Localization.Get("design_ringdungeon_chanllenge");
            }

            if (pProgress < 100)
            {
                m_goEffectFull.SetActive(false);
            }

            // pProgress is an int, so this holds for 0 or less, which hides the bar.
            if (pProgress <= 0.05f)
            {
                m_SliderProgress.width = 0;
                m_SliderProgress.gameObject.SetActive(false);
            }
            else
            {
                m_SliderProgress.gameObject.SetActive(true);
                if (pIncrease > 0)
                {
                    // The 1450 ms timer starts Update's animation from m_OldProgress; the 1500 ms
                    // timer passes the final value to SetProgress.
                    Core.Timer.TimerHeap.AddTimer(1450, 0, () => { m_DelayShowIncrease = true; });
                    Core.Timer.TimerHeap.AddTimer<int>(1500, 0, SetProgress, pProgress);
                }
                else
                {
                    m_SliderProgress.width = (int)(OriProgressLen * (pProgress / 100f));
                    m_LblProgress.text = pProgress < 100 ? string.Format("{0}%", pProgress) : Localization.Get("design_ringdungeon_chanllenge");
                    if (pProgress >= 100f)
                    {
                        ShowFullEffect();
                    }
                }
            }

            // Duration falls from 3 s at 0% to 1 s at 100%, e.g. 50% gives 3 - 1 = 2 s.
            m_TweenAlpha.duration = 3 - 2 * (pProgress / 100f);

            // The previous target becomes the animation's start point, so the bar grows from where
            // the last refresh left it.
            m_OldProgress = m_CurpProgress;
            m_CurpProgress = pProgress;
        }

        void Update()
        {
            if (m_DelayShowIncrease)
            {
                m_costTime += Time.deltaTime;

                // Once the shown value reaches the target it snaps to it and stops, but the rest
                // of the block still runs this frame to draw the final value.
                if (m_OldProgress >= m_CurpProgress)
                {
                    m_OldProgress = m_CurpProgress;
                    m_DelayShowIncrease = false;
                    m_costTime = 0;
                }

                // Each frame adds the fraction costTime / 0.7 of the remaining gap, truncated. For
                // example, old 20, target 60 and costTime 0.035 give (int)(40 * 0.05) = 2, so 22.
                // A gap of 1 adds nothing until costTime reaches 0.7.
                m_OldProgress += (int)((m_CurpProgress - m_OldProgress) * (m_costTime / .7f));

                m_SliderProgress.width = (int)(m_OldProgress * OriProgressLen / 100f);
                m_LblProgress.text = m_OldProgress < 100 ? string.Format("{0}%", m_OldProgress) : Localization.Get("design_ringdungeon_chanllenge");

                // Fires the full effect as the shown value passes 99.5 while the target is at
                // least 99.5.
                if(m_OldProgress > 99.5f && m_CurpProgress >= 99.5f)
                {
                    ShowFullEffect();
                }
            }

            // Reads the user property every frame and zeroes the bar when it is below 0.1,
            // overriding any width set above.
            if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.RINGCHAPTER_PROGRESS) < .1f)
            {
                m_SliderProgress.width = 0;
            }

            // Checked every frame, so the tips appear only while the guide flag is set and the
            // target exceeds 99.5.
            if (showSpecialGuide && m_goEffectTips != null && m_CurpProgress > 99.5f)
            {
                m_goEffectTips.SetActive(true);
            }
            else
            {
                m_goEffectTips.SetActive(false);
            }
        }

        /// <summary>
        /// Timer callback from F_RefreshRingChapter; it jumps the bar and label straight to _value.
        /// </summary>
        private void SetProgress(int _value)
        {
            m_SliderProgress.width = (int)(_value * OriProgressLen / 100f);
            m_LblProgress.text = _value < 100 ? string.Format("{0}%", _value) : Localization.Get("design_ringdungeon_chanllenge");
            if(_value > 99.5f && m_CurpProgress >= 99.5f)
            {
                ShowFullEffect();
            }
        }

        private void ShowFullEffect()
        {
            // Both effects are destroyed after 1.5 s; m_goEffectFull stays on until a later
            // refresh below 100 turns it off.
            LoadEffect("tx_progress_change", m_GoEffectIncrease, 1.5f, Vector3.zero);
            LoadEffect("tx_progress_twinkle2", m_GoEffectIncrease, 1.5f, new Vector3(0, -28f, 0));
            m_goEffectFull.SetActive(true);

            Scence.Battle.GuideMgr.GetInstance().F_ShowGuide(Define.EM_GuideType.RingChallengeProcessGuide);

            // Declared before assignment so the lambda can reschedule itself by name.
            System.Action RingChapterCheck = null;
            RingChapterCheck = () =>
            {
                Data.Config.CChapter nextChapter = MU.Manager.DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(3);
                // Runs only when chapter 3 belongs to ring 1, the current ring has id 1 and the
                // guide is not obsolete; otherwise the check ends without rescheduling.
                if(nextChapter != null && nextChapter.q_ring == 1 && m_CurRingInfor.q_id == 1 && !Scence.Battle.GuideMgr.GetInstance().F_IsGuideObsolete(Define.EM_GuideType.RingChapterCheck))
                {
                    if (CheckChapterAttribute(3))
                    {
                        Scence.Battle.GuideMgr.GetInstance().F_ShowGuide(Define.EM_GuideType.RingChapterCheck);
                    }
                    else
                    {
                        // Retries every 1500 ms until the player's stats meet chapter 3's
                        // requirements or one of the conditions above stops holding.
                        Core.Timer.TimerHeap.AddTimer(1500, 0, RingChapterCheck);
                    }
                    
                }
            };

            RingChapterCheck();
        }

        /// <summary>
        /// Splits q_attribute on '_' and ';' into alternating key/value pairs, e.g. "1_500;2_300"
        /// gives {1:500, 2:300}. Key 1 compares against GetAttack, key 2 against defense, and any
        /// other key fails. With no chapter config the result is true, and a repeated key makes
        /// Dictionary.Add throw.
        /// </summary>
        private bool CheckChapterAttribute(int Chapter)
        {
            bool result = true;
            Data.Config.CChapter currChapter = MU.Manager.DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(Chapter);
            if(currChapter != null)
            {
                string[] currConditons = currChapter.q_attribute.Split('_', ';');
                if (currConditons.Length > 0)
                {
                    System.Collections.Generic.Dictionary<int, int> propertys = new System.Collections.Generic.Dictionary<int, int>();
                    for (int i = 0; i < currConditons.Length; i += 2)
                    {
                        propertys.Add(int.Parse(currConditons[i]), int.Parse(currConditons[i + 1]));
                    }

                    foreach(var property in propertys)
                    {
                        if(property.Key == 1)
                        {
                            if(GetAttack() < property.Value)
                            {
                                result = false;
                                break;
                            }
                        }else if(property.Key == 2)
                        {
                            if(Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.DEFENSE) < property.Value)
                            {
                                result = false;
                                break;
                            }
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the larger of the physical and magical averages, using integer division. For
        /// example, physical (10+15)/2 = 12 and magical (8+20)/2 = 14 give 14.
        /// </summary>
        private long GetAttack()
        {
            long phyLowerAttack = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.PHYSIC_ATTACKLOWER);
            long phyUpperAttack = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.PHYSIC_ATTACKUPPER);

            long magLowerAttack = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.MAGIC_ATTACKLOWER);
            long magUpperAttack = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.MAGIC_ATTACKUPPER);

            return ((phyLowerAttack + phyUpperAttack) / 2) > ((magLowerAttack + magUpperAttack) / 2) ? (phyLowerAttack + phyUpperAttack) / 2 : (magLowerAttack + magUpperAttack) / 2;
        }

        /// <summary>
        /// Loads from "World/HeadUI/" plus the name. The returned value is whatever `effect` holds
        /// when F_GetAsset returns, and it is set only inside the callback.
        /// </summary>
        private GameObject LoadEffect(string pName, GameObject pGoParant, float pDestoryTime, Vector3 pOffset)
        {
            GameObject effect = null;
            string effectPath = "World/HeadUI/" + pName;
            Core.Asset.AssetManager.GetInstance().F_GetAsset(effectPath, (effObj) =>
            {
                // Unity's overloaded null check is true once this panel has been destroyed, so a
                // late-arriving asset is discarded instead of being parented.
                if (null == this)
                {
                    GameObject.Destroy(effObj);
                    return;
                }

                GameObject go = effObj as GameObject;
                // Moves the effect to the UI layer and resets its transform so it sits at pOffset
                // under the parent.
                NGUITools.SetLayer(go, LayerMask.NameToLayer("UI"));
                go.transform.parent = pGoParant.transform;
                go.transform.localPosition = pOffset;
                go.transform.localEulerAngles = Vector3.zero;
                go.transform.localScale = Vector3.one;

                // A lifetime of 0 or less keeps the effect until its parent goes away.
                if (pDestoryTime > 0f)
                {
                    UnityEngine.Object.Destroy(go, pDestoryTime);
                }
                effect = go;
            });
            return effect;
        }

        private void OnClickShowDetail()
        {
            // The callback only shows the ring detail when the window is a WinRingView and a
            // chapter config has been loaded.
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinRing, false, (baseWin) =>
            {
                UI.Ring.WinRingView ringWin = baseWin as UI.Ring.WinRingView;
                if (ringWin != null && m_CurChapterInfo != null)
                {
                    ringWin.F_ShowRingBase(m_CurChapterInfo.q_ring);
                }
            });

            Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide(Define.EM_GuideType.RingChallengeProcessGuide, true);
            // Dismissing the tips clears showSpecialGuide, so Update keeps them hidden until
            // another NumericalPromote event arrives.
            if (m_goEffectTips.activeSelf)
            {
                showSpecialGuide = false;
                m_goEffectTips.SetActive(false);
                Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide(Define.EM_GuideType.RingChapterCheck, true);
            }
        }
        #endregion

        #region OutCall
        public void F_Expand(bool val)
        {
            // Plays the tween only when the state actually changes, so repeated calls with the
            // same value do not replay it.
            if (m_TogBtn.value != val)
            {
                m_PlayTween.Play(val);
                m_TogBtn.value = val;
            }
        }
        #endregion
    }
}
