/*
 * Draws a boss health bar split into stacked segments, each worth MAXHP divided by the segment
 * count, with a counter, sprites that change per segment, and a trailing ghost bar behind the real
 * fill. F_Init reads the monster's config and properties and subscribes onUpdateHP, which
 * refreshes the actual HP. Update then moves the displayed HP toward the actual HP each frame: it
 * snaps within a segment and animates across segment borders. ChangeBossBlood restyles the bar and
 * restarts the ghost bar whenever the displayed segment changes.
 */
using UnityEngine;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Tool;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
namespace MU.UI
{
    public class PanelBossHead : BaseTabPanel
    {
            /// <summary>
            /// End value of both progress animations; the main bar moves 0.1 of it per frame and
            /// the ghost bar 0.05.
            /// </summary>
            private const float m_toProValue = 1f;
            [SerializeField]
            private UISlider m_sliderHP_Boss;
            [SerializeField]
            private UILabel m_labelName_Boss;
            [SerializeField]
            private UILabel m_labelHP_Boss;
            [SerializeField]
            private UILabel m_labelLevel_Boss;
            [SerializeField]
            private UITexture m_spHeadIcon_Boss;

            [SerializeField]
            private UISlider m_spGhostShadow;
            [SerializeField]
            private UISprite m_HpForeSp;
            [SerializeField]
            private UISprite m_HpBgSp;
            [SerializeField]
            private UISprite m_RageIcon;
            [SerializeField]
            private UILabel m_RageNum;
            #region Boss head

            /// <summary>
            /// Entity whose HP is shown; onUpdateHP reads HP and MAXHP from it and falls back to 1
            /// when it is null.
            /// </summary>
            private EntityFight m_SelectEntity;
            private long m_Maxhp;
            /// <summary>
            /// 外显血量
            /// </summary>
            private long m_curGhostShadowHp;
            /// <summary>
            /// 血条增长
            /// </summary>
            private long m_curShowHp;
            /// <summary>
            /// 实际当前血量
            /// </summary>
            private long m_curHp;

            /// <summary>
            /// Cross-segment animation state: progress runs from 0 to 1 while the displayed HP
            /// interpolates from m_FromHp to m_ToHp.
            /// </summary>
            private bool m_isPlaying;
            private float m_fromProValue;
            private long m_FromHp;
            private long m_ToHp;



            /// <summary>
            /// Ghost bar animation state; it advances only after shodowbeginTimeDelta has gathered
            /// 0.01 seconds of frame time.
            /// </summary>
            private bool m_isGhostShadowPlaying;
            private float m_GhostShadowFromValue;
            private long m_GhostShadowFromHp;
            private long m_GhostShadowToHp;
            private float shodowbeginTimeDelta = 0f;
            /// <summary>
            /// boss血条的段数
            /// </summary>
            private int m_BossBlood = 4;
            string spriteNone = "zhujiemian_s_0102";
            /// <summary>
            /// Segment sprites chosen by segment count modulo five; spriteNone fills the background
            /// when no segment remains below the current one.
            /// </summary>
            string[] spriteArr = new string[] { "zhujiemian_s_0107", "zhujiemian_s_0106", "zhujiemian_s_0105", "zhujiemian_s_0104", "zhujiemian_s_0103" };
            public void F_Init(Monster pEntity)
            {
                if (pEntity != null)
                {
                    UnBindModel(EM_Property.HP, onUpdateHP);
                    Init(pEntity);
                    BindModel(EM_Property.HP, onUpdateHP);
                    // A zero q_boss_blood is logged, and the segment count from the default or an
                    // earlier init stays in use.
                    if (pEntity.V_MonsterConfig.q_boss_blood != 0)
                    {
                        m_BossBlood = pEntity.V_MonsterConfig.q_boss_blood;
                    }
                    else
                    {
                        Debuger.LogError("boss血段为0  q_boss_blood");
                    }
                    m_SelectEntity = pEntity;
                    m_labelName_Boss.text = pEntity.V_MonsterConfig.q_name;
                    // The rage icon and number are shown only for a nonzero q_rage.
                    m_RageIcon.gameObject.SetActive(pEntity.V_MonsterConfig.q_rage != 0);
                    m_RageNum.gameObject.SetActive(pEntity.V_MonsterConfig.q_rage != 0);
                    m_RageNum.text = pEntity.V_MonsterConfig.q_rage.ToString();
                    m_labelLevel_Boss.text = pEntity.F_GetProperty(EM_Property.LEVEL).ToString();

                    m_curHp = pEntity.F_GetProperty(EM_Property.HP);
                    m_Maxhp = pEntity.F_GetProperty(EM_Property.MAXHP);
                    // Actual, displayed and ghost HP all start equal, so Update starts with no
                    // animation pending.
                    m_curGhostShadowHp = m_curHp;
                    m_curShowHp = m_curHp;
                    m_sliderHP_Boss.value = GetCurHpSlideValue();
                    ChangeBossBlood();
                    RefleshGhostShadowWidth();
                    m_isPlaying = false;
                    m_isGhostShadowPlaying = false;
                    if (!string.IsNullOrEmpty(pEntity.V_MonsterConfig.q_head_resid))
                    {
                        TextureAtlas.GetInstance().F_SetTexture(m_spHeadIcon_Boss, EM_ResPathStyle.MonsterHeadIcon, pEntity.V_MonsterConfig.q_head_resid);
                    }

                }
                else
                {
                    Debuger.Log("PanelMonsterHead pEntity is null");
                }

            }

            public bool V_bVisible
            {
                set
                {
                    gameObject.SetActive(value);
                }
            }

            #region Update
            void Update()
            {
                if (m_curHp != m_curShowHp)
                {
                    // Within one segment the bar snaps straight to the actual HP, and the ghost
                    // bar, hidden during cross-segment animation, is shown again to trail it.
                    if (GetBossBloodByHp(m_curShowHp) == GetBossBloodByHp(m_curHp))
                    {
                        m_curShowHp = m_curHp;
                        float curValue = GetCurHpSlideValue();
                        m_sliderHP_Boss.value = curValue;
                        m_isPlaying = false;
                        m_spGhostShadow.gameObject.SetActive(true);

                    }
                    else
                    {
                        if (m_spGhostShadow.gameObject.activeInHierarchy)
                        {
                            m_spGhostShadow.gameObject.SetActive(false);
                        }
                        if (m_isPlaying)
                        {
                            // Ten steps of 0.1 carry the display across segments; progress is
                            // clamped to 1, which ends the animation at m_ToHp.
                            m_fromProValue += m_toProValue * 0.1f;
                            if (m_fromProValue > m_toProValue)
                            {
                                m_fromProValue = m_toProValue;
                                m_isPlaying = false;
                            }
                            m_curShowHp = m_FromHp - (long)((m_FromHp - m_ToHp) * m_fromProValue);
                            float curValue = GetCurHpSlideValue();
                            // A fill that rises while HP falls means the display wrapped into the
                            // next lower segment, e.g. from 0.1 of a full segment to 0.9, so
                            // sprites and counter are refreshed.
                            if (curValue > m_sliderHP_Boss.value)
                            {
                                ChangeBossBlood();

                            }
                            m_sliderHP_Boss.value = curValue;
                        }
                        else
                        {
                            // Starts a new animation when the last one has ended but the actual HP
                            // has moved again.
                            if (!m_isPlaying && m_curHp != m_curShowHp)
                            {
                                InitProHp();
                            }
                        }

                    }

                }

                if (m_curHp != m_curGhostShadowHp && m_isGhostShadowPlaying)
                {
                    if (this.m_spGhostShadow.gameObject.activeInHierarchy)
                    {
                        // Frame time is gathered first, so the ghost bar trails the real fill a
                        // little before it shrinks.
                        if (shodowbeginTimeDelta < 0.01f)
                        {
                            shodowbeginTimeDelta += Time.deltaTime;
                        }
                        else
                        {
                            m_GhostShadowFromValue += m_toProValue*0.05f;

                            if (m_GhostShadowFromValue > m_toProValue)
                            {
                                m_GhostShadowFromValue = m_toProValue;
                                m_isGhostShadowPlaying = false;
                                shodowbeginTimeDelta = 0f;
                            }
                            // At progress p the ghost HP is From − (From − To)·p; from 500 to 300
                            // at p 0.5 it gives 400.
                            m_curGhostShadowHp = m_GhostShadowFromHp - (long)((m_GhostShadowFromHp - m_GhostShadowToHp) * m_GhostShadowFromValue);
                            RefleshGhostShadowWidth();

                        }
                    }
                }
                else
                {
                    // Also runs when a ghost animation was playing but the actual HP has reached
                    // the ghost HP again; it restarts only when the two differ.
                    if (!m_isGhostShadowPlaying && m_curHp != m_curGhostShadowHp)
                    {
                        InitGhostShadowProHp();
                    }
                }
            }

            private void InitProHp()
            {

                // A heal makes the display jump up at once and refreshes the segment sprites; only
                // damage is animated, from the displayed HP down to the actual HP.
                if (m_curHp > m_curShowHp)
                {
                    m_curShowHp = m_curHp;
                    ChangeBossBlood();

                }
                m_FromHp = m_curShowHp;
                m_ToHp = m_curHp;
                m_isPlaying = true;
                m_fromProValue = 0f;

            }
            private void InitGhostShadowProHp()
            {
                // Compares against the displayed HP, not the ghost HP: when the actual HP is above
                // what is displayed, the ghost bar jumps up to it instead of shrinking.
                if (m_curHp > m_curShowHp)
                {
                    m_curGhostShadowHp = m_curHp;

                }
                m_GhostShadowFromHp = m_curGhostShadowHp;
                m_GhostShadowToHp = m_curHp;
                m_isGhostShadowPlaying = true;
                m_GhostShadowFromValue = 0f;
                shodowbeginTimeDelta = 0f;
            }
            #endregion
            /// <summary>
            /// 每段boss的血量
            /// </summary>
            /// <returns></returns>
            private float GetPerBossBloodHp()
            {
                // With MAXHP 1000 and 4 segments each segment holds 250 HP.
                return m_Maxhp / (float)m_BossBlood;
            }
            private int GetBossBloodByHp(long hp)
            {
                // Segment number counting from the bottom: with 250 per segment, HP 600 gives
                // ceil(2.4) = 3, HP 500 gives 2 and HP 0 gives 0.
                return (int)Mathf.Ceil(hp / GetPerBossBloodHp());
            }
            private float GetCurHpSlideValue()
            {
                var maxhp = GetPerBossBloodHp();
                // The fill is the remainder within the segment: HP 600 leaves 100 of 250, so 0.4.
                // An exact multiple such as 500 gives 0, an empty bar.
                long curMod = (long)(m_curShowHp % maxhp);
                return curMod / maxhp;
            }
            private void ChangeBossBlood()
            {
                try
                {
                    var bloodCount = GetBossBloodByHp(m_curShowHp);
                    // The counter shows the segments still left, e.g. "x3".
                    m_labelHP_Boss.text = "x" + bloodCount;
                    int curIndex = bloodCount%spriteArr.Length;//当前血条索引，余除，防止boss血量过多，array 越界
                    // In C#, % keeps the sign of the left operand, so a count of 0 gives -1 here;
                    // that case falls through to spriteNone below.
                    int lastIndex = (bloodCount - 1) % spriteArr.Length;//最后一段边界处理
                    if (curIndex >= spriteArr.Length ||curIndex < 0)
                    {
                        curIndex = 0;
                    }
                    // Count 4 uses sprite 4 as the fill over sprite 3 as the background; count 6
                    // wraps to sprite 1 over sprite 0.
                    m_HpForeSp.spriteName = spriteArr[curIndex];
                    //最后一段
                    if (bloodCount == 1)
                    {
                        m_HpBgSp.spriteName = spriteNone;
                    }
                    else
                    {
                        if (lastIndex < 0) m_HpBgSp.spriteName = spriteNone;
                        else
                        m_HpBgSp.spriteName = spriteArr[lastIndex];
                    }
                    // The ghost bar restarts from the new displayed HP, so it never trails across
                    // a segment border.
                    m_curGhostShadowHp = m_curShowHp;
                    InitGhostShadowProHp();
                }
                catch 
                {
                    
                }
            }

            private void RefleshGhostShadowWidth()
            {
                var maxhp = GetPerBossBloodHp();
                // Same remainder-over-segment mapping as GetCurHpSlideValue, applied to the ghost
                // HP.
                long curMod = (long)(m_curGhostShadowHp % maxhp);
                var curValue = curMod / maxhp;
                m_spGhostShadow.value = curValue;
            }

            private void onUpdateHP(params object[] pParam)
            {
                // Only stores the new values; Update applies them to the bar on later frames.
                m_curHp = m_SelectEntity != null ? m_SelectEntity.F_GetProperty(EM_Property.HP) : 1;
                m_Maxhp = m_SelectEntity != null ? m_SelectEntity.F_GetProperty(EM_Property.MAXHP) : 1;
                // When the boss's HP reaches zero the panel hides itself and every other monster
                // in the plot monster view gets its HP set to 0 with a notification; the boss
                // itself is skipped by ID.
                if (m_curHp == 0)
                {
                    V_bVisible = false;
                    if (BattleMgr.GetInstance().V_AllViewMgr != null && BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView != null)
                    {
                        var dicMonstersView = BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView;
                        if (dicMonstersView != null)
                        {
                            foreach (var item in dicMonstersView)
                            {
                                if (item.Key != m_SelectEntity.V_ID)
                                {
                                    item.Value.F_GetPlotMonsterModel().F_SetPropertyAndNotify(EM_Property.HP, 0);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
