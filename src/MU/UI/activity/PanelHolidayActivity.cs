/*
 * Builds the holiday activity list. Start binds the activity model events, creates one
 * ActivityItemView per holiday config in status order, and scrolls to the requested entry. Views
 * are kept in m_ActivityItemDict keyed by activity id. Later ActivityInfo events only refresh
 * those views, and BriskStateChange events update one view's check state. When m_TabValue names an
 * activity, that entry flashes once and the value resets to -1. Guides start at once or after the
 * parent WinActivity finishes its opening effect.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.activity;
using UnityEngine;
using Core.Net;
using Core.Panel;
using MU.Tool;
using System.Collections;

namespace MU.UI.activity
{
    public class PanelHolidayActivity : PanelActivityBase
    {       
        [SerializeField]
        private UIScrollView m_ScrollView;  //界面ScrollView
        [SerializeField]
        private UIGrid m_Grid;              //界面Grid
        [SerializeField]
        private UIScrollBar m_ScrollBar;

        [SerializeField]
        private GameObject m_ActivityItemPrefab;

        #region ------------------ MB回调 ------------------
        protected override void Start()
        {
            //绑定当前界面的Model
            Init(ActivityMgr.GetInstance().V_Model);

            BindModel(EM_ActivityEvent.ActivityInfo, OnActivityInfo);
            BindModel(EM_ActivityEvent.BriskStateChange, OnBriskStateChange);

            //初始化界面显示
            InitAllActivityItems();

            // ResetPosition can move the scroll view transform, so its local position is saved
            // first and restored afterwards.
            Vector3 tempPos = m_ScrollView.transform.localPosition;
            m_ScrollView.ResetPosition();//防止物品检查界面跳转问题
            m_ScrollView.transform.localPosition = tempPos;
            
            base.Start();
        }
        void OnEnable()
        {
            // On each enable, it asks the open parent activity window, if any, to show its gift
            // window.
            WinActivity winParent = (WinActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity);
            if (winParent != null)
            {
                winParent.F_ShowGiftWin(true);
            }
        }
        int SortByIdx(CActiveEvent a, CActiveEvent b)
        {
            // Ascending q_index, used to order each bucket in SortList.
            return a.q_index.CompareTo(b.q_index);
        }

        //按任务状态排序：未完成 完成 活动未开启 每日活动
        List<CActiveEvent> SortList(List<CActiveEvent> lst)
        {
            var finalOrderedList = new List<CActiveEvent>();

            var listUnFinish = new List<CActiveEvent>();
            var listFinish = new List<CActiveEvent>();
            var listLock = new List<CActiveEvent>();
            var listEveryDay = new List<CActiveEvent>();

            for (int i = 0; i < lst.Count; i++)
            {
                var tmpActiEvent = lst[i];

                if (tmpActiEvent == null)   continue;

                // Configs without activity data in the model are dropped, as are null ones, so the
                // result can be shorter than the input.
                var temp = ActivityMgr.GetInstance().V_Model.F_GetActivityData(tmpActiEvent.q_id);
                if (null != temp)
                {
                    if (temp.V_IsOpen)
                    {
                        // A finished activity still counts as unfinished in two cases: it is type
                        // 11 and the player is below the level in q_type_addition, or IsCanHelp
                        // accepts its q_can_help. For type 11, q_type_addition must parse as an
                        // int, or int.Parse throws.
                        if (temp.V_IsFinish)
                        {
                            //是否需要显示冲锋赏金活动
                            bool keepUnfinished = false;
                            // 如果时冲锋赏金活动
                            if (tmpActiEvent.q_type == 11)
                            {
                                // 获取冲锋赏金申请的等级的限制
                                var minLev = int.Parse(tmpActiEvent.q_type_addition);
                                // 玩家当前的等级
                                var userModel = BattleMgr.GetInstance().V_UserModel;

                                // 如果玩家等级小于限制等级，就不显示冲锋赏金活动图标
                                if (userModel.V_Level < minLev) keepUnfinished = true;
                            }
                            if (ActivityConfigDB.IsCanHelp(tmpActiEvent.q_can_help))
                            {
                                keepUnfinished = true;
                            }

                            if (keepUnfinished)
                                listUnFinish.Add(tmpActiEvent);
                            else
                                listFinish.Add(tmpActiEvent);
                        }
                        else
                        {
                            listUnFinish.Add(tmpActiEvent);
                        }
                    }
                    else if (tmpActiEvent.q_type == 6)
                    {
                        // Closed type 6 activities form the daily bucket; other closed ones go to
                        // the locked bucket.
                        listEveryDay.Add(tmpActiEvent);
                    }
                    else
                    {
                        listLock.Add(tmpActiEvent);
                    }
                }
            }

            // Buckets are concatenated as unfinished, finished, locked, then daily, each sorted by
            // q_index; List.Sort is unstable, so entries with equal indexes may come out in any
            // order.
            if (listUnFinish.Count > 0)
            {
                listUnFinish.Sort(SortByIdx);
                finalOrderedList.AddRange(listUnFinish);
            }
            if (listFinish.Count > 0)
            {
                listFinish.Sort(SortByIdx);
                finalOrderedList.AddRange(listFinish);
            }
            if (listLock.Count > 0)
            {
                listLock.Sort(SortByIdx);
                finalOrderedList.AddRange(listLock);
            }
            if (listEveryDay.Count > 0)
            {
                listEveryDay.Sort(SortByIdx);
                finalOrderedList.AddRange(listEveryDay);
            }

            return finalOrderedList;
        }

        #endregion



        #region ------------------ 界面初始化 ------------------

        /// <summary>
        /// 初始化所有活动界面
        /// </summary>
        void InitAllActivityItems()
        {
            List<CActiveEvent> actievtList = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllHolidayActivityInfos();
            List<CActiveEvent> tmpSortActiveList = SortList(actievtList);
            
            // m_TabValue holds the activity id to focus; tmpIdx stays 0 when no entry matches.
            bool isGuideShow = m_TabValue > 0;                  //完成活动任务时 界面需要闪烁
            int tmpIdx = 0;
            for (int i = 0; i < tmpSortActiveList.Count; i++)
            {
                CActiveEvent cfg = tmpSortActiveList[i];
                CreateActivityItemView(cfg, isGuideShow, i);         //创建活动界面
              
                if (cfg.q_id == m_TabValue)                    
                {
                    tmpIdx = i;
                }
            }
			
            // Lays out the grid before CenterOn, which waits 0.1 seconds before setting the scroll
            // bar.
            m_Grid.Reposition();
            StartCoroutine(CenterOn(tmpIdx, tmpSortActiveList.Count));

            //完成任务闪烁特效
            if (true == isGuideShow)
            {
                foreach (var item in m_ActivityItemDict)
                {
                    if (null != item.Value && m_TabValue == item.Key)
                    {
                        item.Value.F_ShowGuideEffect(true);
                        break;
                    }
                }
                // Reset so later rebuilds do not flash the entry again.
                m_TabValue = -1;
            }
            WinActivity winParent = (WinActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity);
            if (winParent != null)
            {
                // If the window's opening effect has not finished, guides wait for its finish
                // event.
                if (winParent.V_Isloaded == true)
                    InitAllGuides();
                else
                    EventDelegate.Add(winParent.V_OnEffectFinish, InitAllGuides);
            }
        }

        /// <summary>
        /// 动态生成节日活动项
        /// </summary>
        void CreateActivityItemView(CActiveEvent cfg, bool isGuide, int idx)
        {
            // Duplicate ids are logged and skipped, so the first config with an id wins.
            if (m_ActivityItemDict.ContainsKey(cfg.q_id))
            {
                Debuger.LogError("存在相同的活动键值");
                return;
            }
            GameObject itemObj = GameObject.Instantiate(m_ActivityItemPrefab);
            if (null != itemObj)
            {
                itemObj.transform.parent = m_Grid.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = Vector3.zero;
                // Named by its position in the sorted list.
                itemObj.name = idx.ToString();

                ActivityItemView itemView = itemObj.GetComponent<ActivityItemView>();
                // Without an ActivityItemView, the instance stays under the grid but is never
                // tracked, so refresh events skip it.
                if (null != itemView)
                {
                    itemView.F_SetParent(this);
                    itemView.F_SetIsGuide(isGuide);
                    itemView.F_Refresh(cfg, EM_ActivityStyle.Holiday);
                    m_ActivityItemDict.Add(cfg.q_id, itemView);
                }
            }
        }

        /// <summary>
        /// 界面定位
        /// </summary>
        IEnumerator CenterOn(int idx,int cnt)
        {
            yield return new WaitForSeconds(0.1f);
            // Halves the index with integer division and rounds up half the count. For idx 5 of 7,
            // idx becomes 2 and cnt becomes 4; since 2 >= 2 it becomes 3, so the bar is set to
            // 0.75. Indexes in the first half stay at their halved value; for example, idx 1 gives
            // 0.
            idx = idx/2;
            cnt = Mathf.CeilToInt(cnt/ 2.0f);
            
            idx = idx >= (cnt / 2.0f) ? idx+1  : idx;
            m_ScrollBar.value = (float)(idx) / cnt;
        }

        #endregion



        #region ------------------ 相应方法 ------------------

        /// <summary>
        /// 接收所有活动信数据
        /// </summary>
        void OnActivityInfo(params object[] args)
        {
            // An empty dictionary means no views exist yet, so the list is built; otherwise each
            // view refreshes its data.
            if (m_ActivityItemDict.Count == 0)
                InitAllActivityItems();
            else
            {
                foreach (var item in m_ActivityItemDict.Values)
                {
                    item.F_RefreshData();
                }
            }
        }

        /// <summary>
        /// 勾选 是否显示获得活动 活动图标是否始终显示
        /// </summary>
        void OnBriskStateChange(params object[] args)
        {
            // Expects args[0] as an int activity id and args[1] as a bool. Fewer than two args or
            // an unknown id is ignored, and other types make the casts throw.
            if (args.Length > 1)
            {
                int actId = (int)args[0];                       //活动ID
                if (m_ActivityItemDict.ContainsKey(actId))
                {
                    bool isChoose = (bool)args[1];
                    m_ActivityItemDict[actId].F_RefreshState(isChoose);
                }
            }
        }

        //打开活动日期
        public void OnShowDateWin()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivityDate, true);
        }
        #endregion
    }
}
