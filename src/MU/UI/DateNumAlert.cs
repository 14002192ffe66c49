/*
 * Shows a two-column number picker, with 0–23 on the left and 0–59 on the right, built from NGUI
 * scroll views whose wrap content recycles a few cells. F_Init stores the confirm callback and
 * starts one coroutine per column. After a short delay, each coroutine moves the panel and cells
 * so the given value sits in the centre slot. While the user scrolls, the wrap refresh handlers
 * label recycled cells, update the tracked value and restyle cells by vertical order. At either
 * end the value is clamped and re-centred, and F_ClickOK closes the alert and passes both values
 * to the callback.
 */
namespace MU.UI
{
    using Core.Panel;
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public class DateNumAlert : BaseAlert
    {
        [SerializeField] private UIScrollView m_ScrollViewLeft;
        [SerializeField] private UIWrapContent m_WrapLeft;
        [SerializeField] private UIScrollView m_ScrollViewRight;
        [SerializeField] private UIWrapContent m_WrapRight;


        /// <summary>
        /// Cell objects of each column. The Sort calls reorder these lists by y, so index
        /// m_CenterIndex means the third cell from the top.
        /// </summary>
        [SerializeField] private List<GameObject> m_ListLeft;
        [SerializeField] private List<GameObject> m_ListRight;
        /// <summary>
        /// Picked values, written by the refresh handlers, edge handlers and reset coroutines, and
        /// passed to the callback on OK.
        /// </summary>
        public int m_LeftValue;
        public int m_RightValue;

        private static readonly int m_MinValue_Left = 0;
        private static readonly int m_MaxValue_Left = 23;

        private static readonly int m_MinValue_Right = 0;
        private static readonly int m_MaxValue_Right = 59;

        public Color m_FontNormalColor = new Color(1.0f, 1.0f, 0.95f);
        public Color m_FontCenterColor = new Color(1.0f, 1.0f, 0.95f);
        private static readonly int m_FontNormalSize = 24;
        private static readonly int m_FontCenterSize = 32;

        private static readonly int m_CenterIndex = 2;

        /// <summary>
        /// Last level refreshed in each column, compared with the next level to tell which way the
        /// column scrolled.
        /// </summary>
        private int m_lastLeftShowIndex = 0;
        private int m_lastRightShowIndex = 0;

        /// <summary>
        /// Starts as a no-op so F_ClickOK has something to call even before F_Init.
        /// </summary>
        private Action<int, int> m_pressCallBack = (value1, value2) =>
        {
        };

        protected override void Start()
        {
            base.Start();

            // Refreshes go through the handler below, and SortAlphabetically reorders the wrap's
            // children by name before the scroll view updates.
            m_WrapLeft.onInitializeItem = OnWrapLeftUpdateItem;
            m_WrapLeft.SortAlphabetically();
            m_ScrollViewLeft.UpdatePosition();


            m_WrapRight.onInitializeItem = OnWrapRightUpdateItem;
            m_WrapRight.SortAlphabetically();
            m_ScrollViewRight.UpdatePosition();

            // Automatic centering is disabled and run through Recenter only when a drag finishes.
            // Momentum and stop events go to the edge handler, which pins the value at the minimum
            // or maximum.
            UICenterOnChild center = m_WrapLeft.gameObject.GetComponent<UICenterOnChild>();
            if (center)
            {
                center.enabled = false;
                m_ScrollViewLeft.onDragFinished += center.Recenter;
                m_ScrollViewLeft.onMomentumMove += OnLeftPutCenterRight;
                m_ScrollViewLeft.onStoppedMoving += OnLeftPutCenterRight;
            }



            UICenterOnChild center2 = m_WrapRight.gameObject.GetComponent<UICenterOnChild>();
            if (center2)
            {
                center2.enabled = false;
                m_ScrollViewRight.onDragFinished += center2.Recenter;
                m_ScrollViewRight.onMomentumMove += OnRightPutCenterRight;
                m_ScrollViewRight.onStoppedMoving += OnRightPutCenterRight;
            }
        }


        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }


        #region BaseAlert
        public override Define.EM_AlertType F_GetAlertType()
        {
            return Define.EM_AlertType.DataNumAlert;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// Ignores its arguments, because the values and callback come through F_Init.
        /// </summary>
        public override void F_OpenAlertPar(object[] pPar, Action<Define.EM_AlertType, object[]> pCloseCallBackFun)
        {
        }

        #endregion BaseAlert

        // 初始化界面
        public void F_Init(int iLeft, int iRight,Action<int,int> pAction)
        {
            // The coroutines run separately, so the given values take effect only after the 0.1 s
            // wait in each reset.
            m_pressCallBack = pAction;

            StartCoroutine(ResetLeftCenterIndex(iLeft));
            StartCoroutine(ResetRightCenterIndex(iRight));
        }

        // 左边向左缓慢滑动后，靠近中心后不能停靠在中心点，所以需要及时调整位置处于中心
        void OnLeftPutCenterRight()
        {
            // Acts only at or past an end. It clamps the value, finds the cell whose GameObject
            // name equals the value as text, and centres on it. If no cell has that name, it uses
            // the cell at m_CenterIndex.
            if (m_LeftValue >= m_MaxValue_Left || m_LeftValue <= m_MinValue_Left)
            {
                m_LeftValue = m_LeftValue >= m_MaxValue_Left ? m_MaxValue_Left : m_MinValue_Left;
                GameObject center_obj = null;
                for (int i = 0; i < m_ListLeft.Count; i++)
                {
                    if (m_ListLeft[i].name.Equals(m_LeftValue.ToString()))
                    {
                        center_obj = m_ListLeft[i];
                        break;
                    }
                }

                center_obj = center_obj == null ? m_ListLeft[m_CenterIndex] : center_obj;

                UICenterOnChild center = m_WrapLeft.gameObject.GetComponent<UICenterOnChild>();
                if (center)
                {
                    center.CenterOn(center_obj.transform);
                }
            }
        }

        // 右边向左缓慢滑动后，靠近中心后不能停靠在中心点，所以需要及时调整位置处于中心
        void OnRightPutCenterRight()
        {
            // Same edge handling as the left column, with the range 0–59.
            if (m_RightValue >= m_MaxValue_Right || m_RightValue <= m_MinValue_Right)
            {
                m_RightValue = m_RightValue >= m_MaxValue_Right ? m_MaxValue_Right : m_MinValue_Right;

                GameObject center_obj = null;
                for (int i = 0; i < m_ListRight.Count; i++)
                {
                    if (m_ListRight[i].name.Equals(m_RightValue.ToString()))
                    {
                        center_obj = m_ListRight[i];
                        break;
                    }
                }

                center_obj = center_obj == null ? m_ListRight[m_CenterIndex] : center_obj;

                UICenterOnChild center = m_WrapRight.gameObject.GetComponent<UICenterOnChild>();
                if (center)
                {
                    center.CenterOn(center_obj.transform);
                }
            }
        }

        // 左边效果表现
        void OnComputeLeftEffect()
        {
            // Sorting by y, highest first, makes list order match screen order, and alpha then
            // drops by 0.19 per slot away from the centre. With m_CenterIndex 2, index 0 gets
            // alpha 1 − 0.38 = 0.62 and index 1 gets 0.81. The centre cell is then given the
            // larger font and the centre colour.
            m_ListLeft.Sort((a, b) => { return a.transform.localPosition.y > b.transform.localPosition.y ? -1 : 1; });
            for (int i = 0; i < m_ListLeft.Count; i++)
            {
                UILabel label = m_ListLeft[i].GetComponentInChildren<UILabel>();
                if (label)
                {
                    label.fontSize = m_FontNormalSize;
                    label.color = m_FontNormalColor - new Color(0.0f, 0.0f, 0.0f, 0.19f) * Mathf.Abs(i - m_CenterIndex);
                }
            }
            if (m_ListLeft.Count > m_CenterIndex)
            {
                UILabel label = m_ListLeft[m_CenterIndex].GetComponentInChildren<UILabel>();
                if (label)
                {
                    label.fontSize = m_FontCenterSize;
                    label.color = m_FontCenterColor;
                }
            }
        }

        // 右边效果表现
        void OnComputeRightEffect()
        {
            // Same styling as the left column.
            m_ListRight.Sort((a, b) => { return a.transform.localPosition.y > b.transform.localPosition.y ? -1 : 1; });
            for (int i = 0; i < m_ListRight.Count; i++)
            {
                UILabel label = m_ListRight[i].GetComponentInChildren<UILabel>();
                if (label)
                {
                    label.fontSize = m_FontNormalSize;
                    label.color = m_FontNormalColor - new Color(0.0f, 0.0f, 0.0f, 0.19f) * Mathf.Abs(i - m_CenterIndex);
                }
            }
            if (m_ListRight.Count > m_CenterIndex)
            {
                UILabel label = m_ListRight[m_CenterIndex].GetComponentInChildren<UILabel>();
                if (label)
                {
                    label.fontSize = m_FontCenterSize;
                    label.color = m_FontCenterColor;
                }
            }
        }


        // 左边刷新事件
        void OnWrapLeftUpdateItem(GameObject go, int index, int realIndex)
        {
            //realindex -1 ~ -count 
            int showLevel = -realIndex - 1;
            TeamCellItem item = go.GetComponent<TeamCellItem>();
            string showText = String.Empty;
            // realIndex -1 gives showLevel 0, where the reset puts value 0's cell. Levels outside 0–23
            // show a blank cell.
            if (showLevel >= m_MinValue_Left && showLevel <= m_MaxValue_Left)
            {
                showText = showLevel.ToString();
            }

         
            // Chooses the value by scroll direction. If the new level is not above the last one,
            // the value is two levels after it; otherwise it is two levels before. For example,
            // last 5 and new 3 give 5, and last 3 and new 7 also give 5. Values below 0 are raised
            // to 0, and values past the top are clamped by the edge handler when the scroll moves
            // by momentum or stops.
            if (m_lastLeftShowIndex >= showLevel)
            {
                m_LeftValue = showLevel + m_CenterIndex;
            }
            else
            {
                m_LeftValue = showLevel - m_CenterIndex;
            }
            m_LeftValue = m_LeftValue < m_MinValue_Left ? m_MinValue_Left : m_LeftValue;
            m_lastLeftShowIndex = showLevel;

            item.F_Fresh(showText);
            // Each refresh restyles the whole column, because recycling changes which cell sits in
            // the centre.
            OnComputeLeftEffect();
        }

        // 右边刷新事件
        void OnWrapRightUpdateItem(GameObject go, int index, int realIndex)
        {
            //realindex -1 ~ -count 
            int showLevel = -realIndex - 1;
            TeamCellItem item = go.GetComponent<TeamCellItem>();
            string showText = String.Empty;
            if (showLevel >= m_MinValue_Right && showLevel <= m_MaxValue_Right)
            {
                showText = showLevel.ToString();
            }


            // Same direction rule as the left handler, clamped only at 0 here.
            if (m_lastRightShowIndex >= showLevel)
            {
                m_RightValue = showLevel + m_CenterIndex;
            }
            else
            {
                m_RightValue = showLevel - m_CenterIndex;
            }
            m_RightValue = m_RightValue < m_MinValue_Right ? m_MinValue_Right : m_RightValue;
            m_lastRightShowIndex = showLevel;

            item.F_Fresh(showText);
            OnComputeRightEffect();
        }


        // 根据当前中心值 重置 NGUI表现
        IEnumerator ResetLeftCenterIndex(int pCenterIndex)
        {
            // pCenterIndex becomes v + 1 and each use subtracts 1, so the panel moves up v cells
            // and its clip offset moves down v cells. For v = 10 and itemSize 50, the panel y is
            // 500 and the clip offset y is −500.
            pCenterIndex += 1;
            yield return new WaitForSeconds(0.1f);

            Vector3 offset = new Vector3(0.0f, m_WrapLeft.itemSize, 0.0f);
            var panel = m_ScrollViewLeft.transform.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.transform.localPosition = offset * (pCenterIndex - 1);
                panel.clipOffset = new Vector2(0, m_WrapLeft.itemSize * (1 - pCenterIndex));
            }
            for (int i = 0; i < m_ListLeft.Count; i++)
            {
                // Cell i goes to y = −itemSize·(v − 1 + i), and the labelling below gives it level
                // L = v − 2 + i. Each level L therefore sits at y = −itemSize·(L + 1), the same
                // relation as showLevel = −realIndex − 1 in the refresh handler.
                m_ListLeft[i].transform.localPosition = -offset * (pCenterIndex - (m_CenterIndex - i));
            }
            // The wrap places cells for the new positions before the list is re-sorted by y and
            // relabelled top to bottom.
            m_WrapLeft.WrapContent();
            m_ScrollViewLeft.UpdatePosition();

            m_ListLeft.Sort((a, b) => { return a.transform.localPosition.y > b.transform.localPosition.y ? -1 : 1; });
            for (int i = 0; i < m_ListLeft.Count; i++)
            {
                TeamCellItem item = m_ListLeft[i].GetComponent<TeamCellItem>();
                if (item != null)
                {
                    item.F_Fresh(NormalizeLevel_Left(pCenterIndex - 1 - (m_CenterIndex - i)));
                }
            }
            // The value is set last, after any refreshes triggered by WrapContent that may have
            // changed it.
            m_LeftValue = pCenterIndex - 1;
        }

        // 根据当前中心值 重置 NGUI表现
        IEnumerator ResetRightCenterIndex(int pCenterIndex)
        {
            // Same placement as the left reset, for the range 0–59.
            pCenterIndex += 1;
            yield return new WaitForSeconds(0.1f);

            Vector3 offset = new Vector3(0.0f, m_WrapRight.itemSize, 0.0f);
            var panel = m_ScrollViewRight.transform.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.transform.localPosition = offset * (pCenterIndex - 1);
                panel.clipOffset = new Vector2(0, m_WrapRight.itemSize * (1 - pCenterIndex));
            }
            for (int i = 0; i < m_ListRight.Count; i++)
            {
                m_ListRight[i].transform.localPosition = -offset * (pCenterIndex - (m_CenterIndex - i));
            }
            m_WrapRight.WrapContent();
            m_ScrollViewRight.UpdatePosition();

            m_ListRight.Sort((a, b) => { return a.transform.localPosition.y > b.transform.localPosition.y ? -1 : 1; });
            for (int i = 0; i < m_ListRight.Count; i++)
            {
                TeamCellItem item = m_ListRight[i].GetComponent<TeamCellItem>();
                if (item != null)
                {
                    item.F_Fresh(NormalizeLevel_Right(pCenterIndex - 1 - (m_CenterIndex - i)));
                }
            }
            m_RightValue = pCenterIndex - 1;
        }


        // 左边转换
        string NormalizeLevel_Left(int level)
        {
            // Out-of-range levels give empty text, so cells beyond the ends show blank.
            if (level < m_MinValue_Left || level > m_MaxValue_Left)
            {
                return string.Empty;
            }
            return level.ToString();
        }

        // 右边转换
        string NormalizeLevel_Right(int level)
        {
            if (level < m_MinValue_Right || level > m_MaxValue_Right)
            {
                return string.Empty;
            }
            return level.ToString();
        }

        /// <summary>
        /// Closes first and then reports both values. The callback is skipped only if F_Init passed
        /// null.
        /// </summary>
        public void F_ClickOK()
        {
            OnClickCloseBtn();

            if (m_pressCallBack != null)
            {
                m_pressCallBack(m_LeftValue, m_RightValue);
            }
        }

        /// <summary>
        /// Closes without calling the callback, so the picked values are dropped.
        /// </summary>
        public void F_ClickCanel()
        {
            OnClickCloseBtn();
        }
    }
}
