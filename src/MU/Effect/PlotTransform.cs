/*
 * Moves and turns the object along a chain of path points over the event window. F_Init removes
 * empty entries and turns each pair of neighbouring points into a segment. Each segment gets a
 * per-second position and rotation velocity, a duration and a start offset, and the segment
 * durations together set v_EndTime. F_Play and F_Stop snap the object to the first or last point.
 * F_Update finds the segment that holds the elapsed time and places the object by linear
 * extrapolation from that segment's start point. F_Init must run before F_Update, because F_Update
 * depends on the velocities and start times that F_Init stores on the points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Effect
{
    public class PlotTransform : IPlotEvent
    {
        /// <summary>
        /// Ordered points; each point except the last describes the segment that runs to the next
        /// point.
        /// </summary>
        [SerializeField]
        private PathPoint[] v_PathPointList;

        /// <summary>
        /// When true, F_Init moves the object onto the first point right away.
        /// </summary>
        [SerializeField]
        private bool v_InitUpdate = true;

        /// <summary>
        /// Index of the segment in use; F_Stop sets it to the last point.
        /// </summary>
        private int m_iPointIndex = 0;
        /// <summary>
        /// Seconds elapsed inside the current segment, measured from that segment's V_StartTime.
        /// </summary>
        private float m_fPointTime = 0;

        /// <summary>
        /// Point whose pose and velocities F_Update extrapolates from; while it is null, F_Update
        /// does nothing.
        /// </summary>
        private PathPoint m_CurPathPoint;
        /// <summary>
        /// Last pose computed for the object; euler angles in degrees.
        /// </summary>
        private Vector3 m_CurPos = Vector3.zero;
        private Vector3 m_CurRot = Vector3.zero;

        //连线颜色-debug
        [SerializeField]
        private Color m_LineColor = Color.white;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Trans; }
        }

        #region 过程函数
        public override void F_Init()
        {
            base.F_Init();

            //更新路径信息
            float iItrTime = 0;
            m_iPointIndex = 0;

            //去掉null点
            RemoveNullPoint();

            // Every segment is processed only when there are at least two points; with a single
            // point the object just sits on it and the total time stays 0.
            if (v_PathPointList != null && v_PathPointList.Length > 0)
            {
                if (v_PathPointList.Length > 1)
                {
                    //路径点角度归一化
                    for (int i = 0; i < v_PathPointList.Length - 1; ++i)
                    {
                        // For segment i, both end rotations are first brought into [0, 360) so
                        // that the difference between them is taken the short way round.
                        Vector3 vMoveDir = v_PathPointList[i + 1].gameObject.transform.position - v_PathPointList[i].gameObject.transform.position;
                        Vector3 vRotDir1 = v_PathPointList[i].gameObject.transform.eulerAngles;
                        Vector3 vRotDir2 = v_PathPointList[i + 1].gameObject.transform.eulerAngles;

                        vRotDir1.x = ResetAngle(vRotDir1.x);
                        vRotDir1.y = ResetAngle(vRotDir1.y);
                        vRotDir1.z = ResetAngle(vRotDir1.z);

                        vRotDir2.x = ResetAngle(vRotDir2.x);
                        vRotDir2.y = ResetAngle(vRotDir2.y);
                        vRotDir2.z = ResetAngle(vRotDir2.z);

                        // Shifts the second angle by whole turns until it lies within 180 of the
                        // first; e.g. 350 and 10: 10 < 350 and the difference is 340, so 10
                        // becomes 370 and the step is +20 rather than −340.
                        if (vRotDir2.x > vRotDir1.x)
                        {
                            while (vRotDir2.x - vRotDir1.x > 180)
                            {
                                vRotDir2.x -= 360;
                            }
                        }
                        else
                        {
                            while (vRotDir1.x - vRotDir2.x > 180)
                            {
                                vRotDir2.x += 360;
                            }
                        }

                        if (vRotDir2.y > vRotDir1.y)
                        {
                            while (vRotDir2.y - vRotDir1.y > 180)
                            {
                                vRotDir2.y -= 360;
                            }
                        }
                        else
                        {
                            while (vRotDir1.y - vRotDir2.y > 180)
                            {
                                vRotDir2.y += 360;
                            }
                        }

                        if (vRotDir2.z > vRotDir1.z)
                        {
                            while (vRotDir2.z - vRotDir1.z > 180)
                            {
                                vRotDir2.z -= 360;
                            }
                        }
                        else
                        {
                            while (vRotDir1.z - vRotDir2.z > 180)
                            {
                                vRotDir2.z += 360;
                            }
                        }

                        Vector3 vMoveRotDir = vRotDir2 - vRotDir1;

                        float fLineDistance = 0f;
                        float fRotLen = 0f;

                        //当前点位置和下个点的位置是否重
                        if (Mathf.Abs(vMoveDir.x) < 0.001 && Mathf.Abs(vMoveDir.y) < 0.001 && Mathf.Abs(vMoveDir.z) < 0.001)
                        {
                            // Ends closer than 0.001 on every axis count as no movement, and the
                            // distance stays 0.
                            v_PathPointList[i].V_MoveDir = Vector3.zero;
                        }
                        else //没重则计算距离
                        {
                            v_PathPointList[i].V_MoveDir = vMoveDir.normalized;
                            fLineDistance = vMoveDir.magnitude;
                        }

                        //当前点旋转和下个点的旋转是否重合
                        if (Mathf.Abs(vMoveRotDir.x) < 0.001 && Mathf.Abs(vMoveRotDir.y) < 0.001 && Mathf.Abs(vMoveRotDir.z) < 0.001)
                        {
                            // The same 0.001 test is applied to the rotation; fRotLen is the
                            // length of the euler delta, in degrees.
                            v_PathPointList[i].V_RotDir = Vector3.zero;
                        }
                        else //没重则计算距离
                        {
                            v_PathPointList[i].V_RotDir = vMoveRotDir.normalized;
                            fRotLen = vMoveRotDir.magnitude;
                        }

                        //是否根据速度计算
                        if (v_PathPointList[i].v_bMoveBySpeed)
                        {
                            //计算速度根据移动的距离
                            if (v_PathPointList[i].v_fSpeed <= 0)
                            {
                                // A speed of zero or less is raised to 0.0001 so that the
                                // divisions below cannot divide by zero.
                                v_PathPointList[i].v_fSpeed = 0.0001f;
                            }
                            // In speed mode the duration comes from the distance, or from the
                            // rotation length when v_bSpeedByRot is set, divided by v_fSpeed.
                            float fNewTime = (fLineDistance / v_PathPointList[i].v_fSpeed);
                            float fNewRotTime = (fRotLen / v_PathPointList[i].v_fSpeed);

                            //时间由移动还是旋转决定
                            if (v_PathPointList[i].v_bSpeedByRot)
                            {
                                v_PathPointList[i].v_fTimeLen = fNewRotTime;
                            }
                            else
                            {
                                v_PathPointList[i].v_fTimeLen = fNewTime;
                            }

                            //如果运动时间大于0
                            if (v_PathPointList[i].v_fTimeLen > 0)
                            {
                                //算出速度方向上的速度大小
                                float fNewMoveDirSpeed = v_PathPointList[i].v_fSpeed * (fNewTime / v_PathPointList[i].v_fTimeLen);
                                // speed·(fNewTime/timeLen) works out to distance/timeLen, so both
                                // vectors become per-second velocities that cover their full delta
                                // in v_fTimeLen; e.g. distance 10, rotation 90°, speed 5, not by
                                // rotation: timeLen 2, move 5/s, turn 45°/s.
                                v_PathPointList[i].V_MoveDir *= fNewMoveDirSpeed;

                                //算出旋转方向上的速度大小
                                float fNewRotate = v_PathPointList[i].v_fSpeed * (fNewRotTime / v_PathPointList[i].v_fTimeLen);
                                v_PathPointList[i].V_RotDir *= fNewRotate;
                            }
                            else //归零
                            {
                                // A zero-length segment gets duration 0 and no velocity, so
                                // F_Update never selects it and it adds no time.
                                v_PathPointList[i].V_MoveDir = Vector3.zero;
                                v_PathPointList[i].V_RotDir = Vector3.zero;
                            }
                        }
                        else
                        {
                            //计算速度根据移动时间
                            if (v_PathPointList[i].v_fTimeLen <= 0)
                            {
                                // In time mode a non-positive duration is raised to 0.0001; the
                                // speeds then follow as delta/duration, and v_fSpeed is rewritten
                                // for the axis that was chosen.
                                v_PathPointList[i].v_fTimeLen = 0.0001f;
                            }

                            float fNewMoveDirSpeed = (fLineDistance / v_PathPointList[i].v_fTimeLen);
                            float fNewRotDirSpeed = (fRotLen / v_PathPointList[i].v_fTimeLen);

                            //速度由移动还是旋转决定, 一个为基准，另外的速度做比例变化
                            if (v_PathPointList[i].v_bSpeedByRot)
                            {
                                v_PathPointList[i].v_fSpeed = fNewRotDirSpeed;
                            }
                            else
                            {
                                v_PathPointList[i].v_fSpeed = fNewMoveDirSpeed;
                            }

                            v_PathPointList[i].V_MoveDir *= fNewMoveDirSpeed;
                            v_PathPointList[i].V_RotDir *= fNewRotDirSpeed;
                        }

                        //起始时间更新
                        v_PathPointList[i].V_StartTime = iItrTime;

                        //累加时间
                        iItrTime += v_PathPointList[i].v_fTimeLen;
                    }
                }

                // After the loop, each segment's V_StartTime is the sum of the durations before
                // it, and iItrTime holds the total duration.
                SetToPoint(0);

                if (v_InitUpdate)
                {
                    gameObject.transform.position = m_CurPos;
                    gameObject.transform.eulerAngles = m_CurRot;
                }
            }
            else
            {

                Debug.LogError(gameObject.name +"没有路径点");
            }

            // The window spans the summed segment time, and both ends are rounded to 2 decimals;
            // e.g. start 1.234 with total 2.5 gives 1.23 to 3.73.
            v_EndTime = v_StartTime + iItrTime;
            v_StartTime = (float)Math.Round(v_StartTime, 2);
            v_EndTime = (float)Math.Round(v_EndTime, 2);
            if(v_EndTime < v_StartTime)
            {
                v_EndTime = v_StartTime;
            }
        }

        private void RemoveNullPoint()
        {
            // Scans first and rebuilds only when a null is found; the rebuilt array keeps the
            // surviving points in their order.
            if(v_PathPointList != null)
            {
                //检查是否有null
                bool bHasNull = false;
                for (int i=0; i< v_PathPointList.Length; ++i)
                {
                    PathPoint point = v_PathPointList[i];
                    if (point == null)
                    {
                        bHasNull = true;
                        break;
                    }
                }

                //存在则去掉
                if(bHasNull)
                {
                    List<PathPoint> newPointList = new List<PathPoint>();
                    for (int i = 0; i < v_PathPointList.Length; ++i)
                    {
                        PathPoint point = v_PathPointList[i];
                        if (point != null)
                        {
                            newPointList.Add(point);
                        }
                    }

                    v_PathPointList = new PathPoint[newPointList.Count];
                    for (int i = 0; i < newPointList.Count; ++i)
                    {
                        v_PathPointList[i] = newPointList[i];
                    }
                }
            }
        }


        //角色播放事件
        public override void F_Play()
        {
            // Restarts from segment 0 and snaps the object onto the first point.
            base.F_Play();

            m_iPointIndex = 0;
            m_fPointTime = 0;

            SetToPoint(m_iPointIndex);
            gameObject.transform.position = m_CurPos;
            gameObject.transform.eulerAngles = m_CurRot;
        }

        //角色暂停事件
        public override void F_Stop()
        {
            // Stopping before the window snaps the object to the first point; stopping at or after
            // the start snaps it to the last point, so a finished path ends exactly on its final
            // point.
            base.F_Stop();

            m_fPointTime = 0;
            if(m_CurTime < v_StartTime)
            {
                m_iPointIndex = 0;
            }
            else
            {
                m_iPointIndex = v_PathPointList.Length - 1;
            }

            SetToPoint(m_iPointIndex);
            gameObject.transform.position = m_CurPos;
            gameObject.transform.eulerAngles = m_CurRot;
        }

        //更新level时间
        public override void F_Update(float fTime)
        {
            base.F_Update (fTime);
            // The last point has no segment of its own, so the search covers Length − 1 segments.
            // A time that falls outside every segment's [start, start + duration) keeps the
            // previous segment and offset.
            if(m_bPlaying && m_CurPathPoint != null)
            {
                //播放过程中
                float fItrTime = fTime - v_StartTime;

                //获得路径点
                for (int i=0; i < v_PathPointList.Length - 1; ++i)
                {
                    if (fItrTime >= v_PathPointList[i].V_StartTime && fItrTime < (v_PathPointList[i].V_StartTime + v_PathPointList[i].v_fTimeLen))
                    {
                        m_iPointIndex = i;
                        m_CurPathPoint = v_PathPointList[m_iPointIndex];
                        m_fPointTime = fItrTime - m_CurPathPoint.V_StartTime;
                    }
                }

                //逐帧更新位置
                m_CurPos = m_CurPathPoint.transform.position + m_CurPathPoint.V_MoveDir * m_fPointTime;
                m_CurRot = m_CurPathPoint.transform.eulerAngles + m_CurPathPoint.V_RotDir * m_fPointTime;

                // Start pose plus velocity times m_fPointTime: because the velocity is delta /
                // v_fTimeLen, at m_fPointTime = v_fTimeLen the object reaches the next point.
                gameObject.transform.position = m_CurPos;
                gameObject.transform.eulerAngles = m_CurRot;
            }
        }

        //切换当前路径点
        private void SetToPoint(int iIndex)
        {
            // Indices at or beyond Length are ignored and leave the current point and pose
            // unchanged.
            if (v_PathPointList != null && iIndex < v_PathPointList.Length)
            {
                m_iPointIndex = iIndex;
                m_CurPathPoint = v_PathPointList[m_iPointIndex];
                m_CurPos = m_CurPathPoint.transform.position;
                m_CurRot = m_CurPathPoint.transform.eulerAngles;
            }
        }
        #endregion

        #region 辅助函数

        //角度归一化到0-360之间
        private float ResetAngle(float fAngle)
        {
            // Brings any angle into [0, 360); e.g. −30 gives 330 and 725 gives 5.
            while (fAngle < 0)
            {
                fAngle += 360;
            }

            fAngle %= 360;
            return fAngle;
        }

        /// <summary>
        /// Sets the Z euler angle of every non-null path point to 0, keeping X and Y.
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_PathPointList != null)
            {
                for (int i = 0; i < v_PathPointList.Length; ++i)
                {
                    if (v_PathPointList[i] != null)
                    {
                        Vector3 vRot = v_PathPointList[i].transform.eulerAngles;
                        vRot.z = 0;
                        v_PathPointList[i].transform.eulerAngles = vRot;
                    }
                }
            }
        }

        //监听editor模式刷新周边路点坐标连线
        void OnDrawGizmos()
        {
            //显示路径点
            if (v_ShowDebugInfo)
            {
                // In the editor, when v_ShowDebugInfo is on, draws a line in m_LineColor between
                // each pair of neighbouring non-null points.
                for (int i = 0; i < v_PathPointList.Length - 1; ++i)
                {
                    if (v_PathPointList[i] != null && v_PathPointList[i + 1] != null)
                    {
                        Gizmos.color = m_LineColor;
                        Gizmos.DrawLine(v_PathPointList[i].transform.position, v_PathPointList[i + 1].transform.position);
                    }
                }
            }
        }
        #endregion
    }
}
