/*
 * Moves its GameObject along a Catmull-Rom spline through the positions of its PathPoint list,
 * while turning it linearly between the points' Euler angles. F_Init must run first. It gives each
 * segment a duration, per-second move and turn velocities and a start offset, and sets v_EndTime
 * to the start plus the total duration. It also builds the padded control-point array that
 * InterpBezierPoint reads. On each F_Update the base class decides whether the event plays; while
 * it does, the elapsed fraction of the whole event picks the spline position and the current
 * segment's turn velocity gives the rotation. F_Play snaps the object to the first point and
 * F_Stop to the first or last point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MU.Effect
{
    public class PlotBezier : IPlotEvent
    {
        [SerializeField]
        private PathPoint[] v_PathPointList;
        /// <summary>
        /// Path positions with one extra control point at each end, because every spline section
        /// reads the point before and the point after it. For n path points it holds n + 2 entries.
        /// </summary>
        private Vector3[] v_PointList;//该数组会插入两个点
        /// <summary>
        /// Fifty spline samples, used only to draw the gizmo line.
        /// </summary>
        private Vector3[] v_LinePoint;
        [SerializeField]
        private bool v_InitUpdate = true;
        /// <summary>
        /// Current segment index, time spent in it, and its starting PathPoint; set by SetToPoint
        /// and F_Update.
        /// </summary>
        private int m_iPointIndex;
        private float m_fPointTime;
        private PathPoint m_CurPathPoint;

        private Vector3 m_CurPos = Vector3.zero;
        private Vector3 m_CurRot = Vector3.zero;


        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Bezier; }
        }

        [SerializeField]
        private Color m_LineColor = Color.white;

        /// <summary>
        /// Fills each PathPoint's velocities, duration and start offset from the current
        /// transforms, then rebuilds the spline and derives the end time.
        /// </summary>
        public override void F_Init()
        {
            base.F_Init();
            float fPointTime = 0;
            m_iPointIndex = 0;
            if (v_PathPointList != null && v_PathPointList.Length > 0)
            {
                if (v_PathPointList.Length > 1)
                {
                    // One pass per segment from point i to point i + 1. The last point gets no
                    // velocities or start offset of its own.
                    for (int i = 0; i < v_PathPointList.Length - 1; i++)
                    {
                        Vector3 MoveDir = v_PathPointList[i + 1].gameObject.transform.position - v_PathPointList[i].gameObject.transform.position;
                        Vector3 RotStart = v_PathPointList[i].gameObject.transform.eulerAngles;
                        Vector3 RotEnd = v_PathPointList[i + 1].gameObject.transform.eulerAngles;
                        // Angles are first brought into [0, 360), so the unwrapping below compares
                        // like with like.
                        RotStart.x = ResetAngle(RotStart.x);
                        RotStart.y = ResetAngle(RotStart.y);
                        RotStart.z = ResetAngle(RotStart.z);

                        RotEnd.x = ResetAngle(RotEnd.x);
                        RotEnd.y = ResetAngle(RotEnd.y);
                        RotEnd.z = ResetAngle(RotEnd.z);

                        // Shifts the end angle by whole turns until it is within 180 degrees of
                        // the start, so the turn takes the short way. Example: start 10, end 350
                        // becomes end -10, a 20 degree turn instead of 340.
                        if (RotEnd.x > RotStart.x)
                        {
                            while (RotEnd.x - RotStart.x > 180)
                            {
                                RotEnd.x -= 360;
                            }
                        }
                        else
                        {
                            while (RotStart.x - RotEnd.x > 180)
                            {
                                RotEnd.x += 360;
                            }
                        }
                        if (RotEnd.y > RotStart.y)
                        {
                            while (RotEnd.y - RotStart.y > 180)
                            {
                                RotEnd.y -= 360;
                            }
                        }
                        else
                        {
                            while (RotStart.y - RotEnd.y > 180)
                            {
                                RotEnd.y += 360;
                            }
                        }
                        if (RotEnd.z > RotStart.z)
                        {
                            while (RotEnd.z - RotStart.z > 180)
                            {
                                RotEnd.z -= 360;
                            }
                        }
                        else
                        {
                            while (RotStart.z - RotEnd.z > 180)
                            {
                                RotEnd.z += 360;
                            }
                        }
                        
                        Vector3 RotDir = RotEnd - RotStart;
                        float fMoveLen = 0;
                        float fRotLen = 0;
                        // When the difference is near zero on every axis, the direction is set to
                        // zero instead of normalising a tiny vector, and the length stays 0.
                        if (Mathf.Abs(MoveDir.x) < 0.001f && Mathf.Abs(MoveDir.y) < 0.001f && Mathf.Abs(MoveDir.z) < 0.001f)
                        {
                            v_PathPointList[i].V_MoveDir = Vector3.zero;
                        }
                        else
                        {
                            v_PathPointList[i].V_MoveDir = MoveDir.normalized;
                            fMoveLen = MoveDir.magnitude;
                        }
                        if (Mathf.Abs(RotDir.x) < 0.001f && Mathf.Abs(RotDir.y) < 0.001f && Mathf.Abs(RotDir.z) < 0.001f)
                        {
                            v_PathPointList[i].V_RotDir = Vector3.zero;
                        }
                        else
                        {
                            v_PathPointList[i].V_RotDir = RotDir.normalized;
                            fRotLen = RotDir.magnitude;
                        }

                        // Speed mode: duration is length divided by speed. The turn length is used
                        // when v_bSpeedByRot is set, otherwise the move length.
                        if (v_PathPointList[i].v_bMoveBySpeed)
                        {
                            // A zero or negative speed is replaced by 0.0001 so the divisions
                            // below stay finite.
                            if (v_PathPointList[i].v_fSpeed <= 0)
                            {
                                v_PathPointList[i].v_fSpeed = 0.0001f;
                            }

                            float fTimeLen = fMoveLen / v_PathPointList[i].v_fSpeed;
                            float fRotTimeLen = fRotLen / v_PathPointList[i].v_fSpeed;

                            if (v_PathPointList[i].v_bSpeedByRot == true)
                            {
                                v_PathPointList[i].v_fTimeLen = fRotTimeLen;
                            }
                            else
                            {
                                v_PathPointList[i].v_fTimeLen = fTimeLen;
                            }




                            // Both velocities are rescaled so movement and turning finish together
                            // within the chosen duration. Example: move 10, turn 90, speed 5, not
                            // by rotation: duration 2, move speed 5, turn speed 5 * (18 / 2) = 45
                            // degrees per second, which covers 90 degrees in 2 seconds.
                            if (v_PathPointList[i].v_fTimeLen > 0)
                            {

                                float fSpeed = v_PathPointList[i].v_fSpeed * (fTimeLen / v_PathPointList[i].v_fTimeLen);
                                v_PathPointList[i].V_MoveDir = v_PathPointList[i].V_MoveDir * fSpeed;

                                float fRotSpeed = v_PathPointList[i].v_fSpeed * (fRotTimeLen / v_PathPointList[i].v_fTimeLen);
                                v_PathPointList[i].V_RotDir = v_PathPointList[i].V_RotDir * fRotSpeed;
                            }
                            else
                            {
                                // A zero duration means the chosen length was zero, so neither
                                // movement nor turning is applied on this segment.
                                v_PathPointList[i].V_MoveDir = Vector3.zero;
                                v_PathPointList[i].V_RotDir = Vector3.zero;
                            }
                        }
                        else
                        {
                            // Time mode: the stored duration is kept, clamped to at least 0.0001,
                            // and each speed is length over duration. v_fSpeed is overwritten with
                            // the turn or move speed, depending on v_bSpeedByRot.
                            if (v_PathPointList[i].v_fTimeLen <= 0)
                            {
                                v_PathPointList[i].v_fTimeLen = 0.0001f;
                            }
                            float fSpeed = fMoveLen / v_PathPointList[i].v_fTimeLen;
                            float fRotSpeed = fRotLen / v_PathPointList[i].v_fTimeLen;
                            if (v_PathPointList[i].v_bSpeedByRot == true)
                            {
                                v_PathPointList[i].v_fSpeed = fRotSpeed;
                            }
                            else
                            {
                                v_PathPointList[i].v_fSpeed = fSpeed;
                            }

                            v_PathPointList[i].V_MoveDir = v_PathPointList[i].V_MoveDir * fSpeed;
                            v_PathPointList[i].V_RotDir = v_PathPointList[i].V_RotDir * fRotSpeed;
                        }

                        // Segments are laid end to end: durations 2 and 3 give start offsets 0 and
                        // 2 and a total of 5.
                        v_PathPointList[i].V_StartTime = fPointTime;
                        fPointTime += v_PathPointList[i].v_fTimeLen;
                    }
                }
                else
                {
                    // With a single point the object is still snapped to it below, but no spline
                    // is built and the total duration stays 0.
                    Debug.LogError(gameObject.name + "路径点小于2");
                }
                SetToPoint(0);

                if (v_InitUpdate)
                {
                    gameObject.transform.position = m_CurPos;
                    gameObject.transform.eulerAngles = m_CurRot;
                }

                InitBezierPoint();
            }
            else
            {
                Debug.LogError(gameObject.name + "没有路径点");
            }

            // The end time is always derived from the path, replacing any earlier value. The
            // rounding and clamp are repeated because base.F_Init ran before this value existed.
            v_EndTime = v_StartTime + fPointTime;

            v_StartTime = (float)System.Math.Round(v_StartTime, 2);
            v_EndTime = (float)System.Math.Round(v_EndTime, 2);
            if (v_EndTime < v_StartTime)
            {
                v_EndTime = v_StartTime;
            }
        }

        public override void F_Play()
        {
            base.F_Play();
            // Restarts from the first point and places the object there before any update moves
            // it.
            m_iPointIndex = 0;
            m_fPointTime = 0;
            SetToPoint(m_iPointIndex);

            gameObject.transform.position = m_CurPos;
            gameObject.transform.eulerAngles = m_CurRot;
        }

        public override void F_Stop()
        {
            base.F_Stop();
            m_fPointTime = 0;
            // A stop while the clock is before the start, such as after a rewind, leaves the
            // object on the first point. Any other stop leaves it on the last point.
            if (m_CurTime < v_StartTime)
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

        public override void F_Update(float fTime)
        {
            // The base call runs first, so m_bPlaying already reflects this time.
            base.F_Update(fTime);
            if (m_bPlaying)
            {
                if (m_CurPathPoint != null)
                {
                    float CurTime = fTime - v_StartTime;
                    // Finds the segment whose [start, start + duration) window holds the local
                    // time. If none does, the previous segment and its in-segment time are kept.
                    for (int i = 0; i < v_PathPointList.Length - 1; i++)
                    {
                        if (CurTime >= v_PathPointList[i].V_StartTime && CurTime < v_PathPointList[i].V_StartTime + v_PathPointList[i].v_fTimeLen)
                        {
                            m_iPointIndex = i;
                            m_CurPathPoint = v_PathPointList[m_iPointIndex];
                            m_fPointTime = CurTime - m_CurPathPoint.V_StartTime;
                        }
                    }
                    float fBezierTime = 0;
                    // Position uses the elapsed fraction of the whole event, clamped to 1; e.g.
                    // start 2, end 7, time 4.5 gives 0.5. InterpBezierPoint splits that parameter
                    // evenly across sections, whatever each segment's duration. For a zero-length
                    // event the fraction stays 0, which is the first point.
                    if (v_EndTime > v_StartTime)
                    {
                        fBezierTime = CurTime / (v_EndTime - v_StartTime);
                        if (fBezierTime > 1)
                        {
                            fBezierTime = 1;
                        }
                    }
                    m_CurPos = InterpBezierPoint(fBezierTime);
                    // Rotation is the segment's start angles plus turn velocity times time in the
                    // segment. Because F_Init unwrapped the end angle, a turn from 10 to -10
                    // degrees over 2 seconds gives -10 per second and 0 at 1 second.
                    m_CurRot = m_CurPathPoint.transform.eulerAngles + m_CurPathPoint.V_RotDir * m_fPointTime;

                    gameObject.transform.position = m_CurPos;
                    gameObject.transform.eulerAngles = m_CurRot;
                }
            }
        }


        /// <summary>
        /// Rebuilds v_PointList from the current point positions and resamples v_LinePoint. Null
        /// entries are removed from the list first, so every index below refers to an existing
        /// point.
        /// </summary>
        void InitBezierPoint()
        {
            RemoveNullPoint();
            if (v_PathPointList != null && v_PathPointList.Length > 1)
            {
                // Positions of points 1 to n - 1. Point 0 is placed separately, at index 1 of
                // v_PointList.
                Vector3[] PathList = new Vector3[v_PathPointList.Length - 1];
                for (int i = 1; i < v_PathPointList.Length; i++)
                {
                    PathList[i - 1] = v_PathPointList[i].transform.position;
                }


                Vector3[] tempPathList = new Vector3[PathList.Length];
                Array.Copy(PathList, tempPathList, PathList.Length);

                bool bUseStart = true;//是否需要起始点
                int iIndex = 3;
                // Holds the n - 1 positions plus three slots: the first point and one padding
                // entry at each end. Three points A, B, C give [pad, A, B, C, pad].
                v_PointList = new Vector3[tempPathList.Length + iIndex];//最终路径点数量

                if (bUseStart == true)
                {
                    // 头设置为第一个点
                    v_PointList[1] = v_PathPointList[0].transform.position;
                    iIndex = 2;
                }
                else
                {
                    iIndex = 1;
                }
                // After this copy, each padding entry is the end point mirrored away from its
                // neighbour (2A - B at the start), so the curve leaves and reaches the ends along
                // the first and last chords.
                Array.Copy(tempPathList, 0, v_PointList, iIndex, tempPathList.Length);
                // 头
                v_PointList[0] = v_PointList[1] + (v_PointList[1] - v_PointList[2]);
                // 尾
                v_PointList[v_PointList.Length - 1] = v_PointList[v_PointList.Length - 2] + (v_PointList[v_PointList.Length - 2] - v_PointList[v_PointList.Length - 3]);
                // If the path ends where it starts, the padding takes the points across the join
                // instead. For A, B, C, A, the list [pad, A, B, C, A, pad] becomes [C, A, B, C, A,
                // B], so the curve closes smoothly.
                if (v_PointList[1] == v_PointList[v_PointList.Length - 2])
                {
                    Vector3[] tempVector3 = new Vector3[v_PointList.Length];
                    Array.Copy(v_PointList, tempVector3, v_PointList.Length);
                    tempVector3[0] = tempVector3[tempVector3.Length - 3];
                    tempVector3[tempVector3.Length - 1] = tempVector3[2];
                    v_PointList = new Vector3[tempVector3.Length];
                    Array.Copy(tempVector3, v_PointList, tempVector3.Length);
                }

                if (v_LinePoint == null)
                {
                    v_LinePoint = new Vector3[50];
                }

                // Samples i * 0.02 for i = 0 to 49, so the drawn line covers t from 0 to 0.98.
                float stepIndex = 0.02f;//每一段的间隔

                for (int i = 0; i < v_LinePoint.Length; i++)
                {
                    v_LinePoint[i] = InterpBezierPoint(i * stepIndex);
                }
            }
        }

        /// <summary>
		/// Interps the Catmull-Rom spline. Must have at least 4 points in it.
		/// </summary>
		public Vector3 InterpBezierPoint(float t)
        {
            // The section count equals the number of path points minus one.
            int numSections = v_PointList.Length - 3;
            // The section index is floor(t * sections), capped so that t = 1 lands on the last
            // section with u = 1 instead of running past the array. Example: 2 sections and t =
            // 0.75 give section 1 and u = 0.5, halfway from B to C.
            int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
            float u = t * numSections - currPt;

            Vector3 a = v_PointList[currPt];
            Vector3 b = v_PointList[currPt + 1];
            Vector3 c = v_PointList[currPt + 2];
            Vector3 d = v_PointList[currPt + 3];

            // Returns b at u = 0 and c at u = 1; a and d only shape the tangents.
            return 0.5f * (
                (-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b
            );
        }

       /// <summary>
       /// Ignores a null list or an index past its end. Otherwise it records the point and copies
       /// its current position and angles.
       /// </summary>
       private void SetToPoint(int iIndex)
        {
            if (v_PathPointList != null && iIndex < v_PathPointList.Length)
            {
                m_iPointIndex = iIndex;
                m_CurPathPoint = v_PathPointList[m_iPointIndex];
                m_CurPos = m_CurPathPoint.transform.position;
                m_CurRot = m_CurPathPoint.transform.eulerAngles;
            }
        }

        /// <summary>
        /// Maps any angle into [0, 360): -30 becomes 330 and 725 becomes 5.
        /// </summary>
        float ResetAngle(float fAngle)
        {
            while (fAngle < 0)
            {
                fAngle += 360;
            }
            fAngle = fAngle % 360;
            return fAngle;
        }

        /// <summary>
        /// Scans once and reallocates only when a null entry exists, keeping the remaining points
        /// in order. Unity's overloaded == also treats destroyed points as null.
        /// </summary>
        private void RemoveNullPoint()
        {
            if (v_PathPointList != null)
            {
                bool bNull = false;
                for (int i = 0; i < v_PathPointList.Length; i++)
                {
                    if (v_PathPointList[i] == null)
                    {
                        bNull = true;
                        break;
                    }
                }
                if (bNull == true)
                {
                    List<PathPoint> tempList = new List<PathPoint>();
                    for (int i = 0; i < v_PathPointList.Length; i++)
                    {
                        if (v_PathPointList[i] != null)
                        {
                            tempList.Add(v_PathPointList[i]);
                        }
                    }
                    v_PathPointList = new PathPoint[tempList.Count];
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        v_PathPointList[i] = tempList[i];
                    }
                }
            }
        }

        /// <summary>
        /// Clears the z Euler angle of each path point that is present, leaving x and y unchanged.
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_PathPointList != null)
            {
                for (int i = 0; i < v_PathPointList.Length; i++)
                {
                    if (v_PathPointList[i] != null)
                    {
                        Vector3 EulerAngles = v_PathPointList[i].transform.eulerAngles;
                        EulerAngles.z = 0;
                        v_PathPointList[i].transform.eulerAngles = EulerAngles;
                    }
                }
            }
        }

        /// <summary>
        /// Editor gizmo: when v_ShowDebugInfo is set, rebuilds the spline on each draw so it
        /// follows points moved in the scene, then joins the 50 samples with 49 lines.
        /// </summary>
        void OnDrawGizmos()
        {
            if (v_ShowDebugInfo)
            {
                InitBezierPoint();
                if (v_LinePoint != null)
                {
                    for (int i = 0; i < v_LinePoint.Length - 1; i++)
                    {
                        Gizmos.color = m_LineColor;
                        Gizmos.DrawLine(v_LinePoint[i], v_LinePoint[i + 1]);
                    }
                }
            }

        }
    }
}
