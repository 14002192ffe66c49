/*
 * Routes game sounds through one shared manager. A caller passes a sound config id, and the
 * manager picks or creates a SoundSource from a small per-category pool under a named child of a
 * shared root object. LoadClipToPlay then loads the clip asset and applies looping, volume, fades
 * and play counts from the config row. F_CreatSoundList must run first, because every category
 * node is parented under the root it builds. m_BeforeVolume keeps each source's configured level;
 * a highlighted sound ducks all others through m_AllVolumeChange until UpdateVolumeSources sees it
 * end, and ResetAllSoundVolume then restores the saved levels. Per-level play counts in
 * m_SceneSource cap how many sounds of one replace level may play at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Asset;
using Core.Timer;
using MU;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI.Chat;
using MU.UI.Sound;
using UnityEngine;

namespace Core.Sound
{
    /// <summary>
    /// The shared instance comes from GetInstance, which constructs it on first use. Each category
    /// keeps either one source or a capped pool of sources.
    /// </summary>
    public class SoundManager
    {
        #region 声音播放控制参数和房间
        /// <summary>
        /// Volumes saved by MakeSoundSilence, keyed by SoundSource instance id and read back by
        /// ResetSoundVolume.
        /// </summary>
        private Dictionary<int, float> m_AllAudioSourceVolume;
        /// <summary>
        /// Parent of every category node. It is null until F_CreatSoundList runs, and
        /// MakeSoundSilence, ResetSoundVolume, ResetAllSoundVolume, AddVolumeSource and
        /// GetRootByType all need it to exist.
        /// </summary>
        private GameObject m_SoundRoot;
        private float m_MusicVolume;
        private float m_SoundVolume;
        /// <summary>
        /// Names for the category child objects, filled in the constructor. GetRootByType indexes
        /// this map, so every type it is asked for needs an entry here.
        /// </summary>
        private Dictionary<AudioSourceRootType, string> m_AudioSourceRootName;
        /// <summary>
        /// Category child objects, created on first request by GetRootByType and then reused by
        /// type.
        /// </summary>
        private Dictionary<AudioSourceRootType, GameObject> m_AudioSourceRoot;
        #endregion

        #region 全局音量调整参数
        /// <summary>
        /// Each source's configured default volume (q_volume_acquiescent / 100) from its latest
        /// load, keyed by instance id. ResetAllSoundVolume restores these after ducking; sources
        /// missing here go to 1.
        /// </summary>
        private Dictionary<int, float> m_BeforeVolume;
        #endregion

        #region 背景音乐控制参数
        private SoundSource m_BGMSource = null;
        /// <summary>
        /// Id of the last requested background music. It is kept even while music is switched off,
        /// so the V_OpenBackSound setter can start it later.
        /// </summary>
        private int m_BackSoundId;
        /// <summary>
        /// Set when F_PlayBGM receives a different id while music is off. It tells the
        /// V_OpenBackSound setter to reload the tracks instead of resuming the old clip.
        /// </summary>
        private bool m_bSoundChange = false;
        #endregion

        #region 背景音效控制参数
        private SoundSource m_BGMEffSource = null;
        private int m_BackEffSoundId;
        private float m_fBackEffVolume = .0f;
        #endregion

        #region 循环音效控制参数
        private SoundSource m_LoopSource = null;
        private float m_LoopVolume = .0f;
        #endregion

        #region UI音效控制参数
        /// <summary>
        /// UI sources keyed 1, 2, 3 in creation order. The key is the handle F_PlayUISound returns
        /// and F_StopUISound takes.
        /// </summary>
        private Dictionary<int, SoundSource> m_UISource;
        /// <summary>
        /// Once this many UI sources exist, a new UI sound must reuse an idle slot or is dropped.
        /// </summary>
        private int m_MaxUISourceNum = 3;
        #endregion

        #region NPC说话音效控制参数
        private SoundSource m_NpcVoiceSource = null;
        #endregion

        #region 任务事件和技能事件音效控制参数

        //最多2个左右任务事件
        private List<SoundSource> m_EventSource;
        /// <summary>
        /// When both event sources are busy, a new event sound is dropped.
        /// </summary>
        private readonly int m_MaxEventSourceCount = 2;

        /// <summary>
        /// Skill sources. Up to m_MaxUserSkillCount are created; when all are busy, the first one
        /// is cut off.
        /// </summary>
        private List<SoundSource> m_UserSkillSource;
        private readonly int m_MaxUserSkillCount = 3;

        #endregion

        #region BOSS事件控制音效控制参数
        /// <summary>
        /// Boss sources. At the limit, the first one is reused even if still playing.
        /// </summary>
        private List<SoundSource> m_BossSource;
        private int m_MaxBossSourceNum = 2;
        #endregion

        #region 受击事件控制音效控制参数
        /// <summary>
        /// Hit sources. At the limit, a new hit sound is dropped rather than interrupting one.
        /// </summary>
        private List<SoundSource> m_BeHitSource;
        private int m_MaxBeHitSourceNum = 3;
        #endregion

        #region 扩展事件音效控制参数
        /// <summary>
        /// Extended event sources. When five exist and all are busy, slot 0 is reused.
        /// </summary>
        private List<SoundSource> m_ExtendSource;
        private int m_MaxExtendSourceNum = 5;
        #endregion

        #region 脚步音效控制参数
        private SoundSource m_FootStepSource = null;
        #endregion

        #region 野怪音效控制参数
        /// <summary>
        /// Normal monster sources. When two exist and both are busy, slot 0 is reused.
        /// </summary>
        private List<SoundSource> m_NormalMonsterSource;
        private int m_MaxNormalMonsterSourceNum = 2;
        #endregion

        #region 局部突出音效控制参数
        public static float DEFAULT_EFF_SOUND_LIVETIME = 3f;
        /// <summary>
        /// Instance ids of sources currently highlighted. While this list is non-empty, other
        /// sources stay ducked to m_AllVolumeChange.
        /// </summary>
        private List<int> m_VolumeSourceList;
        /// <summary>
        /// DateTime ticks of the last highlight added. UpdateVolumeSources waits 500 ms past this
        /// before checking whether highlights have ended.
        /// </summary>
        private long m_LastAddVolumeSourceTip = 0; //最后添加volume的时间
        private bool m_IsInitCallback = false;
        #endregion

        #region 局部突出音效同层级的声音播放上限控制
        /// <summary>
        /// Number of sounds counted as playing per q_replace_level. CheckSoundReplaceLevel compares
        /// it against the sound's q_limit.
        /// </summary>
        private Dictionary<int, int> m_SceneSource;

        #endregion

        #region 主角控制

        /// <summary>
        /// Lazily created shared instance returned by GetInstance.
        /// </summary>
        private static SoundManager _instance = null;
        #endregion

        /// <summary>
        /// UI语音播放时间记录
        /// </summary>
        private Dictionary<int, float> m_DicUIVoicePlayTime;

        /// <summary>
        /// Ducked volume for ordinary sounds. It is 0 before any highlight, q_volume / 100 while
        /// one is active, and -1 after ResetAllSoundVolume so the &gt; 0 test in LoadClipToPlay
        /// stops ducking.
        /// </summary>
        private float m_AllVolumeChange;
        /// <summary>
        /// Id of the one fade-in or fade-out timer, with 0 meaning none. Starting any fade goes
        /// through ClearTimer, which cancels the one already running.
        /// </summary>
        private uint m_FadeTimerId;
        /// <summary>
        /// Scratch list reused by UpdateVolumeSources and cleared at the start of each pass.
        /// </summary>
        private List<int> removeList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SoundManager()
        {
            //初始化使用的变量
            m_AllAudioSourceVolume = new Dictionary<int, float>();
            //默认的音乐和音效音量
            m_MusicVolume = 1f;
            m_SoundVolume = 1f;

            //声音节点目录初始化
            var iNameList = new Dictionary<AudioSourceRootType, string>();
            // Most node names come from the localization table; the UI and NPC nodes use fixed
            // names.
            iNameList.Add(AudioSourceRootType.BackGround, Localization.Get("script_SoundManager_desc0"));
            iNameList.Add(AudioSourceRootType.Environment, Localization.Get("script_SoundManager_desc1"));
            iNameList.Add(AudioSourceRootType.UI, "UI");
            iNameList.Add(AudioSourceRootType.Npc, "NPC");
            iNameList.Add(AudioSourceRootType.Event, Localization.Get("script_SoundManager_desc2"));
            iNameList.Add(AudioSourceRootType.UserSkill, Localization.Get("script_SoundManager_desc3"));
            iNameList.Add(AudioSourceRootType.BossEvent, Localization.Get("script_SoundManager_desc4"));
            iNameList.Add(AudioSourceRootType.BeHit, Localization.Get("script_SoundManager_desc5"));
            iNameList.Add(AudioSourceRootType.ExtendEvent, Localization.Get("script_SoundManager_desc6"));
            iNameList.Add(AudioSourceRootType.FootStep, Localization.Get("script_SoundManager_desc7"));
            iNameList.Add(AudioSourceRootType.NormalMonster, Localization.Get("script_SoundManager_desc8"));
            iNameList.Add(AudioSourceRootType.MicroPhone, Localization.Get("script_SoundManager_desc9"));
            m_AudioSourceRootName = iNameList;
            m_AudioSourceRoot = new Dictionary<AudioSourceRootType, GameObject>();

            //全局音量列表
            m_BeforeVolume = new Dictionary<int, float>();

            //UI声音列表
            m_UISource = new Dictionary<int, SoundSource>();

            m_EventSource = new List<SoundSource>();
            m_UserSkillSource = new List<SoundSource>();

            //BOSS事件声音列表
            m_BossSource = new List<SoundSource>();

            //受击声音列表
            m_BeHitSource = new List<SoundSource>();

            //扩展事件声音列表
            m_ExtendSource = new List<SoundSource>();

            //野怪事件声音列表
            m_NormalMonsterSource = new List<SoundSource>();

            //局部突出音效列表
            m_VolumeSourceList = new List<int>();
            //用于控制一些音效突出时，同层级的音效播放的数量
            m_SceneSource = new Dictionary<int, int>();

            //UI语音播放时间记录列表
            m_DicUIVoicePlayTime = new Dictionary<int, float>();

            removeList = new List<int>();

            //目前的语音可在多个场景开启和关闭，而日志没有支持，导致部分实例化的语音对象没被清除
            //这边放在场景跳转的时候，把实例化的语音对象清掉
            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnEventMapChange);
        }

        /// <summary>
        /// Runs when map loading finishes. Unless the change is only a line switch, every
        /// SoundSource under the root loses looping and is stopped, so nothing from the previous
        /// map keeps playing. Looping comes back from config on the next LoadClipToPlay.
        /// </summary>
        private void OnEventMapChange(params object[] arg)
        {
            if (m_SoundRoot != null && !SceneMgr.GetInstance().V_ChangeLine)
            {
                SoundSource[] sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
                for (int i = 0; i < sSoundSourceList.Length; i++)
                {
                    sSoundSourceList[i].V_Loop = false;
                    sSoundSourceList[i].F_Stop();
                }
            }
        }

        /// <summary>
        /// Mutes every SoundSource under the root except those on the microphone node, saving each
        /// one's volume first. The map is cleared beforehand, so it holds only the latest snapshot.
        /// m_SoundRoot must already exist.
        /// </summary>
        public void MakeSoundSilence()
        {
            m_AllAudioSourceVolume.Clear();
            var sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
            for (int i = 0; i < sSoundSourceList.Length; i++)
            {
                // The check compares the microphone node's own GameObject, so only sources
                // attached directly to that node are skipped.
                if (m_AudioSourceRoot.ContainsKey(AudioSourceRootType.MicroPhone) && m_AudioSourceRoot[AudioSourceRootType.MicroPhone].GetInstanceID() == sSoundSourceList[i].gameObject.GetInstanceID())
                {
                    continue;
                }
                else
                {
                    m_AllAudioSourceVolume.Add(sSoundSourceList[i].GetInstanceID(), sSoundSourceList[i].V_Volume);
                    sSoundSourceList[i].V_Volume = 0;
                }
            }
        }

        /// <summary>
        /// Undoes MakeSoundSilence. Each source gets its saved volume back. Sources created after
        /// the snapshot have no entry and are set to full volume 1.
        /// </summary>
        public void ResetSoundVolume()
        {
            var sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
            for (int i = 0; i < sSoundSourceList.Length; i++)
            {
                if (m_AudioSourceRoot.ContainsKey(AudioSourceRootType.MicroPhone) && m_AudioSourceRoot[AudioSourceRootType.MicroPhone].GetInstanceID() == sSoundSourceList[i].gameObject.GetInstanceID())
                {
                    continue;
                }
                else
                {
                    if (m_AllAudioSourceVolume.ContainsKey(sSoundSourceList[i].GetInstanceID()))
                    {
                        sSoundSourceList[i].V_Volume = m_AllAudioSourceVolume[sSoundSourceList[i].GetInstanceID()];
                    }
                    else
                    {
                        sSoundSourceList[i].V_Volume = 1;
                    }
                }
            }
        }

        /// <summary>
        /// 背音量
        /// </summary>
        public float V_MusicVolume
        {
            // Reads the MusicVolume setting as a percent and clamps it to [0.01, 1]. For example
            // 45 gives 0.45, 0 gives 0.01 and 150 gives 1. Each read overwrites the field, so the
            // setting decides what the getter returns.
            get
            {
                int volume = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.MusicVolume);
                m_MusicVolume = (float)volume / 100;
                if (m_MusicVolume < 0.01f)
                {
                    m_MusicVolume = 0.01f;
                }
                else if (m_MusicVolume > 1f)
                {
                    m_MusicVolume = 1f;
                }
                return m_MusicVolume;
            }
            // Clamps the same way as the getter, then calls ResetAllSoundVolume. That call sets
            // each source from m_BeforeVolume, not from this value.
            set
            {
                m_MusicVolume = value;
                if (m_MusicVolume < 0.01f)
                {
                    m_MusicVolume = 0.01f;
                }
                else if (m_MusicVolume > 1f)
                {
                    m_MusicVolume = 1f;
                }
                ResetAllSoundVolume();
            }
        }

        /// <summary>
        /// 音效音量
        /// </summary>
        public float V_SoundVolume
        {
            // Same percent-to-[0.01, 1] conversion as V_MusicVolume, read from the SoundVolume
            // setting.
            get
            {
                int volume = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.SoundVolume);
                m_SoundVolume = (float)volume / 100;
                if (m_SoundVolume < 0.01f)
                {
                    m_SoundVolume = 0.01f;
                }
                else if (m_SoundVolume > 1f)
                {
                    m_SoundVolume = 1f;
                }
                return m_SoundVolume;
            }
            // Clamps, then resets every source to its saved default through ResetAllSoundVolume.
            set
            {
                m_SoundVolume = value;
                if (m_SoundVolume < 0.01f)
                {
                    m_SoundVolume = 0.01f;
                }
                else if (m_SoundVolume > 1f)
                {
                    m_SoundVolume = 1f;
                }
                ResetAllSoundVolume();
            }
        }

        /// <summary>
        /// 背景音乐Id
        /// </summary>
        public int V_BackSoundId
        {
            get { return m_BackSoundId; }
        }

        /// <summary>
        /// 背景音效Id
        /// </summary>
        public int V_BackEffSoundId
        {
            get { return m_BackEffSoundId; }
        }

        /// <summary>
        /// Creates the instance on the first call; the constructor subscribes to the map-loaded
        /// event at that point.
        /// </summary>
        public static SoundManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SoundManager();
            }
            return _instance;
        }

        /// <summary>
        /// Starts background music by config id; id 0 is ignored. The BGM source is created once on
        /// the BackGround node. The id is always recorded, but the clip loads only while the music
        /// switch is on, so with music off this just remembers what to play later.
        /// </summary>
        public void F_PlayBGM(int pId)
        {
            if (pId == 0)
            {
                return;
            }
            //获取配置表配置的声音信息
            CSound csound = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (csound == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            //检查在播放背景音乐的时候，是否需要打开环境音效的淡入淡出效果
            bool bThinEffect = (csound.q_thineffect == 1);
            //获取此类型声音的节点
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.BackGround);
            if (objSoundRoot != null)
            {
                // The single BGM source is created on the first request and kept for every later
                // track.
                if (m_BGMSource == null)
                {
                    m_BGMSource = objSoundRoot.AddComponent<SoundSource>();
                    m_BGMSource.F_Init(AudioSourceRootType.BackGround);
                    m_BGMSource.V_Loop = true;//背景音乐配置表无法修改循环，强制写成了true
                }
                //若是要子节点的声音变化需要暂停，以及恢复循环播放的动作需要在播放前写下
                //变化了音乐则需要切换，而且需要停止其它节点的音乐
                if (pId != m_BackSoundId && V_OpenBackSound == false)
                {
                    //前面没有播放音乐情况下
                    m_bSoundChange = true;
                }
                //记录当前播放的音乐Id
                m_BackSoundId = pId;
                // With music off nothing is loaded here; the V_OpenBackSound setter later plays
                // m_BackSoundId.
                if (V_OpenBackSound)
                {
                    LoadClipToPlay(m_BGMSource, pId, 0, true, bThinEffect);
                }
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Stops the music. When the current track's config sets q_thineffect to 1, it fades out on
        /// the shared fade timer; otherwise it stops at once.
        /// </summary>
        public void F_StopBGM()
        {
            if (m_BGMSource != null)
            {
                CSound csound = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(m_BackSoundId);
                if (csound != null && csound.q_thineffect == 1)
                {
                    ClearTimer();
                    // Timer with no delay and an interval of 100. Each tick FadeOutMusic lowers
                    // the volume by 0.05, so a track at 1.0 goes silent after about 20 ticks.
                    m_FadeTimerId = TimerHeap.AddTimer(0, 100, FadeOutMusic, m_BGMSource);
                }
                else
                {
                    m_BGMSource.F_Stop();
                }
            }
        }

        /// <summary>
        /// Same flow as F_PlayBGM for the looping environment track on the Environment node, also
        /// gated by the music switch.
        /// </summary>
        public void F_PlayBGMEff(int pId)
        {
            if (pId == 0)
            {
                return;
            }
            //获取配置表配置的声音信息
            CSound csound = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (csound == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            //检查在播放背景音乐的时候，是否需要打开环境音效的淡入淡出效果
            bool bThinEffect = (csound.q_thineffect == 1);
            //获取此类型声音的节点
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.Environment);
            if (objSoundRoot != null)
            {
                if (m_BGMEffSource == null)
                {
                    m_BGMEffSource = objSoundRoot.AddComponent<SoundSource>();
                    m_BGMEffSource.F_Init(AudioSourceRootType.Environment);
                    m_BGMEffSource.V_Loop = true;
                }
                //记录当前播放的音效Id
                m_BackEffSoundId = pId;
                // Each request resets the environment volume to full before loading.
                m_fBackEffVolume = 1f;
                m_BGMEffSource.V_Volume = m_fBackEffVolume;
                if (V_OpenBackSound)
                {
                    LoadClipToPlay(m_BGMEffSource, pId, 0, true, bThinEffect);
                }
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Stops the environment track, fading on the shared timer when its config asks for fades.
        /// </summary>
        public void F_StopBGMEff()
        {
            if (m_BGMEffSource != null)
            {
                CSound csound = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(m_BackEffSoundId);
                if (csound != null && csound.q_thineffect == 1)
                {
                    ClearTimer();
                    m_FadeTimerId = TimerHeap.AddTimer(0, 100, FadeOutMusic, m_BGMEffSource);
                }
                else
                {
                    m_BGMEffSource.F_Stop();
                }
            }
        }

        /// <summary>
        /// Plays the looping low-health warning. Its id is the BloodWarning event row's numeric
        /// string; a non-numeric value makes Convert.ToInt32 throw. Playback follows the music
        /// switch rather than the effect switch. The source sits directly on m_SoundRoot instead of
        /// a category node.
        /// </summary>
        public void F_PlayLoopEff()
        {
            int pId = 0;
            var vEventSound = DBMgr.GetInstance().V_EventSoundConfigDB.GetEventSound(EM_EventSoundType.BloodWarning);
            if (vEventSound != null && !string.IsNullOrEmpty(vEventSound.q_EventSoundID_common))
            {
                pId = Convert.ToInt32((vEventSound.q_EventSoundID_common));
            }
            if (pId == 0)
            {
                return;
            }
            //获取配置表配置的声音信息
            CSound csound = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (csound == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            //检查在播放背景音乐的时候，是否需要打开环境音效的淡入淡出效果
            bool bThinEffect = (csound.q_thineffect == 1);
            //获取此类型声音的节点
            if (m_SoundRoot != null)
            {
                if (m_LoopSource == null)
                {
                    m_LoopSource = m_SoundRoot.AddComponent<SoundSource>();
                    m_LoopSource.F_Init(AudioSourceRootType.Environment);
                    m_LoopSource.V_Loop = true;
                }
                m_LoopVolume = 1f;
                m_LoopSource.V_Volume = m_LoopVolume;
                if (V_OpenBackSound)
                {
                    LoadClipToPlay(m_LoopSource, pId, 0, true, bThinEffect);
                }
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Stops the warning loop immediately, without a fade.
        /// </summary>
        public void F_StopLoopEff()
        {
            if (m_LoopSource != null)
            {
                m_LoopSource.F_Stop();
            }
        }
        /// <summary>
        /// 是否开启 背景音乐和背景音效
        /// </summary>
        public bool V_OpenBackSound
        {
            // Reads the MusicOpen setting each time.
            get
            {
                return SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.MusicOpen);
            }
            // Acts on the sources but does not write the setting. F_PlayBGM and F_PlayBGMEff only
            // load while the getter reads true, so the MusicOpen setting must already be true when
            // true is assigned here.
            set
            {
                bool bValue = value;
                if (bValue == true)
                {
                    // A loaded clip with no pending change is simply resumed at full volume. If
                    // the id changed while music was off, or nothing was ever loaded, both tracks
                    // are requested again from their recorded ids.
                    if (m_BGMSource != null && m_BGMSource.V_Clip != null)
                    {
                        //改变过音乐
                        if (m_bSoundChange == true)
                        {
                            if (m_BackSoundId > 0)
                            {
                                F_PlayBGM(m_BackSoundId);
                                // Reloading also restarts the environment track; an environment id
                                // of 0 is ignored by F_PlayBGMEff.
                                F_PlayBGMEff(m_BackEffSoundId);
                            }
                            m_bSoundChange = false;
                        }
                        else
                        {
                            if (!m_BGMSource.F_IsPlaying())
                            {
                                m_BGMSource.F_Play();
                                m_BGMSource.V_Volume = 1f;
                            }
                        }
                    }
                    else
                    {
                        if (m_BackSoundId > 0)
                        {
                            F_PlayBGM(m_BackSoundId);
                            F_PlayBGMEff(m_BackEffSoundId);
                        }
                    }
                }
                else
                {
                    // Switching off stops or fades both tracks but keeps their ids for a later
                    // restart.
                    F_StopBGM();
                    F_StopBGMEff();
                }
            }
        }

        /// <summary>
        /// 是否开启 所有音效，除了背景音乐和背景音效
        /// </summary>
        public bool V_OpenSoundEff
        {
            get
            {
                // Effect switch stored in the SoundOpen setting. Unlike V_OpenBackSound, the
                // setter only writes the setting and leaves sounds already playing alone.
                return SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.SoundOpen);
            }
            set
            {
                SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.SoundOpen, value);
            }
        }

        /// <summary>
        /// Returns false only when the sound's level already has q_limit or more counted plays and
        /// q_limit is positive. For example, with q_limit 2 and a count of 2 the sound is refused,
        /// while q_limit 0 never limits. A null config passes.
        /// </summary>
        private bool CheckSoundReplaceLevel(CSound pSoundInfo)
        {
            if (pSoundInfo != null && m_SceneSource.ContainsKey(pSoundInfo.q_replace_level) && m_SceneSource[pSoundInfo.q_replace_level] >= pSoundInfo.q_limit && pSoundInfo.q_limit > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops every AudioSource under the UI node, including ones not tracked in m_UISource. It
        /// then stops each pooled UI source and zeroes every per-level play counter.
        /// </summary>
        public void resetUI()
        {
            // 1、关闭m_UISource内的所有声音 2、关闭对象上所有的AudioSource，防止有未侦测到的AudioSource对象
            var vRoot = GetRootByType(AudioSourceRootType.UI);
            if (vRoot != null)
            {
                var vAudios = vRoot.GetComponentsInChildren<AudioSource>(true);
                foreach (var evAu in vAudios)
                {
                    evAu.Stop();
                }
            }

            foreach (var vSource in m_UISource)
            {
                vSource.Value.F_Stop();
            }

            if (m_SceneSource != null && m_SceneSource.Count > 0)
            {
                // Keys are copied first, because assigning through the indexer while enumerating
                // the dictionary can invalidate the enumerator.
                var vKeys = new List<int>(m_SceneSource.Keys);
                foreach (var vKey in vKeys)
                {
                    m_SceneSource[vKey] = 0;
                }
            }
        }

        /// <summary>
        /// Plays a UI sound and returns its slot key, or -1 when effects are off, the config is
        /// missing, the level cap is reached or no slot is free. Up to three slots are created;
        /// after that, the first idle slot whose last start was at least one second ago is reused.
        /// For example, slot 2 started at Time.time 10.4 is skipped at 11.0 even if idle, and is
        /// reusable from 11.4.
        /// </summary>
        public int F_PlayUISound(int pId)
        {
            //不够三个都往有且未声音停止的音节点上放；否则放一个新的声音节点开始播放；
            if (V_OpenSoundEff)
            {
                CSound soundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
                if (soundInfo != null)
                {
                    if (!CheckSoundReplaceLevel(soundInfo))
                    {
                        Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                        return -1;
                    }

                    GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.UI);
                    if (objSoundRoot != null)
                    {
                        SoundSource source = null;
                        int pSoundId = -1;
                        if (m_UISource.Count < m_MaxUISourceNum)
                        {
                            //创建一个新的节点
                            source = objSoundRoot.AddComponent<SoundSource>();
                            source.F_Init(AudioSourceRootType.UI);
                            source.V_Loop = false;
                            // Slots are never removed, so Count + 1 is always an unused key,
                            // giving 1, 2, 3.
                            pSoundId = m_UISource.Count + 1;
                            this.m_UISource.Add(m_UISource.Count + 1, source);
                        }
                        else
                        {
                            //不能继续创建新的Source，找一个空闲的Source用
                            foreach (var child in m_UISource)
                            {
                                if (!child.Value.F_IsPlaying())
                                {
                                    if (m_DicUIVoicePlayTime.ContainsKey(child.Key) && Time.time < m_DicUIVoicePlayTime[child.Key] + 1)
                                    {
                                        continue;
                                    }
                                    source = child.Value;
                                    pSoundId = child.Key;
                                    break;
                                }
                            }
                        }
                        if (source != null)
                        {
                            source.V_Volume = 1;
                            LoadClipToPlay(source, pId, 0, true, true);

                            // The start time is stored per slot key for the one-second reuse guard
                            // above.
                            if (m_DicUIVoicePlayTime.ContainsKey(pSoundId))
                            {
                                m_DicUIVoicePlayTime[pSoundId] = Time.time;
                            }
                            else
                            {
                                m_DicUIVoicePlayTime.Add(pSoundId, Time.time);
                            }
                            return pSoundId;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Picks one id from a weighted list of id_weight pairs separated by semicolons, summing
        /// weights against a roll in [0, 10000). With "101_3000;102_7000", a roll of 4500 is not
        /// under 3000 after the first entry but is under 10000 after the second, so 102 plays. If
        /// the weights total no more than the roll, nothing plays. A malformed entry is logged and
        /// skipped.
        /// </summary>
        public void F_PlayRandomSound(string pSound, SoundType pType)
        {
            if (!string.IsNullOrEmpty(pSound))
            {
                if (V_OpenSoundEff)
                {
                    int val = UnityEngine.Random.Range(0, 10000);
                    int tmp = 0;
                    string[] sounds = pSound.Split(';');
                    for (int i = 0; i < sounds.Length; i++)
                    {
                        try
                        {
                            string[] soundParams = sounds[i].Split('_');
                            tmp += Convert.ToInt32(soundParams[1]);
                            if (val < tmp)
                            {
                                int id = Convert.ToInt32(soundParams[0]);
                                Array.Clear(sounds, 0, sounds.Length);
                                Array.Clear(soundParams, 0, soundParams.Length);
                                F_PlaySound(pType, id);
                                break;
                            }
                        }
                        catch
                        {
                            Debuger.LogError("声音解析失败:" + pSound);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Schedules every entry of a semicolon list of id_delay pairs; each is played by
        /// F_PlaySound after its delay. The effect switch is checked only when scheduling, not when
        /// the timer fires.
        /// </summary>
        public void F_PlayPicSound(string pSound, SoundType pType)
        {
            if (!string.IsNullOrEmpty(pSound))
            {
                if (V_OpenSoundEff)
                {
                    string[] sounds = pSound.Split(';');
                    for (int i = 0; i < sounds.Length; i++)
                    {
                        string[] soundParams = sounds[i].Split('_');
                        int id = Convert.ToInt32(soundParams[0]);
                        uint tm = Convert.ToUInt32(soundParams[1]);

                        // The delay goes straight to TimerHeap, which LoadClipToPlay feeds in
                        // milliseconds (clip.length * 1000).
                        TimerHeap.AddTimer(tm, 0, (type, pId) => { F_PlaySound(type, pId); }, pType, id);
                    }
                }
            }
        }
        /// <summary>
        /// 播放指定类型的音效
        /// </summary>
        public void F_PlaySound(SoundType pType, int pSoundId)
        {
            switch (pType)
            {
                case SoundType.UISound:
                    F_PlayUISound(pSoundId);
                    break;
                case SoundType.BeHitSound:
                    F_PlayBeHitVoice(pSoundId);
                    break;
                case SoundType.UserSkillSound:
                    F_PlayUserSkillSound(pSoundId);
                    break;
                case SoundType.NpcSound:
                    F_PlayNpcVoice(pSoundId);
                    break;
                case SoundType.EventSound:
                    F_PlayEventVoice(pSoundId);
                    break;
                case SoundType.BossSound:
                    F_PlayBossEventSound(pSoundId);
                    break;
                case SoundType.ExtendEventSound:
                    F_PlayExtendEventVoice(pSoundId);
                    break;
                case SoundType.FootStepSound:
                    F_PlayFootStepVoice(pSoundId);
                    break;
                case SoundType.NormalMonsterSound:
                    F_PlayNormalMonsterVoice(pSoundId);
                    break;
            }
        }
        /// <summary>
        /// 停止指定的音效
        /// </summary>
        /// <param name="pId"></param>
        public void F_StopUISound(int pId)
        {
            if (m_UISource.ContainsKey(pId))
            {
                m_UISource[pId].F_Stop();
            }
        }

        /// <summary>
        /// 播放Npc说话音效
        /// </summary>
        /// <param name="pId"></param>
        public void F_PlayNpcVoice(int pId)
        {
            if (pId == 0)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.Npc);
            if (objSoundRoot != null)
            {
                if (m_NpcVoiceSource == null)
                {
                    //新创建一个
                    m_NpcVoiceSource = objSoundRoot.AddComponent<SoundSource>();
                    m_NpcVoiceSource.F_Init(AudioSourceRootType.Npc);
                    m_NpcVoiceSource.V_Loop = false;
                }
                if (m_NpcVoiceSource.F_IsPlaying())
                {
                    m_NpcVoiceSource.F_Stop();
                }
                m_NpcVoiceSource.V_Volume = 1.0f;//防止能被MakeSoundSilence迫降
                LoadClipToPlay(m_NpcVoiceSource, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Event sounds use at most two sources. Below the limit a new source is always created. At
        /// the limit the loop keeps the last idle source in list order, and if both are busy the
        /// sound is dropped.
        /// </summary>
        public void F_PlayEventVoice(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.Event);
            if (objSoundRoot != null)
            {
                SoundSource source = null;
                if (m_EventSource.Count < m_MaxEventSourceCount)
                {
                    //新创建一个
                    source = objSoundRoot.AddComponent<SoundSource>();
                    source.F_Init(AudioSourceRootType.Event);
                    source.V_Loop = false;
                    m_EventSource.Add(source);
                }
                else
                {
                    //不再继续创建
                    foreach (SoundSource es in m_EventSource)
                    {
                        if (!es.F_IsPlaying())
                        {
                            source = es;
                        }
                    }
                }
                if (source == null)
                {
                    return;
                }
                source.V_Volume = 1.0f;//防止能被MakeSoundSilence迫降
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Skill sounds prefer an idle source, then a new one up to three, then source 0 even if
        /// busy. There is no level-cap check here. Before playing, other sources still sounding
        /// above 0.95 are set to 0.95 and faded out, so the newest skill sound stands out.
        /// </summary>
        public void F_PlayUserSkillSound(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            GameObject objSoundRoot = GetRootByType(AudioSourceRootType.UserSkill);
            if (objSoundRoot != null)
            {
                SoundSource source = null;
                for (int i = 0; i < m_UserSkillSource.Count; i++)
                {
                    if (!m_UserSkillSource[i].F_IsPlaying())
                    {
                        source = m_UserSkillSource[i];
                        break;
                    }
                }

                if (source == null)
                {
                    if (m_UserSkillSource.Count < m_MaxUserSkillCount)
                    {
                        //新创建一个
                        source = objSoundRoot.AddComponent<SoundSource>();
                        source.F_Init(AudioSourceRootType.UserSkill);
                        source.V_Loop = false;
                        m_UserSkillSource.Add(source);
                    }
                    else
                    {
                        source = m_UserSkillSource[0];
                        for (int i = 1; i < m_UserSkillSource.Count; i++)
                        {
                            if (!m_UserSkillSource[i].F_IsPlaying())
                            {
                                m_UserSkillSource[i].V_Volume = 1f;
                            }
                        }
                    }
                }

                // 0.95 acts as a marker: a source at or below it is already fading or quiet and is
                // not faded again. The chosen source is excluded.
                for (int i = 0; i < m_UserSkillSource.Count; i++)
                {
                    if (m_UserSkillSource[i].F_IsPlaying()
                        && m_UserSkillSource[i].V_Volume > 0.95f
                        && m_UserSkillSource[i].GetInstanceID() != source.GetInstanceID())
                    {
                        m_UserSkillSource[i].V_Volume = 0.95f;
                        CoroutineManager.StartCoroutine(FadeOutSkillSound(m_UserSkillSource[i]));
                    }

                }
                // Stopping and setting volume 1 also ends any fade running on a reused source,
                // because FadeOutSkillSound quits once the volume is above 0.99.
                source.F_Stop();
                source.V_Volume = 1;
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Lowers the volume by 0.08 each frame until it is at or below 0.1, then mutes it. From
        /// 0.95 that takes 11 frames (0.95 - 11 * 0.08 = 0.07). If the source is raised above 0.99
        /// meanwhile, the fade stops and leaves it. While chat voice is recording or playing, the
        /// source is muted at once.
        /// </summary>
        IEnumerator FadeOutSkillSound(SoundSource source)
        {
            if (ChatVoice.GetInstance().IsPlayVoice == false && ChatVoice.GetInstance().IsRecord == false)
            {
                while (source.V_Volume > 0.1)
                {
                    if (source.V_Volume > 0.99F)
                    {
                        yield break;
                    }
                    source.V_Volume -= 0.08f;
                    yield return new WaitForEndOfFrame();
                }
            }
            source.V_Volume = 0;
            yield break;
        }

        /// <summary>
        /// Boss sounds prefer an idle source, then a new one up to two, then interrupt source 0.
        /// </summary>
        public void F_PlayBossEventSound(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }
            //先查找有没有可以播放的
            SoundSource source = null;
            foreach (SoundSource es in m_BossSource)
            {
                if (es != null && !es.F_IsPlaying())
                {
                    source = es;
                    break;
                }
            }
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.BossEvent);
            if (objSoundRoot != null)
            {
                if (source == null)
                {
                    if (m_BossSource.Count < m_MaxBossSourceNum)
                    {
                        //新创建一个
                        source = objSoundRoot.AddComponent<SoundSource>();
                        source.F_Init(AudioSourceRootType.BossEvent);
                        source.V_Loop = false;
                        m_BossSource.Add(source);
                    }
                    else
                    {
                        source = m_BossSource[0];
                    }
                }
                source.V_Volume = 1.0f;//防止能被MakeSoundSilence迫降
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Hit sounds use up to three sources; when all are busy the new hit is dropped instead of
        /// interrupting one.
        /// </summary>
        public void F_PlayBeHitVoice(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }
            //先查找有没有可以播放的
            SoundSource source = null;
            foreach (SoundSource es in m_BeHitSource)
            {
                if (es != null && !es.F_IsPlaying())
                {
                    source = es;
                    break;
                }
            }
            GameObject objSoundRoot = this.GetRootByType(AudioSourceRootType.BeHit);
            if (objSoundRoot != null)
            {
                if (source == null)
                {
                    if (m_BeHitSource.Count < m_MaxBeHitSourceNum)
                    {
                        //新创建一个
                        source = objSoundRoot.AddComponent<SoundSource>();
                        source.F_Init(AudioSourceRootType.BeHit);
                        source.V_Loop = false;
                        m_BeHitSource.Add(source);
                    }
                    else
                    {
                        return;
                    }
                }
                source.V_Volume = 1.0f;//防止能被MakeSoundSilence迫降
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Extended event sounds prefer an idle source, then a new one up to five, then interrupt
        /// source 0. Volume is left to LoadClipToPlay.
        /// </summary>
        public void F_PlayExtendEventVoice(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }

            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }

            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }

            //先查找有没有可以播放的
            SoundSource source = null;
            foreach (SoundSource es in m_ExtendSource)
            {
                if (es != null && !es.F_IsPlaying())
                {
                    source = es;
                    break;
                }
            }
            GameObject objSoundRoot = GetRootByType(AudioSourceRootType.ExtendEvent);
            if (objSoundRoot != null)
            {
                if (source == null)
                {
                    if (m_ExtendSource.Count < m_MaxExtendSourceNum)
                    {
                        //新创建一个
                        source = objSoundRoot.AddComponent<SoundSource>();
                        source.F_Init(AudioSourceRootType.ExtendEvent);
                        source.V_Loop = false;
                        m_ExtendSource.Add(source);
                    }
                    else
                    {
                        source = m_ExtendSource[0];
                    }
                }
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
        }

        /// <summary>
        /// Footsteps share one source, so a step still playing is cut off by the next. There is no
        /// level-cap check.
        /// </summary>
        public void F_PlayFootStepVoice(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }
            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }

            GameObject objSoundRoot = GetRootByType(AudioSourceRootType.FootStep);
            if (objSoundRoot != null)
            {
                if (m_FootStepSource == null)
                {
                    //新创建一个
                    m_FootStepSource = objSoundRoot.AddComponent<SoundSource>();
                    m_FootStepSource.F_Init(AudioSourceRootType.FootStep);
                    m_FootStepSource.V_Loop = false;
                }
                if (m_FootStepSource.F_IsPlaying())
                {
                    m_FootStepSource.F_Stop();
                }
                m_FootStepSource.V_Volume = 1.0f;//防止能被MakeSoundSilence迫降
                LoadClipToPlay(m_FootStepSource, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
            else
            {
                Debuger.LogError("2d声音节点没有创建？");
            }
        }

        /// <summary>
        /// Normal monster sounds prefer an idle source, then a new one up to two, then interrupt
        /// source 0.
        /// </summary>
        public void F_PlayNormalMonsterVoice(int pId)
        {
            if (pId == 0 || V_OpenSoundEff == false)
            {
                return;
            }

            CSound pSoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (pSoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }

            if (!CheckSoundReplaceLevel(pSoundInfo))
            {
                Debuger.Log("该层级声音的播放数量达到上限 soundId：" + pId);
                return;
            }

            //先查找有没有可以播放的
            SoundSource source = null;
            foreach (SoundSource es in m_NormalMonsterSource)
            {
                if (es != null && !es.F_IsPlaying())
                {
                    source = es;
                    break;
                }
            }
            GameObject objSoundRoot = GetRootByType(AudioSourceRootType.NormalMonster);
            if (objSoundRoot != null)
            {
                if (source == null)
                {
                    if (m_NormalMonsterSource.Count < m_MaxNormalMonsterSourceNum)
                    {
                        //新创建一个
                        source = objSoundRoot.AddComponent<SoundSource>();
                        source.F_Init(AudioSourceRootType.NormalMonster);
                        source.V_Loop = false;
                        m_NormalMonsterSource.Add(source);
                    }
                    else
                    {
                        source = m_NormalMonsterSource[0];
                    }
                }
                LoadClipToPlay(source, pId, 0, true, pSoundInfo.q_thineffect == 1);
            }
        }

        /// <summary>
        /// 重音音量
        /// </summary>
        /// <param name="pPlaySource">要重音的声音节点</param>
        /// <param name="pFadeVolume">播放要达到的音量</param>
        /// <returns></returns>
        IEnumerator StressVoiceVolume(SoundSource pPlaySource, float pFadeVolume)
        {
            if (m_SoundRoot != null)
            {
                SoundSource[] sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
                for (int i = 0; i < sSoundSourceList.Length; i++)
                {
                    sSoundSourceList[i].V_Loop = false;
                }
            }
            yield break;
        }
        /// <summary>
        /// 加载指定id的声音片段并且播放
        /// </summary>
        /// <param name="pPlaySource">播放节点</param>
        /// <param name="pId">声音资源Id</param>
        /// <param name="pDelay">播放延迟</param>
        /// <param name="pAsyn">是否异步加载</param>
        private void LoadClipToPlay(SoundSource pPlaySource, int pId, float pDelay = 0f, bool pAsyn = false, bool isFade = false)
        {
            CSound SoundInfo = DBMgr.GetInstance().V_SoundConfigDB.F_GetSound(pId);
            if (SoundInfo == null)
            {
                Debuger.LogError("没有找到指定ID:" + pId + "的声音配置");
                return;
            }
            if (!string.IsNullOrEmpty(SoundInfo.q_path))
            {
                // Timed count path: when the config gives q_time, the play is counted before the
                // asset loads and released q_time later. The loop test uses the source's flag as
                // it stands before the callback applies q_loop.
                if (SoundInfo.q_time > 0 && !pPlaySource.V_Loop)
                {
                    AddSoundNumRecord(SoundInfo.q_replace_level);
                    TimerHeap.AddTimer((uint)SoundInfo.q_time, 0, delegate ()
                    {
                        RemoveSoundNumRecord(SoundInfo.q_replace_level);
                    });
                }
                // The config path is resolved against the sound resource location before loading.
                string strPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Sound, SoundInfo.q_path);
                AssetManager.GetInstance().F_GetAsset(strPath, delegate (UnityEngine.Object go)
                {
                    if (go != null)
                    {
                        if (pPlaySource != null)
                        {
                            // Stopping first lets a reused source switch clips.
                            pPlaySource.F_Stop();
                            AudioClip clip = (AudioClip)go;
                            pPlaySource.V_Clip = clip;
                            pPlaySource.V_Loop = (SoundInfo.q_loop > 0) ? true : false;
                            pPlaySource.F_Play();
                            // Config volume is a percent. For example, q_volume_acquiescent 80
                            // gives 0.8, which is also saved in m_BeforeVolume so
                            // ResetAllSoundVolume can restore it after ducking.
                            float tmpVolume = (SoundInfo.q_volume_acquiescent) / 100f;
                            int sourceInstanceId = pPlaySource.GetInstanceID();
                            if (m_BeforeVolume.ContainsKey(sourceInstanceId))
                            {
                                m_BeforeVolume[sourceInstanceId] = tmpVolume;
                            }
                            else
                            {
                                m_BeforeVolume.Add(sourceInstanceId, tmpVolume);
                            }
                            // While a highlight is active (m_AllVolumeChange > 0), ordinary sounds
                            // (q_volume 0) start at the ducked level; otherwise they start at
                            // their default.
                            pPlaySource.V_Volume = (m_AllVolumeChange > 0 && SoundInfo.q_volume == 0) ? m_AllVolumeChange : tmpVolume;
                            // During chat voice recording or playback the sound plays muted. The
                            // rest of the setup, including highlight, fade and the clip-length
                            // count, is skipped.
                            if (ChatVoice.GetInstance().IsRecord || ChatVoice.GetInstance().IsPlayVoice)
                            {
                                pPlaySource.V_Volume = 0;
                                return;
                            }
                            // A sound with q_volume above 0 becomes the highlight only if none is
                            // active. m_AllVolumeChange becomes q_volume / 100, AddVolumeSource
                            // ducks every other source to it, and this source keeps its own
                            // default volume.
                            if (SoundInfo.q_volume > 0)
                            {
                                if (m_VolumeSourceList.Count == 0)
                                {
                                    m_AllVolumeChange = SoundInfo.q_volume / 100f;
                                    if (m_AllVolumeChange > 0)
                                    {
                                        AddVolumeSource(pPlaySource.GetInstanceID(), m_AllVolumeChange);
                                    }
                                    pPlaySource.V_Volume = tmpVolume;
                                }
                                else
                                {
                                    Debuger.Log("当前已存在需要突出的音效");
                                }
                            }
                            // Fade-in starts only when no fade timer is running. The source starts
                            // at 0 and rises 0.05 per tick to its default, so 0.8 takes 16 ticks.
                            if (SoundInfo.q_thineffect == 1 && m_FadeTimerId == 0)
                            {
                                ClearTimer();
                                pPlaySource.V_Volume = 0;
                                m_FadeTimerId = TimerHeap.AddTimer(0, 100, FadeInMusic, pPlaySource, SoundInfo.q_volume_acquiescent / 100f);
                            }
                            // Untimed count path: non-looping sounds without q_time are counted
                            // for the clip length, converted from seconds to milliseconds.
                            if (!pPlaySource.V_Loop && SoundInfo.q_time <= 0)
                            {
                                AddSoundNumRecord(SoundInfo.q_replace_level);
                                TimerHeap.AddTimer((uint)(clip.length * 1000), 0, delegate ()
                                {
                                    RemoveSoundNumRecord(SoundInfo.q_replace_level);
                                });
                            }
                        }
                    }
                    else
                    {
                        Debuger.LogError("读取不到声音文件，路径为：" + strPath);
                    }
                },
                typeof(UnityEngine.Object)
                , pAsyn, false
                , false
                , false
                , false
                , false);
            }
            else
            {
                Debuger.LogError("声音文件路径为空");
            }
        }
        /// <summary>
        /// Builds the root that every category node is parented to and attaches a SoundView. It
        /// must run before any play call or volume method.
        /// </summary>
        public void F_CreatSoundList(UnityEngine.Transform pRoot)
        {
            m_SoundRoot = new GameObject("SoundRoot");
            m_SoundRoot.transform.parent = pRoot;
            m_SoundRoot.transform.position = Vector3.zero;
            m_SoundRoot.transform.localRotation = Quaternion.identity;
            m_SoundRoot.transform.localScale = Vector3.one;

            SoundView sSoundView = m_SoundRoot.AddComponent<SoundView>();
        }
        private int FindCanUseId()
        {
            List<int> iKeyList = new List<int>(m_UISource.Keys);
            int iMaxKey = 0;
            for (int i = 0; i < iKeyList.Count; i++)
            {
                if (iKeyList[i] > iMaxKey)
                {
                    iMaxKey = iKeyList[i];
                }
            }
            if (iMaxKey < UInt16.MaxValue)
            {
                return iMaxKey + 1;
            }
            else
            {
                for (int i = 0; i < UInt16.MaxValue; i++)
                {
                    if (!m_UISource.ContainsKey(i))
                    {
                        return i;
                    }
                }
            }
            Debuger.LogWarning("UI控制id竟然用完了？");
            return -1;
        }
        /// <summary>
        /// 清除计时器
        /// </summary>
        private void ClearTimer()
        {
            if (m_FadeTimerId > 0)
            {
                TimerHeap.DelTimer(m_FadeTimerId);
            }
            m_FadeTimerId = 0;
        }
        /// <summary>
        /// 逐渐变小
        /// </summary>
        private void FadeOutMusic(SoundSource pPlaySource)
        {
            if (pPlaySource.V_Volume > 0.05)
            {
                pPlaySource.V_Volume -= 0.05f;
            }
            else
            {
                pPlaySource.V_Volume = 0;
                pPlaySource.F_Stop();
                ClearTimer();
            }
        }
        /// <summary>
        /// 逐渐变大
        /// </summary>
        private void FadeInMusic(SoundSource pPlaySource, float pMaxVolume)
        {
            if (pPlaySource.V_Volume < pMaxVolume)
            {
                pPlaySource.V_Volume += 0.05f;
            }
            else
            {
                pPlaySource.V_Volume = pMaxVolume;
                ClearTimer();
            }
        }

        /// <summary>
        /// Registers a source as the highlight. It is ignored during chat voice and for an id
        /// already listed. Only the first highlight ducks every other source under the root to
        /// volume; later ones just join the list. The per-frame UpdateVolumeSources check is
        /// registered here.
        /// </summary>
        private void AddVolumeSource(int sourceId, float volume)
        {
            if (ChatVoice.GetInstance().IsRecord || ChatVoice.GetInstance().IsPlayVoice)
                return;
            if (m_VolumeSourceList.Contains(sourceId))
                return;
            m_VolumeSourceList.Add(sourceId);
            if (!m_IsInitCallback)
            {
                EnterFrameManager.GetInstance().Register(UpdateVolumeSources);
            }
            if (m_VolumeSourceList.Count == 1)
            {
                SoundSource[] sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
                for (int i = 0; i < sSoundSourceList.Length; i++)
                {
                    if (sSoundSourceList[i].GetInstanceID() != sourceId)
                    {
                        sSoundSourceList[i].V_Volume = volume;
                    }
                }
            }

            // Restarts the 500 ms grace period that UpdateVolumeSources waits before checking.
            m_LastAddVolumeSourceTip = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Ends ducking: each source returns to its saved default from m_BeforeVolume, or 1 if none
        /// was saved, and m_AllVolumeChange becomes -1. It is skipped entirely while chat voice is
        /// recording or playing, leaving volumes as they are.
        /// </summary>
        private void ResetAllSoundVolume()
        {
            if (ChatVoice.GetInstance().IsRecord || ChatVoice.GetInstance().IsPlayVoice)
            {
                return;
            }
            SoundSource[] sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
            for (int i = 0; i < sSoundSourceList.Length; i++)
            {
                int tmpSourceId = sSoundSourceList[i].GetInstanceID();
                if (m_BeforeVolume.ContainsKey(tmpSourceId))
                {
                    sSoundSourceList[i].V_Volume = m_BeforeVolume[tmpSourceId];
                }
                else
                {
                    sSoundSourceList[i].V_Volume = 1;
                }
            }
            //block in case
            m_AllVolumeChange = -1;
        }
        //不需要对方法进行优化，因为该方法在静默情况下不会执行
        private void UpdateVolumeSources()
        {
            int iResponseSourceCount = m_VolumeSourceList.Count;
            if (iResponseSourceCount < 1)
                return;
            if (new TimeSpan(DateTime.Now.Ticks - m_LastAddVolumeSourceTip).TotalMilliseconds < 500)
                return;

            removeList.Clear();

            for (int j = iResponseSourceCount - 1; j >= 0; j--)
            {
                bool isSource = false;

                int curSourceId = m_VolumeSourceList[j];
                SoundSource[] sSoundSourceList = m_SoundRoot.GetComponentsInChildren<SoundSource>();
                for (int i = 0; i < sSoundSourceList.Length; i++)
                {
                    if (sSoundSourceList[i].GetInstanceID() == curSourceId)
                    {
                        if (sSoundSourceList[i].V_Loop)
                        {
                            removeList.Add(curSourceId);
                        }
                        else
                        {
                            if (!sSoundSourceList[i].F_IsPlaying())
                                removeList.Add(curSourceId);
                            isSource = true;
                        }
                    }
                }
                if (!isSource)
                {
                    removeList.Add(curSourceId);
                }
            }


            // Ids are removed after the scan, so the list is not changed while it is being read by
            // index.
            for (int i = 0; i < removeList.Count; i++)
            {
                foreach (var sourceId in m_VolumeSourceList)
                {
                    if (sourceId == removeList[i])
                    {
                        m_VolumeSourceList.Remove(sourceId);
                        break;
                    }
                }
            }


            if (m_VolumeSourceList.Count < 1)
            {
                ResetAllSoundVolume();
            }
        }

        public void F_ExtrudeMicrophone()
        {
        }

        /// <summary>
        /// Public entry that ends ducking and restores the saved volumes.
        /// </summary>
        public void F_ResetVolumes()
        {
            ResetAllSoundVolume();
        }
        /// <summary>
        /// 增加层声音播放记录
        /// </summary>
        /// <param name="layer">层级</param>
        private void AddSoundNumRecord(int layer)
        {
            if (m_SceneSource.ContainsKey(layer))
            {
                m_SceneSource[layer]++;
            }
            else
            {
                m_SceneSource.Add(layer, 1);
            }
        }
        /// <summary>
        /// 减少层声音播放记录
        /// </summary>
        /// <param name="layer"></param>
        private void RemoveSoundNumRecord(int layer)
        {
            if (m_SceneSource.ContainsKey(layer))
            {
                m_SceneSource[layer]--;
            }
        }

        /// <summary>
        /// Returns the ChatVoice on the microphone node, adding one the first time. Sources on that
        /// node are left alone by MakeSoundSilence and ResetSoundVolume.
        /// </summary>
        public ChatVoice F_GetMicroPhone()
        {
            var vGo = GetRootByType(AudioSourceRootType.MicroPhone);
            var pMicroPhone = vGo.GetComponent<ChatVoice>();
            if (pMicroPhone == null)
            {
                pMicroPhone = vGo.AddComponent<ChatVoice>();
            }
            return pMicroPhone;
        }


        /// <summary>
        /// 根据当前层级类型，获取该层音节点
        /// </summary>
        /// <param name="ptype"></param>
        /// <returns></returns>
        private GameObject GetRootByType(AudioSourceRootType ptype)
        {
            if (!m_AudioSourceRoot.ContainsKey(ptype))
            {
                GameObject objTmp = new GameObject { name = this.m_AudioSourceRootName[ptype] };
                objTmp.transform.parent = this.m_SoundRoot.transform;
                m_AudioSourceRoot.Add(ptype, objTmp);
            }
            return m_AudioSourceRoot[ptype];
        }
    }
}
