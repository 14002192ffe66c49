/*
 * Scrolls V_content leftwards inside V_view like a marquee while V_play is set, moving it V_speed
 * local units per second. Each frame TryGetPos measures the left and right edges of both widgets
 * in V_view's local space. Once the content has passed fully out on the left, SetRight moves it so
 * its left edge sits at the view's right edge, and scrolling continues from there. The public F_
 * methods pause, resume, or snap the content back to the left edge.
 */
using UnityEngine;

namespace MU.UI.Base
{
    //没有自动缩放 
    //view content必须有一个拉伸到大于父物体 

    public class UIRoll : MonoBehaviour
    {
        //显示区域 
        public UIWidget V_view;
        //实际内容区域 
        public UIWidget V_content;
        //播放控制 
        public bool V_play = true;
        //滚动速度 
        public float V_speed = 30.0f;

        void Update()
        {
            if (!V_play)
            {
                return;
            }
            //判断移动
            float viewLeft, viewRight, contentLeft, contentRight;
            if (!TryGetPos(out viewLeft, out viewRight, out contentLeft, out contentRight))
            {
                return;
            }
            //左移 
            if (contentRight < viewLeft)
            {
                SetRight();
                return;
            }
            //添加移动
            Transform eTran = V_content.transform;
            // Movement is frame-rate independent: at a speed of 30 and 60 fps, the content moves
            // 0.5 units per frame.
            eTran.localPosition += new Vector3(-V_speed * Time.deltaTime, 0f, 0f);

        }

        //得到view content 相对坐标系的内容 
        bool TryGetPos(out float viewLeft, out float viewRight, out float contentLeft, out float contentRight)
        {
            // The outputs are zeroed so every path assigns them, and callers ignore them when this
            // method returns false.
            viewLeft = 0.0f;
            viewRight = 0.0f;
            contentLeft = 0.0f;
            contentRight = 0.0f;

            if (V_view == null || V_content == null)
            {
                return false;
            }
            Vector3[] viewPos = V_view.worldCorners;
            Vector3[] contentPos = V_content.worldCorners;

            Transform viewTransform = V_view.transform;

            // NGUI worldCorners are ordered bottom-left, top-left, top-right, bottom-right, so
            // index 0 gives the left edge and index 2 the right edge.
            viewLeft = viewTransform.InverseTransformPoint(viewPos[0]).x;
            viewRight = viewTransform.InverseTransformPoint(viewPos[2]).x;
            contentLeft = viewTransform.InverseTransformPoint(contentPos[0]).x;
            contentRight = viewTransform.InverseTransformPoint(contentPos[2]).x;

            return true;
        }
        //设置到最左 
        void SetLeft()
        {
            float viewLeft, viewRight, contentLeft, contentRight;
            if (!TryGetPos(out viewLeft, out viewRight, out contentLeft, out contentRight))
            {
                return;
            }
            Transform eTran = V_content.transform;
            // For example, with viewLeft -100 and contentLeft -40, the content shifts by -60 and
            // the two left edges line up.
            eTran.localPosition += new Vector3(viewLeft - contentLeft, 0f, 0f);
        }
        //设置到最右 
        void SetRight()
        {
            float viewLeft, viewRight, contentLeft, contentRight;
            if (!TryGetPos(out viewLeft, out viewRight, out contentLeft, out contentRight))
            {
                return;
            }
            Transform eTran = V_content.transform;
            // For example, with viewRight 100 and contentLeft -300, the content shifts by +400 and
            // starts just beyond the view's right edge.
            eTran.localPosition += new Vector3(viewRight - contentLeft, 0f, 0f);
        }


        /// <summary>
        /// F_灵兽继续滚动
        /// </summary>
        public void F_Play()
        {
            V_play = true;
        }

        /// <summary>
        /// F_灵兽重置列表到最左并继续滚动
        /// </summary>
        public void F_ResetPlay()
        {
            // The snap is instant, and rolling resumes from the left edge on the next Update.
            SetLeft();
            F_Play();
        }

        /// <summary>
        /// F_灵兽停止滚动 
        /// </summary>
        public void F_Stop()
        {
            V_play = false;
        }

        /// <summary>
        /// F_灵兽重置列表到最左并停止滚动 
        /// </summary>
        public void F_ResetStop()
        {
            SetLeft();
            F_Stop();
        }
 
    }
}
