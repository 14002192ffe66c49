/*
 * Shows or hides two arrow sprites beside an NGUI scroll view according to its scroll position,
 * and raises callbacks near either end. Start attaches an empty scroll bar, created in code, to
 * the scroll view, so the view keeps the bar's value in step with the content, and it listens for
 * the bar's changes. OnScrollBarMove uses shouldMove so arrows appear only when the content is
 * larger than the clipped area.
 */
using System;
using UnityEngine;

namespace MU.UI
{
    public class ScrollViewFlag : BaseMonoBehaviour
    {
        public System.Action V_OnDragTop;
        public System.Action V_OnDragBottom;
        [SerializeField] private UISprite m_topArrow;
        [SerializeField] private UISprite m_bottomArrow;
        [SerializeField] public bool isVertical = true;       //方向主要是默认纵向

        private UIScrollBar m_ScrollBar;      //不能使用预制支体。必须使用代码创建空对空装上（每个引用处都要如此）
        private UIPanel m_panel;              //UIScrollView所在的容器
        private UIScrollView m_scrollView;    //滚动区
        void Start()
        {
            m_panel         = GetComponent<UIPanel>();
            m_scrollView    = GetComponent<UIScrollView>();
            // Without a UIScrollView on this object nothing is created, and the arrows never
            // change.
            if (m_scrollView != null)
            {
                m_ScrollBar = new GameObject("ArrowScrollBarTemp").AddComponent<UIScrollBar>();
                if (m_ScrollBar != null)
                {
                    if (isVertical)
                    {
                        m_scrollView.verticalScrollBar = m_ScrollBar;
                    }
                    else
                    {
                        m_scrollView.horizontalScrollBar = m_ScrollBar;
                    }

                    // The bar goes under this object's parent, or under this object when it has no
                    // parent.
                    m_ScrollBar.transform.parent = transform.parent != null ? transform.parent : transform;
                    EventDelegate.Add(m_ScrollBar.onChange, OnScrollBarMove);     //绑定事件 活动
                }
            }
        }

        void OnScrollBarMove()
        {
            // Both arrows are hidden first, so they stay hidden when the content fits or the value
            // is out of range.
            SetArrowActive(m_topArrow, false);
            SetArrowActive(m_bottomArrow, false);

            if (m_ScrollBar.value >= 0 && m_ScrollBar.value <= 1 && shouldMove)
            {
                // Below 0.05 only the bottom arrow shows and V_OnDragTop fires. Above 0.95 only
                // the top arrow shows and V_OnDragBottom fires. In between, both show. The
                // callbacks fire on every change inside those bands.
                if (m_ScrollBar.value < 0.05)
                {
                    SetArrowActive(m_topArrow, false);
                    SetArrowActive(m_bottomArrow, true);
                    if (V_OnDragTop != null)
                    {
                        V_OnDragTop();
                    }
                }
                else if (m_ScrollBar.value > 0.95)
                {
                    SetArrowActive(m_topArrow, true);
                    SetArrowActive(m_bottomArrow, false);
                    if (V_OnDragBottom != null)
                    {
                        V_OnDragBottom();
                    }
                }
                else
                {
                    SetArrowActive(m_topArrow, true);
                    SetArrowActive(m_bottomArrow, true);
                }
            }
        }

        private void SetArrowActive(UISprite pParam, bool pState)
        {
            if (pParam != null)
            {
                pParam.gameObject.SetActive(pState);
            }
        }

        /// <summary>
        /// Overridable. True when the content bounds reach past the clip area on an axis the scroll
        /// view can move along.
        /// </summary>
        protected virtual bool shouldMove
        {
            get
            {
                if (m_panel == null)
                {
                    m_panel = GetComponent<UIPanel>();
                }

                // finalClipRegion holds the centre in x and y and the full size in z and w, so
                // half of z and w gives the half extents; a zero size falls back to the whole
                // screen size. Example: centre y 0 and w 400 give hy 200, so content spanning y
                // -500 to 0 overflows at the bottom and the result is true.
                Vector4 clip = m_panel.finalClipRegion;
                Bounds b = m_scrollView.bounds;
                float hx = (clip.z == 0f) ? Screen.width : clip.z * 0.5f;
                float hy = (clip.w == 0f) ? Screen.height : clip.w * 0.5f;

                if (m_scrollView.canMoveHorizontally)
                {
                    if (b.min.x < clip.x - hx) return true;
                    if (b.max.x > clip.x + hx) return true;
                }

                if (m_scrollView.canMoveVertically)
                {
                    if (b.min.y < clip.y - hy) return true;
                    if (b.max.y > clip.y + hy) return true;
                }
                return false;
            }
        }
    }

}
