/*
 * Moves a marker across preset points to follow the bag scroll bar. Start registers OnChangeValue
 * on the scroll bar, and each change maps the bar's value to a point index. SetCurPointPos moves
 * the marker only when that index differs from the last one.
 */
using static Core.MVC.Notifier;
using UnityEngine;
using System.Collections.Generic;
using MU.UI.Base;

namespace MU.UI.Bag
{
    /// <summary>
    /// 背包的滚动条进度点
    /// </summary>
    public class PackSrollPoints : BaseMonoBehaviour
    {
        [SerializeField]
        private Transform mCurPointTrans;
        [SerializeField]
        private UIScrollBar m_scrollBar;

        /// <summary>
        /// 执行的果当前显示的位置
        /// </summary>
        [SerializeField]
        private List<Transform> m_TransformList = new List<Transform>();
        
        /// <summary>
        /// -1 means no point has been chosen yet.
        /// </summary>
        private int mCurPosIdx = -1;

        void SetCurPointPos(int idx)
        {
            if(mCurPosIdx == idx)
            {
                return; 
            }

            mCurPosIdx = idx;
            Vector3 pos = GetPosByIdx(idx);
            mCurPointTrans.localPosition = pos;

        }

        /// <summary>
        /// 最好提前设定显示点，根据索引的位置
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        Vector3 GetPosByIdx(int idx)
        {
            if(idx < m_TransformList.Count)
            {
                return m_TransformList[idx].localPosition;
            }
            // Indices past the list fall back to the local origin.
            return Vector3.zero;
        }


        void OnChangeValue()
        {
            float age = 1 / (float)(m_TransformList.Count);
            // Example: with 4 points each band is 0.25 wide, so a value of 0.6 gives index 2; a
            // value of 1.0 gives 4, which the clamp below turns into 3.
            int curIdx = Mathf.FloorToInt(UIProgressBar.current.value / age);
            if (curIdx >= m_TransformList.Count)
            {
                curIdx = m_TransformList.Count - 1;
            }
            SetCurPointPos(curIdx);
        }
       
        void Start()
        {
            EventDelegate.Add(m_scrollBar.onChange, OnChangeValue);
        }
    }
}
