/*
 * Picks pet speech bubbles from configured triggers and passes them to the owning EudemonView. At
 * start it indexes every bubble config by trigger type and trigger value, subscribes to map
 * changes and fires the map trigger once. The level, skill, click and task hooks funnel into
 * OnTrigger, which matches the value, picks a weighted random line, and either shows it at once or
 * queues it by due time. Update drains that queue and a separate guaji-time schedule filled by
 * F_OnGuajiChange. Nothing is shown until F_SetOwner supplies a view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MU.Scence.Battle.EntityView;
using MU.Define;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI.EudemonTalk
{
    public class UserEudemonTalk : Core.MVC.View
    {
        /// <summary>
        /// Maps trigger type (as int) to trigger value to bubble config id, filled once by
        /// InitAllTalkInfo; a later config with the same type and value replaces an earlier one.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> m_AllTalkInfo = new Dictionary<int, Dictionary<int, int>>();
        private int clickPerTime;
        private int m_ClickCnt = 0;
        /// <summary>
        /// Per trigger type, pending lines keyed by the Time.time at which they fall due; two lines
        /// due at exactly the same time collapse into one.
        /// </summary>
        private Dictionary<EM_EudemonTalkTriggerType, Dictionary<float, string>> m_DelayShowTalks = new Dictionary<EM_EudemonTalkTriggerType, Dictionary<float, string>>();
        private EudemonView m_Ower;
        /// <summary>
        /// End of the current click-counting window in Time.time seconds; -1 means no window has
        /// started yet.
        /// </summary>
        private float m_ClickEndTime = -1;
        EudemonTalkLvTriggerView m_LvTrigger;
        /// <summary>
        /// Maps a due time in whole seconds to a bubble id for guaji-time lines, as scheduled by
        /// F_OnGuajiChange.
        /// </summary>
        Dictionary<int, int> m_GuajiTalkList = new Dictionary<int, int>();

        private int m_ClickPerTime
        {
            get
            {
                // Zero doubles as "not loaded", so a missing or zero config value makes the lookup
                // repeat on every read.
                if (clickPerTime == 0)
                {
                    var data = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalParamID.GlobalParamID_BubbleDelay);
                    if (data != null)
                    {
                        clickPerTime = data.q_int_value;
                    }
                }
                return clickPerTime;
            }
        }

        void Start()
        {
            // The index must be built before OnMapChange runs, otherwise the first map trigger
            // finds no entries.
            InitAllTalkInfo();
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ChangeMap.ToString(), OnMapChange);
            OnMapChange();
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ChangeMap.ToString(), OnMapChange);
            base.OnDestroy();
        }

        private int GetRandomKey()
        {
            // The int overload of Random.Range excludes the upper bound, so keys fall in 0..9999,
            // the scale that GetRandomTxt's ranges use.
            return Random.Range(0, 10000);
        }

        void InitAllTalkInfo()
        {
            var allInfo = DBMgr.GetInstance().V_EudemonCofigDB.F_GetAllEudemonBubbles();
            var i = allInfo.GetEnumerator();
            while (i.MoveNext())
            {
                var info = i.Current.Value;
                if (!m_AllTalkInfo.ContainsKey(info.q_type))
                {
                    m_AllTalkInfo[info.q_type] = new Dictionary<int, int>();
                }

                m_AllTalkInfo[info.q_type][info.q_value] = info.q_id;
            }
            i.Dispose();

            if (m_AllTalkInfo.ContainsKey((int)EM_EudemonTalkTriggerType.TaskTrigger) && m_AllTalkInfo.ContainsKey((int)EM_EudemonTalkTriggerType.GuajiTimeTrigger))
            {
                m_LvTrigger = gameObject.AddComponent<EudemonTalkLvTriggerView>();
                m_LvTrigger.F_SetOwner(this);
            }
            if (m_AllTalkInfo.ContainsKey((int)EM_EudemonTalkTriggerType.TaskNpcTrigger))
            {
                var view = gameObject.AddComponent<EudemonTaskTriggerView>();
                view.F_SetOwner(this);
            }
        }

        public void F_SetOwner(EudemonView owner)
        {
            m_Ower = owner;
        }

        /// <summary>
        /// Expects entries "min_max|text" separated by ';' and returns the text of the first entry
        /// whose half-open range [min,max) holds a random key. Example: "0_3000|Hi;3000_10000|Yo"
        /// with key 4521 returns "Yo". Entries lacking '|' or '_' are skipped, non-numeric bounds
        /// make int.Parse throw, and a key that no range covers yields an empty string.
        /// </summary>
        private string GetRandomTxt(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return string.Empty;
            }

            var key = GetRandomKey();

            var datas = txt.Split(';');
            for (int i = 0; i < datas.Length; i++)
            {
                if (string.IsNullOrEmpty(datas[i]))
                {
                    continue;
                }

                var info = datas[i].Split('|');
                if (info.Length > 1)
                {
                    var tmp = info[0].Split('_');
                    if (tmp.Length > 1)
                    {
                        var min = int.Parse(tmp[0]);
                        var max = int.Parse(tmp[1]);

                        if (key >= min && key < max)
                        {
                            return info[1];
                        }
                    }
                }
            }

            return string.Empty;
        }

        private void ShowTalk(EM_EudemonTalkTriggerType type, string txt)
        {
            // Talks raised before F_SetOwner are dropped.
            if (null != m_Ower)
            {
                m_Ower.F_AddTalk(type, txt);
            }
        }

        private void OnTrigger(EM_EudemonTalkTriggerType type, int val)
        {
            var tt = (int)type;

            // A new trigger of a type cancels that type's pending delayed lines, even when the new
            // value has no matching bubble.
            if (m_DelayShowTalks.ContainsKey(type))
            {
                m_DelayShowTalks[type].Clear();
            }

            if (m_AllTalkInfo.ContainsKey(tt))
            {
                // Only the entry whose value equals val is used, and the loop stops after it.
                foreach (var key in m_AllTalkInfo[tt].Keys)
                {
                    if (key == val)
                    {
                        var tmpId = m_AllTalkInfo[tt][key];
                        var tmpInfo = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonBubbleInfo(tmpId);
                        if (null != tmpInfo)
                        {
                            var txt = GetRandomTxt(tmpInfo.q_dialog);
                            if (!string.IsNullOrEmpty(txt))
                            {
                                if (tmpInfo.q_delaytime > 0)
                                {
                                    if (!m_DelayShowTalks.ContainsKey(type))
                                    {
                                        m_DelayShowTalks[type] = new Dictionary<float, string>();
                                    }

                                    // The delay is in milliseconds: q_delaytime 1500 at Time.time
                                    // 20 queues the line for 21.5.
                                    m_DelayShowTalks[type][Time.time + tmpInfo.q_delaytime / 1000.0f] = txt;
                                }
                                else
                                {
                                    ShowTalk(type, txt);
                                }

                                // A map trigger restarts the periodic chatter. StopAllCoroutines
                                // ends any running LoopTalk before a new one starts with this
                                // map's occasional lines.
                                if (type == EM_EudemonTalkTriggerType.MapTrigger)
                                {
                                    StopAllCoroutines();
                                    if (tmpInfo.q_occasion_time > 0)
                                    {
                                        StartCoroutine(LoopTalk(type, tmpInfo.q_dialog_occasion, tmpInfo.q_occasion_time));
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Waits time seconds, shows a random line from txt (possibly empty), then starts itself
        /// again. It repeats until StopAllCoroutines runs or the object is destroyed.
        /// </summary>
        IEnumerator LoopTalk(EM_EudemonTalkTriggerType type, string txt, int time)
        {
            yield return new WaitForSeconds(time);
            var tmp = GetRandomTxt(txt);
            ShowTalk(type, tmp);
            StartCoroutine(LoopTalk(type, txt, time));
        }

        private void OnMapChange(params object[] args)
        {
            // Uses the scene manager's current map id as the trigger value; args are ignored.
            OnTrigger(EM_EudemonTalkTriggerType.MapTrigger, SceneMgr.GetInstance().V_CurrentMapId);
        }

        public void F_OnUserLvChange(int lv)
        {
            OnTrigger(EM_EudemonTalkTriggerType.UserLvTrigger, lv);
        }

        public void F_OnUseSkill(int skillId)
        {
            OnTrigger(EM_EudemonTalkTriggerType.SkillTrigger, skillId);
        }

        /// <summary>
        /// Counts clicks within a window of m_ClickPerTime seconds and triggers on the running
        /// count. Example: with a window of 3, clicks at t=10, 12 and 14 give counts 1, 2, then 1
        /// again, because 14 is past the end time 13.
        /// </summary>
        public void F_OnClick()
        {
            var time = Time.time;
            if (m_ClickEndTime < 0 || m_ClickEndTime < time)
            {
                m_ClickEndTime = m_ClickPerTime + time;
                m_ClickCnt = 0;
            }

            ++m_ClickCnt;
            OnTrigger(EM_EudemonTalkTriggerType.ClickTrigger, m_ClickCnt);
        }

        public void F_OnTaskChange(int taskId)
        {
            OnTrigger(EM_EudemonTalkTriggerType.TaskTrigger, taskId);
        }

        /// <summary>
        /// Leaving guaji (v false) schedules each guaji bubble at its configured value in seconds
        /// after now: value 60 at Time.time 100.7 falls due at 160. Entering guaji (v true) cancels
        /// the schedule. Entries whose sums coincide overwrite each other.
        /// </summary>
        public void F_OnGuajiChange(bool v)
        {
            var tt = (int)EM_EudemonTalkTriggerType.GuajiTimeTrigger;

            if (m_AllTalkInfo.ContainsKey(tt))
            {
                if (!v)
                {
                    var curTime = (int)Time.time;
                    foreach (var key in m_AllTalkInfo[tt].Keys)
                    {
                        m_GuajiTalkList[key + curTime] = m_AllTalkInfo[tt][key];
                    }
                }
                else
                {
                    m_GuajiTalkList.Clear();
                }
            }
        }

        void Update()
        {
            // Due keys are collected and removed only after enumeration, because changing a
            // Dictionary while enumerating it throws InvalidOperationException.
            if (m_DelayShowTalks.Count > 0)
            {
                List<EM_EudemonTalkTriggerType> allClearFlag = null;
                var i = m_DelayShowTalks.Keys.GetEnumerator();
                while (i.MoveNext())
                {
                    var type = i.Current;
                    List<float> tmpshowCnt = null;
                    var k = m_DelayShowTalks[type].Keys.GetEnumerator();
                    while (k.MoveNext())
                    {
                        var key = k.Current;
                        if (Time.time >= key)
                        {
                            ShowTalk(type, m_DelayShowTalks[type][key]);
                            if (m_DelayShowTalks[type].ContainsKey(key))
                            {
                                if (null == tmpshowCnt)
                                {
                                    tmpshowCnt = new List<float>();
                                }
                                tmpshowCnt.Add(key);
                            }
                        }
                    }
                    k.Dispose();

                    if (null != tmpshowCnt)
                    {
                        for (int j = 0; j < tmpshowCnt.Count; j++)
                        {
                            m_DelayShowTalks[type].Remove(tmpshowCnt[j]);
                        }

                        // Types whose queue has emptied are removed afterwards for the same
                        // reason, so Count returns to zero once nothing is pending.
                        if (m_DelayShowTalks[type].Count == 0)
                        {
                            if (null == allClearFlag)
                            {
                                allClearFlag = new List<EM_EudemonTalkTriggerType>();
                            }
                            allClearFlag.Add(type);
                        }
                    }
                }
                i.Dispose();

                if (null != allClearFlag)
                {
                    for (int i2 = 0; i2 < allClearFlag.Count; i2++)
                    {
                        m_DelayShowTalks.Remove(allClearFlag[i2]);
                    }
                }
            }

            if (m_GuajiTalkList.Count > 0)
            {
                var i = m_GuajiTalkList.Keys.GetEnumerator();
                while (i.MoveNext())
                {
                    var key = i.Current;
                    // A guaji line fires when Time.time is within one second of its due time, so a
                    // due time already more than a second in the past is never shown.
                    if (Mathf.Abs(Time.time - key) <= 1.0f)
                    {
                        var tmpId = m_GuajiTalkList[key];
                        var tmpInfo = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonBubbleInfo(tmpId);
                        if (null != tmpInfo)
                        {
                            var txt = GetRandomTxt(tmpInfo.q_dialog);
                            ShowTalk(EM_EudemonTalkTriggerType.GuajiTimeTrigger, txt);
                            // At most one guaji line is shown per frame. The method returns right
                            // after removing it, before the enumerator advances again.
                            m_GuajiTalkList.Remove(key);
                            return;
                        }
                    }
                }
                i.Dispose();
            }
        }
    }
}
