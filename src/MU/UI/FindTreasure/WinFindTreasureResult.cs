/*
 * Shows the result of a treasure draw. F_OnFindTreasureResult fills a reused pool of result items,
 * sets the score and the one/ten costs from global config, then plays each item's tween in turn.
 * Playback also needs OnStartAniFinish to have been called, and either call can come first. After
 * the last tween, drawn equipment goes to app evaluation and m_bFindTreasure becomes false, which
 * unlocks the draw-again and close buttons. A model FindTreasureResult event runs the same path
 * with the model's items and score.
 */
using UnityEngine;
using System;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Bag;
using MU.Property;

namespace MU.UI.FindTreasure
{
    public class WinFindTreasureResult : Core.Panel.BaseWindow
    {
        [SerializeField]
        private GameObject m_ResultItem;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_ScoreLabel;
        [SerializeField]
        private UILabel m_OneNum;
        [SerializeField]
        private UILabel m_TenNum;

        /// <summary>
        /// Index of the item whose tween is playing; _OnAnimFinish advances it.
        /// </summary>
        private int m_CurAnimIdx;
        private int m_OneGold = 0;
        private int m_TenGold = 0;
        /// <summary>
        /// Set by OnStartAniFinish and never cleared here, so later results start playback at once.
        /// </summary>
        private bool m_IsStartAniFinish = false;

        /// <summary>
        /// Stays true until every tween of the result has finished, and while it is true the one,
        /// ten and close buttons do nothing.
        /// </summary>
        private bool m_bFindTreasure = true;
        private bool m_bTen = false;
        /// <summary>
        /// Number of items to animate: every item for a ten-draw, otherwise only the first.
        /// </summary>
        private int m_ItemNum = 1;

        /// <summary>
        /// Pooled result views. Hidden ones are reused before any new ones are cloned.
        /// </summary>
        private List<FindTreasureResultItem> m_ResultItemList = new List<FindTreasureResultItem>();

        /// <summary>
        /// m_ItemId and the two costs come from config strings split on '_': a value "1001_5" gives
        /// item 1001 and cost 5.
        /// </summary>
        private int m_CostOne = 0;
        private int m_CostTen = 0;
        private int m_ItemId = 0;
        /// <summary>
        /// The panel that asked for the draw; it is null when the result comes from the model
        /// event.
        /// </summary>
        private PanelFindTreasure panelFindTreasure;
        #region MonoBehaviour methods

        protected override void Start()
        {
            base.Start();

            Init(FindTreasureMgr.GetInstance().v_model);

            // Init must register the model before BindModel can subscribe to its result event.
            BindModel(EM_FindTreasureEventType.FindTreasureResult, new Core.MVC.Notifier.StandardDelegate(OnFindTreasureResult));
        }

        protected override void OnDestroy()
        {
            // Stops the running tweens before the base teardown.
            HideAllResultItems();

            base.OnDestroy();
        }
        #endregion MonoBehaviour methods

        #region OverRide Methods
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinFindTreasureResult;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        #endregion OverRide Methods

        #region Private Methods
        private void OnFindTreasureResult(params object[] arg)
        {
            // m_bTen keeps its initial false in this class, so this path sets m_ItemNum to 1 and
            // clears panelFindTreasure.
            F_OnFindTreasureResult(FindTreasureMgr.GetInstance().v_model.V_FindTreasureItemList, FindTreasureMgr.GetInstance().v_model.V_iGetScore, m_bTen);
        }

        private void CreateRusultItem(ItemInfo Info)
        {
            // The clone joins the pool only if it has a FindTreasureResultItem component.
            GameObject pItemObj = GameObject.Instantiate(m_ResultItem); ;
            if (null != pItemObj)
            {
                pItemObj.SetActive(true);
                pItemObj.transform.parent = m_Grid.transform;
                pItemObj.transform.localScale = Vector3.one;
                pItemObj.transform.localPosition = Vector3.zero;

                FindTreasureResultItem ResultItem = pItemObj.GetComponent<FindTreasureResultItem>();
                if (null != ResultItem)
                {
                    ResultItem.F_RefreshByItem(Info);
                    m_ResultItemList.Add(ResultItem);
                }
            }
        }

        /// <summary>
        /// Hides the items rather than destroying them so that they can be reused.
        /// </summary>
        private void HideAllResultItems()
        {
            for (int i = 0; i < m_ResultItemList.Count; i++)
            {
                m_ResultItemList[i].F_EndTween();
                m_ResultItemList[i].F_SetShow(false);
            }
        }
        #endregion Private Methods

        #region Publick Methods
        public void F_OnFindTreasureResult(List<ItemInfo> Items, int iCurScore, bool bTen, PanelFindTreasure panel = null)
        {
            panelFindTreasure = panel;
            HideAllResultItems();
            m_ScoreLabel.text = iCurScore.ToString();
            
            // Example: a ten-draw of 10 items animates all 10. A single draw shows every item but
            // animates only index 0.
            m_ItemNum = bTen ? Items.Count : 1;
            //数据设置
            for (int i = 0; i < Items.Count; i++)
            {
                // Reuses a pooled view when one exists and clones a new one only past the pool's
                // end.
                if (i < m_ResultItemList.Count)
                {
                    m_ResultItemList[i].F_RefreshByItem(Items[i]);
                    m_ResultItemList[i].F_SetShow(true);
                }
                else
                    CreateRusultItem(Items[i]);
            }

            m_Grid.Reposition();

            CGlobal CostOne = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1401);
            CGlobal CostTen = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1402);

            m_ItemId = int.Parse(CostOne.q_string_value.Split('_')[0]);
            m_CostOne = int.Parse(CostOne.q_string_value.Split('_')[1]);
            m_CostTen = int.Parse(CostTen.q_string_value.Split('_')[1]);

            m_OneNum.text = string.Empty + m_CostOne;
            m_TenNum.text = string.Empty + m_CostTen;

            int itemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_ItemId);

            // Does nothing until OnStartAniFinish has been called.
            OnStartAnim();
        }

        public void OnStartAniFinish()
        {
            m_IsStartAniFinish = true;
            OnStartAnim();
        }

        /// <summary>
        /// Starts playback only when the start flag is set and at least one item is to be animated.
        /// </summary>
        private void OnStartAnim()
        {
            if(!m_IsStartAniFinish)
            {
                return;
            }

            if (m_ItemNum < 1)
            {
                return;
            }

            _OnAnim(0);
        }

        /// <summary>
        /// Runs as a chain through tween callbacks. _OnAnim(i) starts tween i, and its finish calls
        /// _OnAnimFinish, which ends item i and starts i+1. With m_ItemNum 2 it plays 0, then 1,
        /// then finishes at idx 2.
        /// </summary>
        private void _OnAnim(int idx)
        {
            if (m_ItemNum <= idx)
            {
                m_bFindTreasure = false;

                #region AppEvaluate
                CheckFindTreasureItem();
                #endregion

                return;
            }

            m_CurAnimIdx = idx;
            m_ResultItemList[idx].F_BeginTween(_OnAnimFinish);

            // Plays the item-appeared sound for each tween.
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(),new object[]{EM_EventSoundType.TreasureBoxItemAppeared});
        }

        private void _OnAnimFinish()
        {
            if (m_ItemNum > m_CurAnimIdx)
            {
                m_ResultItemList[m_CurAnimIdx].F_OnEnd();
                m_CurAnimIdx++;
                _OnAnim(m_CurAnimIdx);
            }
        }

        #region AppEvaluate
        /// <summary>
        /// Reads the model's item list rather than the Items argument, so every equipment item in
        /// the model is evaluated, even one that was not animated.
        /// </summary>
        private void CheckFindTreasureItem()
        {
            List<ItemInfo> TreasureItemLsit = FindTreasureMgr.GetInstance().v_model.V_FindTreasureItemList;

            ItemInfo TreasureItem = null;
            for(int i = 0, length = TreasureItemLsit.Count;i < length;i ++)
            {
                TreasureItem = TreasureItemLsit[i];
                if(UtilItem.GetItemIsEquip(TreasureItem.itemModelId))
                {
                    CEquipItem EquipItem = new CEquipItem(TreasureItem);
                    MU.AppEvaluate.AppEvaluateMgr.GetInstance().F_EvaluteApp(EM_AppEvaluateType.FindEquipTreasure, new object[]{
                        EquipItem
                    });
                }
            }
        }
        #endregion

        /// <summary>
        /// Clears the model's open and in-progress flags, asks the source panel to draw once more,
        /// then closes.
        /// </summary>
        public void OnOneBtnClick()
        {
            if(m_bFindTreasure == false)
            {
                FindTreasureMgr.GetInstance().v_model.V_bOpenProps = false;
                FindTreasureMgr.GetInstance().v_model.V_bFindTreasure = false;
                if (panelFindTreasure != null)
                {
                    panelFindTreasure.OnClickFindOne();
                }
                F_Close();
            }
        }

        /// <summary>
        /// Same as OnOneBtnClick but asks the panel for a ten-draw.
        /// </summary>
        public void OnTenBtnClick()
        {
            if (m_bFindTreasure == false)
            {
                FindTreasureMgr.GetInstance().v_model.V_bOpenProps = false;
                FindTreasureMgr.GetInstance().v_model.V_bFindTreasure = false;
                if (panelFindTreasure != null)
                {
                    panelFindTreasure.OnClickFindTen();
                }
                F_Close();
            }
        }

        /// <summary>
        /// Closing is ignored while the result animation is still running.
        /// </summary>
        public void F_Close()
        {
            if (m_bFindTreasure == false)
            {
                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// Clears the model's open flag before the base close handling.
        /// </summary>
        protected override void OnClickCloseBtn()
        {
            FindTreasureMgr.GetInstance().v_model.V_bOpenProps = false;
            base.F_OnCloseToDo();
        }
        #endregion Publick Methods
    }
}
