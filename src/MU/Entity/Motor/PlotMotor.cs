/*
 * Drives the plot-scene player character from three inputs: joystick drags, taps on the scene, and
 * paths handed back by the base motor. A joystick drag picks a point one grid length ahead in the
 * stick direction. If that point is blocked, it picks a diagonal point three grids away instead,
 * and Update then moves the character each frame through SimpleMove. A tap raycasts into the scene
 * and either selects a tagged entity or, on the Ground layer, starts a pathed move. When a stop
 * distance is given, CheckTrace and OnPathComplete cut the path short, and F_Stop reports through
 * OnTraceReach whether the goal was reached. F_InitEventCallBack and F_DelEventCallBack attach and
 * detach the input handlers and are meant to be called as a pair.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle.EntityView;
using MU.Scence.Plot;
using Pathfinding;
using UnityEngine;

namespace MU.Entity.Motor
{
    public class PlotMotor : BaseMotor
    {
        /// <summary>
        /// Number of grids the joystick detour steps along a diagonal when the point straight ahead
        /// is blocked.
        /// </summary>
        private const int Const_Slide = 3;
        /// <summary>
        /// True while the joystick is dragged with a non-zero axis and cleared in
        /// OnJoystickMoveEnd; OnScenceMove reads it through V_IsDraging to ignore taps during a
        /// drag.
        /// </summary>
        private bool m_IsDragMove = false;
        /// <summary>
        /// Set when a positive stop distance is in force; F_Stop fires OnTraceReach only while it
        /// is set, then clears it.
        /// </summary>
        private bool m_TraceTarget = false;
        /// <summary>
        /// Countdown that lets a steady joystick drag pick a new target at most every 0.3 seconds,
        /// unless the angle jumps by more than 5 degrees.
        /// </summary>
        private float m_fJoystickMoveTime = 0f;
        /// <summary>
        /// Signed angle from WorldDirToAngle at the previous joystick callback, used for the 5
        /// degree change test.
        /// </summary>
        private float m_MoveAngle = 0f;
        /// <summary>
        /// Grid distance at which a pathed move stops short of its goal, where 0 means the exact
        /// point; F_StartMove overwrites the initial value.
        /// </summary>
        private int m_StopDistance = 1;
        /// <summary>
        /// Last grid of the trimmed path, which F_Stop measures against the character's grid.
        /// </summary>
        private Vector2 m_v2TargetGrid = Vector2.zero;
        /// <summary>
        /// Holds a layer index from NameToLayer, not a bit mask, and is compared directly with the
        /// hit object's layer; until Start runs it is -1, which matches no layer.
        /// </summary>
        private int maskGround = -1;
        /// <summary>
        /// World velocity per second applied by SimpleMove; it keeps its value until a joystick
        /// move replaces it.
        /// </summary>
        private Vector3 m_MoveSpeed = Vector3.zero;

        /// <summary>
        /// 追踪目标是否到达后的回调
        /// </summary>
        public event BoolDelegate OnTraceReach;

        /// <summary>
        /// Read from the PlotObjMgr singleton on every access, so it always refers to that
        /// manager's current player view.
        /// </summary>
        private PlotPlayerView m_UserView
        {
            get
            {
                return PlotObjMgr.GetInstance().V_PlotView;
            }
        }

        public bool V_IsDraging
        {
            get
            {
                return m_IsDragMove;
            }
        }

        private void Start()
        {
            maskGround = LayerMask.NameToLayer("Ground");
            F_InitSeeker();
        }

        /// <summary>
        /// 初始化摇杆监听事件
        /// </summary>
        public void F_InitEventCallBack()
        {
            // These use +=, so a second call without F_DelEventCallBack in between subscribes each
            // handler twice.
            PlotJoystickUI.On_JoystickMove += OnJoystickMove;
            PlotJoystickUI.On_JoystickMoveEnd += OnJoystickMoveEnd;
            UICamera.onClick += OnClick;
        }
        /// <summary>
        /// 摧毁摇杆监听事件
        /// </summary>
        public void F_DelEventCallBack()
        {
            PlotJoystickUI.On_JoystickMove -= OnJoystickMove;
            PlotJoystickUI.On_JoystickMoveEnd -= OnJoystickMoveEnd;
            UICamera.onClick -= OnClick;
        }
        /// <summary>
        /// 检测该点是否可走
        /// </summary>
        /// <param name="pV3Target"></param>
        /// <param name="pDelegate"></param>
        public void F_CheckPositionCanMoveTo(Vector3 pV3Target, OnPathDelegate pDelegate)
        {
            // Builds a path from the local position to pV3Target only so that pDelegate can
            // inspect the result; this method starts no movement.
            m_Seeker.StartPath(transform.localPosition, pV3Target, pDelegate);
        }
        /// <summary>
        /// 开启移动
        /// </summary>
        /// <param name="pTargetPos"></param>
        /// <param name="pDistance">与目标的堵截距离，0代表无间距必须到达该点</param>
        public override void F_StartMove(Vector3 pTargetPos,int pDistance=0)
        {
            // CheckTrace returns false when the character is already within pDistance grids, and
            // in that case it has already fired OnTraceReach(true).
            if (false == CheckTrace(pTargetPos,pDistance))
            {
                return;
            }
            m_StopDistance = pDistance;
            // Passes 0 to the base so that the stop distance is applied here, by trimming the path
            // in OnPathComplete.
            base.F_StartMove(pTargetPos, 0);
        }
        /// <summary>
        /// 停功移动，只提供给角色，其余物体继承不使用该方法
        /// </summary>
        public override void F_Stop()
        {
            base.F_Stop();
            m_UserView.F_ChangeToStand(string.Empty);
            /// 如果依靠堵截距离导致的停功，那么判断目标回调
            if (m_TraceTarget && m_StopDistance > 0)
            {
                if (null != OnTraceReach)
                {
                    // Straight-line grid distance; for example, target (10,10), current (10,8) and
                    // stop distance 3 give 2 < 3, which reports true.
                    bool state = Vector2.Distance(m_v2TargetGrid, m_UserView.V_EntityPos.V_Grid) < m_StopDistance;
                    OnTraceReach(state);
                }
                m_TraceTarget = false;
            }
            // Resetting here keeps a later plain stop from being treated as a trace stop.
            m_StopDistance = 0;
        }

        /// <summary>
        /// 检测移动时与目标的距离
        /// </summary>
        /// <param name="pTargetPos"></param>
        /// <param name="pDistance"></param>
        /// <returns></returns>
        private bool CheckTrace(Vector3 pTargetPos, int pDistance)
        {
            // Any earlier trace is dropped first, so a call with pDistance of 0 or less leaves no
            // trace active.
            if (m_TraceTarget)
            {
                m_TraceTarget = false;
            }
            /// 传送阵传送传入的目标点堵截距离小于0，导致出现静止不动直接丢弃
            if (pDistance > 0)
            {
                m_TraceTarget = true;
                Vector2 selfGridPos =EntityPos.F_World2Grid(transform.localPosition);
                Vector2 targetGridPos =EntityPos.F_World2Grid(pTargetPos);
                // For example, self grid (5,5), target (5,7) and pDistance 3 give 2 < 3, so reach
                // is reported at once and no move starts; m_TraceTarget is left true.
                if (Vector2.Distance(selfGridPos, targetGridPos) < pDistance)
                {
                    if (null != OnTraceReach)
                    {
                        OnTraceReach(true);
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 摧毁追踪目标
        /// </summary>
        public override void F_ClearTrace()
        {
            // Clears the trace goal and stop distance so that the next F_Stop does not fire
            // OnTraceReach.
            base.F_ClearTrace();
            m_v2TargetGrid = Vector2.zero;
            m_TraceTarget = false;
            m_StopDistance = 0;
        }

        /// <summary>
        /// 获得到追踪目标上可走的路点
        /// </summary>
        /// <param name="pPath"></param>
        protected override void OnPathComplete(List<Vector2> pPath)
        {
            // Without a stop distance, or with an empty path, the path goes to the base unchanged.
            if (m_StopDistance > 0 && pPath.Count > 0)
            {
                //计算自动寻路的总格子
                float fTotalDis = 0f;
                // Sums the segment lengths, so this is the walked length of the path, not the
                // straight-line gap to the goal.
                for (int i = 0; i < pPath.Count - 1; i++)
                {
                    fTotalDis += Vector2.Distance(pPath[i], pPath[i + 1]);
                }
                //计算自动寻路最终目标格子
                m_v2TargetGrid = pPath[pPath.Count - 1];
                m_TraceTarget = true;
                //判断如果小于停止移动距离，那么停止
                if (fTotalDis < m_StopDistance)
                {
                    // The path is shorter than the stop distance, so F_Stop reports through
                    // OnTraceReach and base.OnPathComplete is skipped; for example, a total of 2
                    // with a stop distance of 3 ends here.
                    F_Stop();
                    return;
                }
                //最后一个移动格子
                Vector2 v2LastMoveGrid = pPath[pPath.Count - 1];
                //判断找到比较倒数第一个路径格子少的路径格子，并以最近路径返回
                for (int i = (pPath.Count - 2); i >= 0; --i)
                {
                    // Walks back from the next-to-last point and keeps the earliest point that is
                    // still inside the stop distance of the goal, ending at the first point
                    // outside it. For example, with …(5,0),(6,0),(7,0), goal (7,0) and stop
                    // distance 2, (6,0) at 1 is kept and (5,0) at 2 ends the loop.
                    if (Vector2.Distance(m_v2TargetGrid, pPath[i]) < m_StopDistance)
                    {
                        v2LastMoveGrid = pPath[i];
                    }
                    else
                    {
                        break;
                    }
                }
                //返回接下去要走的所有路径
                int nIdx = pPath.IndexOf(v2LastMoveGrid);
                // Drops every point after the chosen grid; in the example above (7,0) is removed.
                pPath.RemoveRange(nIdx + 1, pPath.Count - nIdx - 1);
                // The stored goal becomes the trimmed end point, so F_Stop measures against where
                // the character was sent and not the original goal.
                m_v2TargetGrid = pPath[pPath.Count - 1];
            }
            base.OnPathComplete(pPath);
        }
        /// <summary>
        /// 摇杆移动结束
        /// </summary>
        /// <param name="move"></param>
        private void OnJoystickMoveEnd(JoystickMoving move)
        {
            // Resetting the countdown makes the next drag pick a target on its first callback.
            m_fJoystickMoveTime = 0f;
            // Only a move started by dragging is stopped, so a path started by a tap keeps
            // running.
            if (m_UserView.F_IsMoving() && m_IsDragMove)
            {
                m_UserView.F_StopMove();
            }
            m_IsDragMove = false;
        }
        /// <summary>
        /// 判断哪个方向是顺时针
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        private float WorldDirToAngle(Vector3 dir)
        {
            // Vector3.Angle is unsigned (0 to 180), so the sign is added here: positive when x >=
            // 0 and z is non-zero, negative otherwise. For example, (1,0,1) gives 45, (-1,0,1)
            // gives -45, and (1,0,0) gives -90 because z is 0.
            if ((dir.x >= 0 && dir.z > 0)//第1象限
                || ((dir.x >= 0 && dir.z < 0)))//第4象限
            {
                return Vector3.Angle(Vector3.forward, dir);
            }
            else
            {
                return -Vector3.Angle(Vector3.forward, dir);
            }
        }

        /// <summary>
        /// 获得目标位置，以俯视图作为作角度基准
        /// </summary>
        /// <param name="pAngle"></param>
        /// <returns></returns>
        private Vector3 GetTargetPosition(float pAngle)
        {
            //以直角三角形来算向量的长度
            float z = Mathf.Sin((90 - pAngle) / 180 * Mathf.PI) * EntityPos.V_GRID_HALF_LEN * 2;
            // Angle 0 points along +z and 90 along +x, since sin(90-a) = cos a and cos(90-a) = sin
            // a; the length is one full grid (2 × V_GRID_HALF_LEN). For example, 90 gives (len, 0,
            // 0).
            float x = Mathf.Cos((90 - pAngle) / 180 * Mathf.PI) * EntityPos.V_GRID_HALF_LEN * 2;
            // The offset is flat (y = 0) and is added to the view's current world position.
            return m_UserView.V_EntityPos.V_World + new Vector3(x, 0, z);
        }
        /// <summary>
        /// 摇杆移动
        /// </summary>
        /// <param name="pMove"></param>
        private void OnJoystickMove(JoystickMoving pMove)
        {
            // Joystick input is ignored entirely while V_GuidingGetGod is set.
            if(PlotManager.GetInstance().V_GuidingGetGod == true)
            {
                return;
            }
            // Any object held in V_Joystic is destroyed on the first joystick movement.
            if (PlotObjMgr.GetInstance().V_Joystic)
            {
                Destroy(PlotObjMgr.GetInstance().V_Joystic);
            }
            // A zero axis does nothing and leaves m_IsDragMove unchanged.
            if (0f != pMove.joystickAxis.y || 0f != pMove.joystickAxis.x)
            {
                m_IsDragMove = true;
                /// 如果是手动点击玩家移动则关闭自动技能放技能
                if (m_UserView.V_AutoUseSkill)
                {
                    m_UserView.V_AutoUseSkill = false;
                }
                /// 如果是手动点击方位移动则关闭待机挂机
                if (PlotManager.GetInstance().V_AutoFightState)
                {
                    PlotManager.GetInstance().V_AutoFightState = false;
                }
                if (m_UserView.F_CanMove())
                {
                    Vector3 dir = Common.Util.ScreenDirToWorldDir(pMove.joystickAxis);
                    float angle = WorldDirToAngle(dir);
                    // Each callback subtracts the frame time, and a new target is chosen when the
                    // countdown runs out.
                    m_fJoystickMoveTime -= Time.deltaTime;
                    bool bChange = false;
                    if (m_fJoystickMoveTime <= 0)
                    {
                        bChange = true;
                        m_fJoystickMoveTime = 0.3f;
                    }
                    // For example, moving at 10 degrees and pushing the stick to 20 degrees picks
                    // a new target at once.
                    if (Mathf.Abs(m_MoveAngle - angle) > 5f)
                    {
                        bChange = true;
                    }
                    // Stored on every callback, so the 5 degree test compares against the previous
                    // callback, not against the last new target.
                    m_MoveAngle = angle;
                    // Facing follows the stick on every callback, even when no new target is
                    // chosen.
                    OnChangeDirection(Quaternion.LookRotation(dir));
                    if (bChange)
                    {
                        //计算出只有当前的目标格子位置
                        Vector3 TargetPosition = GetTargetPosition(angle);
                        Vector2 CurrGrid = GetCurrGrid();
                        // If the point one grid ahead is free, the character heads straight for
                        // it.
                        if (false == EntityPos.F_IsMapBlock(TargetPosition))
                        {
                            //只要一半目标位置不是障碍物，那么直接控制单位移动
                            m_MoveSpeed = (TargetPosition - transform.position).normalized * V_Speed;
                            V_Step = MoveStep.SimpleMove;
                            m_UserView.F_ChangeToMove(string.Empty);
                        }
                        else
                        {
                            //如果前一个位置为障碍物将寻找周围可以移动的位置移动
                            //以俯视角作为上下左右的位置
                            Vector2 moveGrid = Vector2.zero;

                            // Each quadrant is split at its middle angle into two diagonal grid
                            // offsets: 45 for the first, -45 for the second (which spans -90 to
                            // 0), -135 for the third, and 135 for the fourth. Axis-boundary
                            // directions go to the first matching branch. For example, (1,0,1)
                            // gives angle 45, hence (1,-1), so the grid shifts by (3,-3).
                            if (dir.x >= 0 && dir.z >= 0)
                            {
                                //第一象限
                                if (angle >= 45)
                                {
                                    moveGrid = new Vector2(1, -1);
                                }
                                else
                                {
                                    moveGrid = new Vector2(-1, 1);
                                }
                            }
                            else if (dir.x <= 0 && dir.z >= 0)
                            {
                                //第二象限
                                if (angle >= -45)
                                {
                                    moveGrid = new Vector2(1, 1);
                                }
                                else
                                {
                                    moveGrid = new Vector2(-1, -1);
                                }
                            }
                            else if (dir.x <= 0 && dir.z <= 0)
                            {
                                //第三象限
                                if (angle >= -135)
                                {
                                    moveGrid = new Vector2(-1, 1);
                                }
                                else
                                {
                                    moveGrid = new Vector2(1, -1);
                                }

                            }
                            else if (dir.x >= 0 && dir.z < 0)
                            {
                                //第四象限
                                if (angle >= 135)
                                {
                                    moveGrid = new Vector2(-1, -1);
                                }
                                else
                                {
                                    moveGrid = new Vector2(1, 1);
                                }
                            }
                            //因为在摇杆移动情况下，实现斜坡移动是直接求取得当前位置的两格
                            //然后移动到该位置，此时如果该位置为障碍物那么无法移动到该斜坡上
                            //所以现在是加入了3格长度，让差距大一点。
                            CurrGrid += moveGrid * Const_Slide;
                            TargetPosition = EntityPos.F_Grid2World(CurrGrid);
                            // If the detour is also blocked, the handler returns and leaves the
                            // earlier speed and step in place, without clearing the trace.
                            if (EntityPos.F_IsMapBlock(TargetPosition))
                            {
                                return;
                            }
                            m_MoveSpeed = (TargetPosition - transform.position).normalized * V_Speed;
                            // Unlike the direct branch, this one does not call F_ChangeToMove.
                            V_Step = MoveStep.SimpleMove;
                        }
                        // Clearing the trace stops a pending tap or path move from taking over the
                        // joystick move.
                        m_UserView.F_ClearTrace();
                    }
                }
            }
        }
        /// <summary>
        /// 简单移动
        /// </summary>
        private void SimpleMove()
        {
            // The next-frame position is tested before moving. If it is blocked, the character
            // stays put, but the step stays SimpleMove, so it tries again each frame.
            Vector3 vec3 = transform.position + m_MoveSpeed * Time.deltaTime;
            if (!EntityPos.F_IsMapBlock(vec3))
            {
                transform.position += m_MoveSpeed * Time.deltaTime;
                // Height is corrected after each step, and CheckGridReach runs the base motor's
                // per-grid check.
                CollisionMotor.F_UpdateHeight(transform);
                CheckGridReach();
            }
        }

        protected override void Update()
        {
            base.Update();
            // The simple move only advances while the view allows movement; otherwise the step
            // stays but nothing moves.
            if (V_Step == MoveStep.SimpleMove && m_UserView.F_CanMove())
            {
                SimpleMove();
            }
        }
        /// <summary>
        /// 如果按到的是场景要出发点击地面移动
        /// </summary>
        /// <param name="pPos"></param>
        public void OnClick(GameObject pPos)
        {
            /// 点击到UI上不做处理
            if (null != UICamera.currentTouch && UICamera.currentTouch.isOverUI == false)
            {
                // Only the touch position is used, so the GameObject passed to OnClick is ignored.
                OnScenceMove(UICamera.currentTouch.pos);
            }
        }
        /// <summary>
        /// Static, so the tap interval is shared across all PlotMotor instances.
        /// </summary>
        private static float m_lastTapTime = 0;

        private void OnScenceMove(Vector2 pPos)
        {
            /// 如果是在获取神器则不进行点击移动
            if(PlotManager.GetInstance().V_GuidingGetGod == true)
            {
                return;
            }
            /// 如果角色正在拖拽（可能先点击了摇杆，然后会点击地面，）
            if (V_IsDraging)
            {
                return;
            }
            Vector2 screenPos = pPos;
            /// 为了防止连点地图乱跳问题，现加入时间判断，小于0.1这无法移动
            if (Time.realtimeSinceStartup - m_lastTapTime <= 0.1f)
            {
                return;
            }
            // Only taps that pass this check reset the timer, so taps spaced more than 0.1 seconds
            // apart keep being accepted.
            m_lastTapTime = Time.realtimeSinceStartup;
            if (null != Camera.main)
            {
                Ray ray = Camera.main.ScreenPointToRay(screenPos);
                RaycastHit hit;
                // Only hits within 100 world units count.
                if (Physics.Raycast(ray, out hit, 100.0f))
                {
                    /// 是否选中的是实体
                    Scence.Battle.EntityView.EntityView entityView = null;
                    // The tag is read from the parent of the collider that was hit, so the
                    // collider must sit under a parent object.
                    string sTag = hit.transform.parent.gameObject.tag;
                    if (sTag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Monster]))
                    {
                        entityView = hit.transform.parent.GetComponent<MonsterView>();
                        if (null == entityView)
                        {
                            Debuger.LogError("没有获得脚本，类型为：" + EM_Tag.Tag_Monster);
                        }
                        else
                        {
                            // A monster tap also fills the head panel and sets it as the player's
                            // target before F_EntitySelected runs below.
                            PlotMainUI plotMainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) as PlotMainUI;
                            plotMainUI.F_InitMonsterHead(((PlotMonsterView)entityView).F_GetPlotMonsterModel());
                            m_UserView.V_Target = (PlotMonsterView)entityView;
                        }
                    }
                    else if (sTag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Player]))
                    {
                        entityView = hit.transform.parent.GetComponent<PlayerView>();
                        if (null == entityView)
                        {
                            Debuger.LogError("没有获得脚本，类型为：" + EM_Tag.Tag_Player);
                        }
                    }
                    else if (sTag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Npc]))
                    {
                        entityView = hit.transform.parent.GetComponent<NpcView>();
                        if (null == entityView)
                        {
                            Debuger.LogError("没有获得脚本，类型为：" + EM_Tag.Tag_Npc);
                        }
                    }
                    else if (sTag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_DropItem]))
                    {
                        entityView = hit.transform.parent.GetComponent<DropItemView>();
                        if (null == entityView)
                        {
                            Debuger.LogError("没有获得脚本，类型为：" + EM_Tag.Tag_DropItem);
                        }
                    }
                    else if (sTag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Tomb]))
                    {
                        // A tomb is handled here and leaves entityView null, so it still falls
                        // through to the ground-layer check.
                        TombView tombView = hit.transform.parent.GetComponent<TombView>();
                        if (null != tombView)
                        {
                            tombView.F_Selected();
                        }
                        else
                        {
                            Debuger.LogError("没有获得脚本，类型为：" + EM_Tag.Tag_Tomb);
                        }
                    }
                    if (null == entityView)
                    {
                        int nLayer = hit.transform.gameObject.layer;
                        if (nLayer == maskGround)
                        {
                            // Subtracting the projection onto up removes the y part; for example,
                            // a hit at (3,2,5) becomes (3,0,5).
                            Vector3 v3DesPos = hit.point - Vector3.Project(hit.point, Vector3.up);
                            /// 如果是手动点击玩家移动则关闭自动技能放技能
                            if (m_UserView.V_AutoUseSkill)
                            {
                                m_UserView.V_AutoUseSkill = false;
                            }
                            if (PlotManager.GetInstance().V_AutoFightState)
                            {
                                PlotManager.GetInstance().V_AutoFightState = false;
                            }
                            // Auto skill and auto fight are already switched off, even when the
                            // move is then refused.
                            if (false == m_UserView.F_CanMove())
                            {
                                return;
                            }
                            m_UserView.F_Move(v3DesPos, 0);
                            m_UserView.F_ChangeToMove(string.Empty);
                            m_UserView.F_AddPathTarget(CollisionMotor.F_UpdateHeight(v3DesPos));
                            m_UserView.F_ClearTrace();
                        }
                    }
                    else
                    {
                        // Any tagged entity with its view component, monsters included, goes to
                        // F_EntitySelected instead of a ground move.
                        m_UserView.F_EntitySelected(entityView, true);
                    }
                }
            }
        }
    }
}
