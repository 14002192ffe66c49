/*
 * Runs the scrolling-comment layer. While worship is open, the player is in the area and the layer
 * is active and focused, Update fetches a batch of comments at random intervals and spawns one
 * DanmuItem each. Items are pooled: idle ones wait inactive in danmuItemList, and Back2Here
 * returns an item there on arrival. Each item gets a random lane from fixed heights; free lanes
 * sit in ids and taken ones in usedIds, so a lane repeats only after all are used. Single comments
 * from the model event take the same path through F_QuickAdd.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;
using Core.MVC;
using MU.Define;

namespace MU.UI
{
    public class DanmuSystem : View
    {
        [SerializeField]
        private Transform m_top;

        [SerializeField]
        private Transform m_bottom;

        [SerializeField]
        private Transform m_dest;

        [SerializeField]
        private GameObject m_danmuItem;

        [SerializeField]
        private GameObject m_danmuParent;

        /// <summary>
        /// Idle, inactive pooled items, reused before any new one is instantiated.
        /// </summary>
        List<DanmuItem> danmuItemList = new List<DanmuItem>();
        /// <summary>
        /// Every instantiated item object, which ClearDanmu uses to destroy them all.
        /// </summary>
        List<GameObject> allDanmuItemList = new List<GameObject>();
        bool isActive = true;
        private List<Danmu> V_DanmuList;
        private float randTime;
        private float timer;
        private float timeOffset;
        private float totalTimeOffset;
        List<int> m_DanmuHeightList = new List<int>();
        List<int> ids =new List<int>();
        List<int> usedIds = new List<int>();
        Dictionary<int,float> m_DanmuWidth = new Dictionary<int, float>();
        private CGlobal config1;
        private float getTime1;
        private float getTime2;

        protected override void Awake()
        {
            base.Awake();
            // Yields seven lanes, indices 0 to 6, from 194 down to -148 in steps of 57; ids starts
            // with all of them free.
            for (int i = 0; i < 50; i++)
            {
                var height = 194 - i*57;
                if (height >= -194)
                {
                    m_DanmuHeightList.Add(height);
                    ids.Add(i);
                }
                else
                {
                    return;
                }
            }
            config1 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1825);
            var res2 = config1.q_string_value.Split('|')[0].Split('_');
            getTime1 = float.Parse(res2[0]);
            getTime2 = float.Parse(res2[1]);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ApplicationFocus.ToString(),
                OnFoucsEvent);
        }

        private void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.QuickAddNewComment, AddDanmu);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ApplicationFocus.ToString(), OnFoucsEvent);
        }

        private void OnFoucsEvent(params object[] args)
        {
            // Losing focus destroys only the idle pooled items and resets the schedule. With
            // randTime back at 0, the next qualifying Update fetches and spawns a batch at once.
            var isFoucsed = (bool)args[0];
            if (!isFoucsed)
            {
                for (int i = 0; i < danmuItemList.Count; i++)
                {
                    if (danmuItemList[i].gameObject != null)
                    {
                        Destroy(danmuItemList[i].gameObject);
                    }
                }
                danmuItemList.Clear();
                V_DanmuList = null;
                randTime = 0;
                timer = 0;
            }
        }


        private bool m_isFocus = true;

        public void ClearDanmu()
        {
            for (int i = 0; i < allDanmuItemList.Count; i++)
            {
               Destroy(allDanmuItemList[i]); 
            }
            allDanmuItemList.Clear();
            danmuItemList.Clear();
        }

        public void F_SetActive(bool v)
        {
            isActive = v;
        }

        public void F_QuickAdd(int type, string title, string content)
        {
            if (!ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
            {
                return;
            }
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (!isActive)
            {
                return;
            }
            if (!m_isFocus)
            {
                return;
            }
            DanmuItem item = null;
            // Takes an idle item from the front of the pool, or else instantiates a new child of
            // m_danmuParent and records it.
            if (danmuItemList.Count != 0)
            {
                item = danmuItemList[0];
                danmuItemList.RemoveAt(0);
                item.gameObject.SetActive(true);
            }
            else
            {
                GameObject go = NGUITools.AddChild(m_danmuParent, m_danmuItem);
                go.SetActive(true);
                item = go.GetComponent<DanmuItem>();
                allDanmuItemList.Add(go);
            }
            var ccount = ids.Count;
            // Picks a random free lane and moves it to usedIds so it won't repeat; once none are
            // free, all lanes are freed again. For example, with lanes 0..6, after seven spawns
            // ids is empty and gets refilled with 0..6.
            var targetIdx = Random.Range(0, ccount);
            var target = ids[targetIdx];
            var targetHeight = m_DanmuHeightList[target];
            if (ids.Contains(target))
            {
                ids.Remove(target);
                usedIds.Add(target);
            }
            if (ids.Count == 0)
            {
                for (int i = 0; i < m_DanmuHeightList.Count; i++)
                {
                    ids.Add(i);
                }
                usedIds.Clear();
            }
            item.gameObject.transform.localPosition =
                new Vector3(m_top.transform.localPosition.x, targetHeight, 0);
            var moveType = Random.Range(0, 1);
            // F_SetDest runs before F_Init because F_Init derives the stage-one speed from the
            // middle distance (400) set here.
            item.F_SetDest(m_dest.localPosition.x, 400 ,Back2Here);
            item.F_Init(type, title, content, moveType);
        }

        private void AddDanmu(params object[] args)
        {
            // Event args are read as type, title and content in that order; other types throw
            // InvalidCastException.
            var type = (int)args[0];
            var title = (string)args[1];
            var content = (string)args[2];
            F_QuickAdd(type, title, content);
        }

        private void AddDanmu()
        {
            totalTimeOffset = 0;
            // When the batch has more comments than free lanes, up to that shortfall is taken back
            // from usedIds in order. For example, 3 free lanes, 10 comments and 4 used lanes give
            // a diff of 7, capped to 4, so 7 lanes are free.
            if (ids.Count < V_DanmuList.Count)
            {
                var diff = V_DanmuList.Count - ids.Count;
                if (diff > usedIds.Count)
                {
                    diff = usedIds.Count;
                }
                for (int i = 0; i < diff; i++)
                {
                    ids.Add(usedIds[i]);
                }
            }
            for (int i = 0; i < V_DanmuList.Count; i++)
            {
                var info = V_DanmuList[i];
                DanmuItem item = null;
                if (danmuItemList.Count != 0)
                {
                    item = danmuItemList[0];
                    danmuItemList.RemoveAt(0);
                    item.gameObject.SetActive(true);
                }
                else
                {
                    GameObject go = NGUITools.AddChild(m_danmuParent, m_danmuItem);
                    go.SetActive(true);
                    item = go.GetComponent<DanmuItem>();
                    allDanmuItemList.Add(go);
                }
                var ccount = ids.Count;
                var targetIdx = Random.Range(0, ccount);
                var target = ids[targetIdx];
                var targetHeight = m_DanmuHeightList[target];
                if (ids.Contains(target))
                {
                    ids.Remove(target);
                    usedIds.Add(target);
                }
                if (ids.Count == 0)
                {
                    for (int j = 0; j < m_DanmuHeightList.Count; j++)
                    {
                        ids.Add(j);
                    }
                    usedIds.Clear();
                }
                item.gameObject.transform.localPosition =
                    new Vector3(m_top.transform.localPosition.x, targetHeight, 0);
                var moveType = Random.Range(0, 1);
                item.F_SetDest(m_dest.localPosition.x, 400,Back2Here);
                item.F_Init(info.type, info.title, info.content, moveType);
            }
        }
        
        /// <summary>
        /// Pool return: disabling the object stops its Update, so its arrival callback doesn't fire
        /// again.
        /// </summary>
        private void Back2Here(DanmuItem o)
        {
            o.gameObject.SetActive(false);
            danmuItemList.Add(o); 
        }

        private void Update()
        {
            if (!m_isFocus)
            {
                return;
            }
            if (isActive && ActivityMgr.GetInstance().V_Model.V_IsInWorshipArea
                && ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
            {
                // A zero upper bound means the interval range hasn't been read yet, so it is
                // parsed here from the first '|' part of the config as 'min_max' seconds.
                if (getTime2 == 0)
                {
                    config1 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1825);
                    var res2 = config1.q_string_value.Split('|')[0].Split('_');
                    getTime1 = float.Parse(res2[0]);
                    getTime2 = float.Parse(res2[1]);
                }
                // randTime 0 starts a new cycle: pick an interval, fetch a batch and spawn it.
                // When timer reaches the interval, both reset to 0; so a range of 5 to 10 that
                // rolls 7 spawns a batch about every 7 seconds while the conditions hold.
                if (randTime == 0)
                {
                    randTime = Random.Range(getTime1, getTime2);
                    V_DanmuList = ActivityMgr.GetInstance().V_Model.F_GetTenDanmu();
                    AddDanmu();
                }

                timer += Time.deltaTime;
                if (timer >= randTime)
                {
                    randTime = 0;
                    timer = 0;
                }
            }
        }
    }
}
