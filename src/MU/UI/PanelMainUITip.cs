/*
 * Keeps the battle main UI's shortcut tips and a low-HP warning in step with game state. Each tip
 * is requested from UIManager.F_ShowTips with a callback that receives the MainUIShortCutTips
 * instance, and the panel stores it in a field or dictionary. Hiding a tip destroys its object and
 * clears that reference. Activity tips go through a queue polled by a timer, with m_block allowing
 * only one request at a time. HP changes drive the warning tween and its looping sound, and
 * map-load events show or hide activity tips by the current map's zone value.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using MU.Data.Net;
using Core.Net;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;
using Core.Panel;
using Core.Timer;
using MU.Manager;
using MU.Data.Config;

using Core.Sound;

namespace MU.UI
{
    /// <summary>
    /// 战斗主界面提示面板
    /// 只有关闭主界面 和 切换战斗服(离主城)的时候，才需要删除这部分提示。其它情况走active
    /// </summary>
    public class PanelMainUITip : BaseTabPanel
    {
        #region UI
        
        [SerializeField]
        private UILabel m_txt_GuardCount;   //守护值

        [SerializeField] private UISprite m_spAutoFindPath;

        [SerializeField]
        private GameObject m_goNoMedicParent;

        [SerializeField] private TweenAlpha m_tweenWarningTips;

        #endregion

        #region 参数
        /// <summary>
        /// Cached HP warning threshold, in parts of 10000 of max HP; 0 means the value has not been
        /// read yet.
        /// </summary>
        private int m_HPScale;
        /// <summary>
        /// Loads the value from the global config DB on first access and caches it. Because 0 marks
        /// "not loaded", a stored value of 0 is read again on the next access.
        /// </summary>
        private int m_HPWarningScale
        {
            get
            {
                if (m_HPScale == 0)
                {
                    m_HPScale = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(521).q_int_value;
                }
                return m_HPScale;
            }
        }
        private MainUIShortCutTips m_NoHPMedicTip;
        private MainUIShortCutTips m_NoMPMedicTip;
        private MainUIShortCutTips m_NoAutoSwallowTip;

        private MainUIShortCutTips m_goHomeBoss;

        private MainUIShortCutTips m_HasEarningReplevy;

        /// <summary>
        /// Maps an activity id to its activity-open tip. Entries are added only by the queue
        /// callback in ShowTips, so an id is absent while its request is pending.
        /// </summary>
        private Dictionary<int, MainUIShortCutTips> m_DicActivityOpen = new Dictionary<int, MainUIShortCutTips>();

        /// <summary>
        /// Maps a guard id to its overdue tip; F_ShowBtnGuardOverDue keeps at most one tip per
        /// guard.
        /// </summary>
        private Dictionary<long, MainUIShortCutTips> m_DicGuardOverTips = new Dictionary<long, MainUIShortCutTips>();

        /// <summary>
        /// FIFO of activity ids waiting for a tip. The head id stays in place until its tip
        /// arrives, and the callback then removes it.
        /// </summary>
        private List<int> m_listId = new List<int>();

        /// <summary>
        /// True while a queued activity tip request is outstanding, so the timer does not send a
        /// second request for the same head id.
        /// </summary>
        private bool m_block = false;

        /// <summary>
        /// Id of the queue-polling timer. 0 means no timer is running, so ShowTips must start one.
        /// </summary>
        private uint m_Timerid;

        #endregion

        /// <summary>
        /// Binds to the battle user model and hooks HP changes. It also evaluates HP once right
        /// away, so the warning matches the state the panel starts in.
        /// </summary>
        private void Start()
        {
            Init(BattleMgr.GetInstance().V_UserModel);

            BindModel(EM_Property.HP, OnEventHPChange);
            OnEventHPChange();

            // When a map finishes loading, the handler re-checks whether activity tips may be
            // visible on the new map.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnEventMapChange);
        }

        /// <summary>
        /// Destroys every tip object the panel still references, including all dictionary entries.
        /// The null and gameObject checks skip entries whose tip is already gone.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_NoHPMedicTip != null && m_NoHPMedicTip.gameObject != null)
            {
                GameObject.Destroy(m_NoHPMedicTip.gameObject);
            }
            if (m_NoMPMedicTip != null && m_NoMPMedicTip.gameObject != null)
            {
                GameObject.Destroy(m_NoMPMedicTip.gameObject);
            }
            if (m_NoAutoSwallowTip != null && m_NoAutoSwallowTip.gameObject != null)
            {
                GameObject.Destroy(m_NoAutoSwallowTip.gameObject);
            }

            if (m_goHomeBoss != null && m_goHomeBoss.gameObject != null)
            {
                GameObject.Destroy(m_goHomeBoss.gameObject);
            }

            if (m_HasEarningReplevy != null && m_HasEarningReplevy.gameObject != null)
            {
                GameObject.Destroy(m_HasEarningReplevy.gameObject);
            }

            foreach (KeyValuePair<int, MainUIShortCutTips> _kv in m_DicActivityOpen)
            {
                if (_kv.Value != null && _kv.Value.gameObject != null)
                {
                    GameObject.Destroy(_kv.Value.gameObject);
                }
            }

            foreach (KeyValuePair<long, MainUIShortCutTips> _kv in m_DicGuardOverTips)
            {
                if(_kv.Value != null && _kv.Value.gameObject != null)
                {
                    GameObject.Destroy(_kv.Value.gameObject);
                }
            }
        }

        #region 事件

        /// <summary>
        /// The warning shows when HP is above 0 and at or below the configured share of max HP.
        /// Example: a scale of 2000 and max HP 50000 give a threshold of 2000 / 10000 * 50000 =
        /// 10000. HP 8000 shows the warning; HP 12000 or 0 hides it.
        /// </summary>
        private void OnEventHPChange(params object[] arg1)
        {
            long curHP = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.HP);

            long extendHp = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MAXHP);
            ShowWarningTips(curHP > 0 && curHP <= m_HPWarningScale / 10000f * extendHp);
        }

        /// <summary>
        /// Acts only when activity tips exist. They are shown when a current map exists and its
        /// q_map_zones is 0, and hidden otherwise, including when the map info is null.
        /// </summary>
        private void OnEventMapChange(params object[] arg1)
        {
            if (m_DicActivityOpen.Count > 0)
            {
                CMap _curMapInfo = SceneMgr.GetInstance().V_CurrentMapInfo;
                bool _show = _curMapInfo != null && _curMapInfo.q_map_zones == 0;
                foreach (KeyValuePair<int, MainUIShortCutTips> _kv in m_DicActivityOpen)
                {
                    if (_kv.Value != null)
                    {
                        _kv.Value.gameObject.SetActive(_show);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows or hides the held tips together, without creating or destroying any.
        /// </summary>
        public void F_ShowAllTips(bool pShow)
        {
            if (m_NoHPMedicTip != null)
            {
                m_NoHPMedicTip.gameObject.SetActive(pShow);
            }

            if (m_NoMPMedicTip != null)
            {
                m_NoMPMedicTip.gameObject.SetActive(pShow);
            }

            if (m_goHomeBoss != null)
            {
                m_goHomeBoss.gameObject.SetActive(pShow);
            }

            if (m_HasEarningReplevy != null)
            {
                m_HasEarningReplevy.gameObject.SetActive(pShow);
            }

            foreach (KeyValuePair<int, MainUIShortCutTips> _kv in m_DicActivityOpen)
            {
                if (_kv.Value != null)
                {
                    // Inside a dungeon, activity tips can be hidden by this call but are never
                    // turned back on by it.
                    if (pShow && DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.None)
                        continue;

                    _kv.Value.gameObject.SetActive(pShow);
                }
            }

            foreach (KeyValuePair<long, MainUIShortCutTips> _kv in m_DicGuardOverTips)
            {
                if (_kv.Value != null)
                {
                    _kv.Value.gameObject.SetActive(pShow);
                }
            }
        }

        public void F_ShowAutoFindPath(bool pShow)
        {
            m_spAutoFindPath.gameObject.SetActive(pShow);
        }

        /// <summary>
        /// Creates the no-HP-potion tip on the first show only. While the tip exists, later show
        /// calls do nothing, so their pModelId is not applied. Hiding destroys the tip and clears
        /// the field, so the next show creates a fresh one.
        /// </summary>
        public void F_ShowBtnBuyHPMedic(bool pShow, int pModelId)
        {
            if (pShow)
            {
                if (m_NoHPMedicTip == null)
                {
                    System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                    {
                        var _tips = baseTips;
                        if (_tips != null)
                        {
                            m_NoHPMedicTip = _tips;
                            m_NoHPMedicTip.F_RefreshNoMedic(pModelId, true);
                        }
                    };
                    // The field is set inside the callback from the tip handed back, so it stays
                    // null until that callback runs.
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
                }
                
            }
            else
            {
                if (m_NoHPMedicTip != null)
                {
                    GameObject.Destroy(m_NoHPMedicTip.gameObject);
                    m_NoHPMedicTip = null;
                }
            }
        }

        /// <summary>
        /// Unlike the potion tips, an existing auto-swallow tip is refreshed in place with each new
        /// message. Hiding destroys it and clears the field.
        /// </summary>
        public void F_ShowAutoSwallowInfo(ResAutoSwallowInfoMessage msg, bool pShow)
        {
            if (pShow)
            {
                if (m_NoAutoSwallowTip == null)
                {
                    System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                    {
                        var _tips = baseTips;
                        if (_tips != null)
                        {
                            m_NoAutoSwallowTip = _tips;
                            m_NoAutoSwallowTip.F_ShowAutoSwallowInfo(msg);
                        }
                    };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
                }
                else
                {
                    m_NoAutoSwallowTip.F_ShowAutoSwallowInfo(msg);
                }
            }
            else
            {
                if (m_NoAutoSwallowTip != null)
                {
                    GameObject.Destroy(m_NoAutoSwallowTip.gameObject);
                    m_NoAutoSwallowTip = null;
                }
            }
        }

        /// <summary>
        /// Each call requests a new tip and points m_goHomeBoss at it. As with the activity tips,
        /// the tip is visible only when the current map's q_map_zones is 0.
        /// </summary>
        public void F_ShowHomeBoss(int _id)
        {
            System.Action<MainUIShortCutTips> _callback = (baseTips) =>
            {
                var _tips = baseTips;
                if (_tips != null)
                {
                    _tips.ShowBossHome(_id);
                    CMap _curMapInfo = SceneMgr.GetInstance().V_CurrentMapInfo;
                    _tips.gameObject.SetActive(_curMapInfo != null && _curMapInfo.q_map_zones == 0);
                    m_goHomeBoss = _tips;
                }
            };
            UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
        }
        
        /// <summary>
        /// Showing replaces any tip for the activity by removing it and queueing the id again.
        /// Hiding destroys and removes the activity's tip if one is held.
        /// </summary>
        public void F_ShowActivityTip(int pActivityId, bool pShow)
        {
            if (pShow)
            {
                // Any existing tip for this activity is removed first: the queue skips an id whose
                // key is already in the dictionary, so a leftover entry would drop the new tip.
                if (m_DicActivityOpen.ContainsKey(pActivityId))
                {
                    if (m_DicActivityOpen[pActivityId] != null && m_DicActivityOpen[pActivityId].gameObject != null)
                    {
                        GameObject.Destroy(m_DicActivityOpen[pActivityId].gameObject);
                    }
                    m_DicActivityOpen.Remove(pActivityId);
                }
                ShowTips(pActivityId);
            }
            else
            {
                if (m_DicActivityOpen.ContainsKey(pActivityId))
                {
                    if (m_DicActivityOpen[pActivityId] != null && m_DicActivityOpen[pActivityId].gameObject != null)
                    {
                        GameObject.Destroy(m_DicActivityOpen[pActivityId].gameObject);
                    }
                    m_DicActivityOpen.Remove(pActivityId);
                }
            }
        }

        /// <summary>
        /// Appends the id and starts the polling timer only if none is running. Later ids just join
        /// the list and are picked up by the same timer.
        /// </summary>
        private void ShowTips(int _id)
        {
            m_listId.Add(_id);

            if(m_Timerid > 0)
            {
                return;
            }

            // On each tick, if ids are waiting and no request is outstanding, the head id is
            // looked up in the activity-open config and a tip is requested. When the list is
            // empty, the timer deletes itself and resets m_Timerid, so the next ShowTips starts a
            // new one.
            m_Timerid = TimerHeap.AddTimer(100, 100, delegate()
            {
                if (m_listId.Count > 0 && !m_block)
                {
                    int _curId = m_listId[0];
                    // An id that already has a tip (the same activity queued twice before its tip
                    // was made) is skipped, so it doesn't hold up the ids behind it.
                    if(m_DicActivityOpen.ContainsKey(_curId))
                    {
                        m_listId.RemoveAt(0);
                        return;
                    }
                    CActivities _active = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(_curId);
                    if(_active != null)
                    {
                        System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                        {
                            var _tips = baseTips;
                            if (_tips != null)
                            {
                                _tips.F_RefreshActivityOpen(_active);
                                CMap _curMapInfo = SceneMgr.GetInstance().V_CurrentMapInfo;
                                _tips.gameObject.SetActive(_curMapInfo != null && _curMapInfo.q_map_zones == 0);
                                // Registering the tip, dropping the head id and clearing m_block
                                // happen together, which lets the next tick move on to the
                                // following id.
                                m_DicActivityOpen.Add(_curId, _tips);
                                m_listId.RemoveAt(0);
                                m_block = false;
                            }
                        };
                        // Set before the request, so ticks that happen while waiting for the
                        // callback leave the queue alone.
                        m_block = true;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
                    }
                }
                else if (m_listId.Count == 0)
                {
                    TimerHeap.DelTimer(m_Timerid);
                    m_Timerid = 0;
                }
            });
        }

        /// <summary>
        /// Same flow as the HP potion tip, but passes false instead of true to F_RefreshNoMedic.
        /// </summary>
        public void F_ShowBtnBuyMPMedic(bool pShow, int pModelId)
        {
            if (pShow)
            {
                if (m_NoMPMedicTip == null)
                {
                    System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                    {
                        var _tips = baseTips;
                        if (_tips != null)
                        {
                            m_NoMPMedicTip = _tips;
                            m_NoMPMedicTip.F_RefreshNoMedic(pModelId, false);
                        }
                    };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
                }

            }
            else
            {
                if (m_NoMPMedicTip != null)
                {
                    GameObject.Destroy(m_NoMPMedicTip.gameObject);
                    m_NoMPMedicTip = null;
                }
            }
        }

        /// <summary>
        /// Created once on the first show and destroyed on hide, like the potion tips.
        /// ShowEarningReplevy takes no arguments, so there is nothing to refresh on repeated shows.
        /// </summary>
        public void F_ShowBtnEarningReplevy(bool pShow)
        {
            if (pShow)
            {
                if (m_HasEarningReplevy == null)
                {
                    System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                    {
                        var _tips = baseTips;
                        if (_tips != null)
                        {
                            m_HasEarningReplevy = _tips;
                            m_HasEarningReplevy.ShowEarningReplevy();
                        }
                    };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
                }

            }
            else
            {
                if (m_HasEarningReplevy != null)
                {
                    GameObject.Destroy(m_HasEarningReplevy.gameObject);
                    m_HasEarningReplevy = null;
                }
            }
        }

        /// <summary>
        /// Unlike the potion tips, every show call sends a new request, so the guard's tip is
        /// always rebuilt through F_RefreshGuardOverDue.
        /// </summary>
        public void F_ShowBtnGuardOverDue(bool pShow, long pGuardId)
        {
            if (pShow)
            {
                // Any old tip for this guard is dropped before the request, and the callback
                // replaces any tip that arrived meanwhile for the same key.
                if(m_DicGuardOverTips.ContainsKey(pGuardId))
                {
                    if (m_DicGuardOverTips[pGuardId] != null && m_DicGuardOverTips[pGuardId].gameObject != null)
                    {
                        GameObject.Destroy(m_DicGuardOverTips[pGuardId].gameObject);
                    }
                    m_DicGuardOverTips.Remove(pGuardId);
                }

                System.Action<MainUIShortCutTips> _callback = (baseTips) =>
                {
                    var _tips = baseTips;
                    if (_tips != null)
                    {
                        _tips.F_RefreshGuardOverDue(pGuardId);
                        MainUIShortCutTips _old;
                        if (m_DicGuardOverTips.TryGetValue(pGuardId, out _old) && _old != null && _old.gameObject != null)
                        {
                            GameObject.Destroy(_old.gameObject);
                        }
                        m_DicGuardOverTips[pGuardId] = _tips;
                    }
                };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { _callback }, false, true);
            }
            else
            {
                if (m_DicGuardOverTips.ContainsKey(pGuardId))
                {
                    if (m_DicGuardOverTips[pGuardId] != null && m_DicGuardOverTips[pGuardId].gameObject != null)
                    {
                        GameObject.Destroy(m_DicGuardOverTips[pGuardId].gameObject);
                    }
                    m_DicGuardOverTips.Remove(pGuardId);
                }
            }
        }

        /// <summary>
        /// Showing starts the looping sound, and hiding stops it. The tween object is activated or
        /// deactivated last in both cases.
        /// </summary>
        private void ShowWarningTips(bool pShow)
        {
            if (pShow)
            {
                // Sets the sprite's alpha to the tween's from value, so it starts at the tween's
                // first value rather than wherever the last run stopped.
                UISprite _img =
                    m_tweenWarningTips.transform.GetComponent<UISprite>();
                if (_img != null)
                {
                    _img.alpha = m_tweenWarningTips.from;
                }

                // PingPong makes the warning pulse back and forth until the object is hidden, and
                // ResetToBeginning restarts it from the start on every show.
                m_tweenWarningTips.style = UITweener.Style.PingPong;
                m_tweenWarningTips.ResetToBeginning();
                m_tweenWarningTips.PlayForward();
                SoundManager.GetInstance().F_PlayLoopEff();
            }
            else
            {
                SoundManager.GetInstance().F_StopLoopEff();
            }

            m_tweenWarningTips.gameObject.SetActive(pShow);
        }
    }
}
