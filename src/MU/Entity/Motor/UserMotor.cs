/*
 * Moves the local player from joystick drags and scene clicks, and turns distance-limited traces
 * into shortened paths that report arrival. A joystick drag probes ahead along the stick heading
 * and sets a velocity that Update applies through Move2 while the step is SimpleMove. When the way
 * ahead is blocked, it tries half-unit sidesteps and then an A* request whose reply,
 * OnJoystickPathComplete, picks the next waypoint. Clicks are throttled and raycast, then resolved
 * to the highest-priority entity from GetEntityIdx or treated as a ground move. Trace state
 * (m_dis, mfind, m_grid) is shared by F_StartMove, OnPathComplete and F_Stop.
 * CheckCanMoveForTrickPkValue vetoes steps out of neutral map blocks while listed buffs are
 * active.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.UI;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Plot;
using JoystickMoving = MU.UI.JoystickMoving;
using MU.Manager;
using MU.Task;
using MU.Common;
using Pathfinding;
using MU.Tool;
using Core;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Skill;

namespace MU.Entity.Motor
{
    public class UserMotor : BaseMotor
    {
        //摇杆节点时间
        private const float Const_JokStickTimeInterval = 0.3f;
        //过滤路点长度
        private const int Const_Slide = 1;
        //区间上传玩家点
        private const float Const_UploadPositionTimeInterval = 1f;
        /// <summary>
        /// While true, the joystick and click handlers return at once, so no player input changes
        /// movement.
        /// </summary>
        public bool V_ImForceAttacking = false;
        private bool m_IsDragMove = false;

        /// <summary>
        /// Grid cell at the end of the current (possibly trimmed) path; F_Stop measures the
        /// player's distance to it to decide whether the trace was reached.
        /// </summary>
        Vector2 m_grid = Vector2.zero;
        uint m_TimerId = 0;
        /// <summary>
        /// Trace distance in grid units; 0 means a plain move with no arrival callback.
        /// </summary>
        int m_dis = 0;
        /// <summary>
        /// True while a distance trace is pending; F_Stop only raises OnTraceReach when this is set
        /// and m_dis is above 0.
        /// </summary>
        bool mfind = false;
        /// <summary>
        /// Countdown in seconds until the joystick handler forces a re-plan; reset to
        /// Const_JokStickTimeInterval each time it runs out.
        /// </summary>
        private float m_Time1 = 0;
        /// <summary>
        /// Ticks counted by MoveCheck since the auto-fight break timer started; ClearTimer resets
        /// it.
        /// </summary>
        float m_Time = 0;
        /// <summary>
        /// Set by the first AutoFightTempBreak call, so a second call inside the break turns auto
        /// fight off instead of restarting the timer.
        /// </summary>
        bool m_Break = false;
        /// <summary>
        /// Layer index of "Ground", set in Start; OnScenceClick compares a hit's layer with it to
        /// decide on a ground move.
        /// </summary>
        int mask;
        /// <summary>
        /// World velocity per second that Move2 applies while the step is SimpleMove; its direction
        /// comes from the joystick or the chosen waypoint, its length from V_Speed.
        /// </summary>
        Vector3 m_MoveSpeed = Vector3.zero;
        public event BoolDelegate OnTraceReach;
        private float m_Time2;
        /// <summary>
        /// Static, so the 0.1 s click throttle in OnScenceClick is shared by every instance.
        /// </summary>
        private static float m_Time3 = 0;

        /// <summary>
        /// Read from global config 505 when the component is created; CheckGridReach starts the
        /// mount timer once a drag has crossed this many grid cells.
        /// </summary>
        int m_Range = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(505).q_int_value;
        /// <summary>
        /// Grid cells changed during the current drag; OnJoystickMoveEnd resets it so counting
        /// starts again on the next drag.
        /// </summary>
        int m_Dis2;
        /// <summary>
        /// Id of the repeating mount timer, 0 when none is running, so only one timer exists at a
        /// time.
        /// </summary>
        uint m_TimerId2 = 0;
        /// <summary>
        /// Whether the current map allows riding; refreshed on ChangeMap and left unchanged when
        /// the map config is missing.
        /// </summary>
        bool m_ride;
        public UserMotor() 
        { 

        }

        public bool V_IsDraging
        {
            get
            {
                return m_IsDragMove;
            }
        }

        MU.Scence.Battle.EntityView.UserView m_UserView
        {
            get { return BattleMgr.GetInstance().V_AllViewMgr.V_UserView; }
        }

        User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }


        /// <summary>
        /// Runs once before the first Update, so the seeker and the ground layer are ready before
        /// any path or click is handled.
        /// </summary>
        void Start()
        {
            F_InitSeeker();
            mask = LayerMask.NameToLayer("Ground");
        }

        public Seeker GetSeeker()
        {
            return m_Seeker;
        }

        /// <summary>
        /// Each subscription here must be undone by F_DelEventCallBack, or the static joystick and
        /// click events keep calling into a destroyed motor.
        /// </summary>
        public void F_InitEventCallBack()
        {
            Joystick.On_JoystickMove += OnJoystickMove;
            Joystick.On_JoystickMoveEnd += OnJoystickMoveEnd;

            UICamera.onClick += OnClick;
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ChangeMap.ToString(), OnEventMapChange);
        }

        public void F_DelEventCallBack()
        {
            Joystick.On_JoystickMove -= OnJoystickMove;
            Joystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
            UICamera.onClick -= OnClick;
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ChangeMap.ToString(), OnEventMapChange);
        }

        private void OnEventMapChange(params object[] arg1)
        {
            var pConfigMap = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(SceneMgr.GetInstance().V_CurrentMapId);
            if (pConfigMap != null)
            {
                m_ride = pConfigMap.q_map_ride > 0 ? true : false;
            }
        }

        /// <summary>
        /// 路径规划
        /// </summary>
        /// <param name="pV3Target">目标点</param>
        /// <returns>路径信息</returns>
        public Path F_FindPathTo(Vector3 pV3Target, OnPathDelegate callback)
        {
            // The path is computed asynchronously; the callback receives it later, and the start
            // is the local rather than the world position.
            return m_Seeker.StartPath(this.transform.localPosition, pV3Target, callback);
        }


        /// <summary>
        /// When CheckTrace finds the target already within pDistance, it fires OnTraceReach(true)
        /// and no move starts. The base receives 0 because the distance is applied here, when
        /// OnPathComplete trims the path using m_dis.
        /// </summary>
        public override void F_StartMove(Vector3 pTargetPos, int pDistance = 0)
        {
            if (CheckTrace(pTargetPos, pDistance) == false)
            {
                return;
            }

            m_dis = pDistance;
            base.F_StartMove(pTargetPos, 0);
        }

        /// <summary>
        /// After the base stops, a pending trace reports whether the player stands within m_dis
        /// cells of m_grid. Example: m_grid (10,10), player at (12,10), m_dis 3 gives distance 2
        /// &lt; 3, so OnTraceReach(true). The trace state and the view's reach action are then
        /// cleared.
        /// </summary>
        public override void F_Stop()
        {
            base.F_Stop();
            if (mfind == true && m_dis > 0)
            { 
                if (OnTraceReach != null)
                {
                    bool reached = Vector2.Distance(m_grid, m_UserView.V_EntityPos.V_Grid) < m_dis;
                    OnTraceReach(reached);
                }

                mfind = false;
            }
            m_dis = 0;
            if (this.m_UserView != null)
            {
                m_UserView.V_ReachAction = null;
            }
        }

        /// <summary>
        /// Clears any earlier trace, then starts a new one when pDistance &gt; 0. Example: start
        /// grid (5,5), target (5,8), pDistance 4 gives 3 &lt; 4, so arrival is reported at once and
        /// the caller skips the move.
        /// </summary>
        private bool CheckTrace(Vector3 pTargetPos, int pDistance)
        {
            if (mfind == true)
            {
                mfind = false;
            }
            if (pDistance > 0)
            {
                mfind = true;
                Vector2 s = EntityPos.F_World2Grid(this.transform.localPosition);
                Vector2 d = EntityPos.F_World2Grid(pTargetPos);
                if (Vector2.Distance(s, d) < pDistance)
                {
                   
                    if (OnTraceReach != null)
                    {
                        OnTraceReach(true);
                    }
                    return false;
                }
            }
            return true;
        }

        public override void F_ClearTrace()
        {
            base.F_ClearTrace();
            m_grid = Vector2.zero;
            mfind = false;
            m_dis = 0;
        }

        /// <summary>
        /// For a distance trace, trims the path so that it ends at the earliest trailing waypoint
        /// still closer than m_dis to the final cell. Example: path (0,0)…(4,0) with m_dis 2:
        /// m_grid is (4,0); walking back, (3,0) is 1 away and becomes hitP, while (2,0) is 2 away
        /// and stops the scan. The path then ends at (3,0), which becomes m_grid.
        /// </summary>
        protected override void OnPathComplete(List<Vector2> pPath)
        {
            // A destination that the trick-PK rule forbids stops the move, and the rule shows its
            // tip.
            if (pPath.Count > 0 && !CheckCanMoveForTrickPkValue(pPath[pPath.Count - 1], true))
            {
                F_Stop();
                return;
            }
            if (m_dis > 0 && pPath.Count > 0)
            {
                float f = 0;
                for (int i = 0; i < pPath.Count - 1; i++)
                {
                    f += Vector2.Distance(pPath[i], pPath[i + 1]);
                }
                m_grid = pPath[pPath.Count - 1];

                mfind = true;
                // A total path length under m_dis means the player is already close enough; F_Stop
                // then reports arrival through OnTraceReach.
                if (f < m_dis)
                {
                    F_Stop();                       
                    return;
                }
                Vector2 hitP = Vector2.zero;
                for (int i = pPath.Count - 2; i >= 0; i--)
                {
                    if (Vector2.Distance(m_grid, pPath[i]) >=  m_dis)
                    {
                        break;
                    }
                    hitP = pPath[i];
                }
                int idx = pPath.IndexOf(hitP);
                // Trimming happens only when hitP was found at an index above 0; otherwise the
                // full path is kept.
                if (idx > 0)
                {
                    pPath.RemoveRange(idx + 1, pPath.Count - idx - 1);
                }
                if(pPath.Count > 0)
                    m_grid = pPath[pPath.Count - 1];
            }
            base.OnPathComplete(pPath);
        }


       
        /// <summary>
        /// Resetting m_Time1 to 0 makes the next drag re-plan on its first frame.
        /// </summary>
        void OnJoystickMoveEnd(JoystickMoving move)
        {
            if (V_ImForceAttacking)
            {
                return;
            }

            m_Time1 = 0;
            if (m_IsDragMove && m_UserView.F_CanMove())
            {
                m_UserView.F_StopMove();
            }

            m_IsDragMove = false;
            m_Dis2 = 0;
        }       

        /// <summary>
        /// Signed angle from +Z in degrees: positive on the +X side, negative otherwise. Example:
        /// (1,0,1) gives 45 and (-1,0,1) gives -45.
        /// </summary>
        float WorldDirToAngle(Vector3 dir)
        {
            return dir.x >= 0 && dir.z > 0 || dir.x >= 0 && dir.z < 0 ? Vector3.Angle(Vector3.forward, dir) : -Vector3.Angle(Vector3.forward, dir);
        }

        /// <summary>
        /// Point n * 0.5 units from the player along heading f, measured from +Z; 90 - f turns the
        /// heading into a math angle, so sine gives z and cosine gives x. Example: f 0 and n 2 give
        /// an offset of (0,0,1).
        /// </summary>
        Vector3 getPosition(float f, int n)
        {
            float z = Mathf.Sin((90 - f) / 180 * Mathf.PI) * 0.25f * 2 * n;
            float x = Mathf.Cos((90 - f) / 180 * Mathf.PI) * 0.25f * 2 * n;
            return this.transform.position + new Vector3(x, 0, z);
        }

        float m_MoveAngle = 0;
        /// <summary>
        /// Each frame with a non-zero stick, this re-plans only when the interval timer runs out or
        /// the heading turns more than 5 degrees. The result is a straight SimpleMove, a sidestep,
        /// or an A* request.
        /// </summary>
        void OnJoystickMove(JoystickMoving pMove)
        {
            if (V_ImForceAttacking)
            {
                return;
            }

            SkillMgr.GetInstance().F_CloseAndShowSheepTip();
            if (pMove.joystickAxis.y != 0 || pMove.joystickAxis.x != 0)
            {
                m_IsDragMove = true;
                // Movement is skipped while the view cannot move or while buff 4216 is present,
                // but the flag clearing below still runs.
                if (m_UserView.F_CanMove() && !m_User.IsHaveBuff(4216))
                {
                    Vector3 worldDir = pMove.joystickAxis.ScreenDirToWorldDir();
                  

                    float angle = WorldDirToAngle(worldDir);
                   
                    // m_Time1 counts down by frame time; when it runs out, both a re-plan and a
                    // view move are forced, and it restarts at 0.3 s.
                    m_Time1 -= Time.deltaTime;
                    bool changeMove = false;
                   
                    bool dragMove = false;
                    if (m_Time1 <= 0)
                    {
                        changeMove = true;
                        dragMove = true;
                        m_Time1 = Const_JokStickTimeInterval;
                    }
                    if (Mathf.Abs(m_MoveAngle - angle) > 5)
                    {
                        changeMove = true;
                    }
                    m_MoveAngle = angle;
                   
                    // The character faces the stick direction every frame, even when no re-plan
                    // happens.
                    OnChangeDirection(Quaternion.LookRotation(worldDir));
                
                    if (changeMove)
                    {
                        m_UserView.F_ChangeToMove("");
                        int n = 1;
                        Vector3 destPoint = getPosition(angle, n);
                        
                        // Probes ahead in 0.5-unit steps until a probe is blocked, disallowed, or
                        // n reaches 6 (3 units). A blocked probe leaves destPoint blocked, which
                        // sends control into the sidestep branch.
                        while (!EntityPos.F_IsMapBlock(destPoint) && n < 6 && CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(destPoint), true))
                        {
                            n++;
                            destPoint = getPosition(angle, n);
                        }
                        // When the last probe is disallowed, the target falls back to the current
                        // position, so the velocity becomes zero.
                        if(!CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(destPoint), true))
                        {
                            destPoint = this.transform.position;
                        }
                        if(!EntityPos.F_IsMapBlock(destPoint))
                        {
                            m_MoveSpeed = (destPoint - this.transform.position).normalized * V_Speed; 
                            V_Step = MoveStep.SimpleMove;
                        }
                        else
                        {
                            // Sidestep candidates lie half a unit away: trya along the sign of x,
                            // tryb along the sign of z, and tryc along both.
                            float x = worldDir.x;
                            float z = worldDir.z;    
                            Vector3 sideX = new Vector3(x == 0 ? 0 : (x / Mathf.Abs(x) / 2) , 0, 0);
                            Vector3 sideZ = new Vector3(0, 0, z == 0 ? 0 : ( z / Mathf.Abs(z) / 2));
                            Vector3 trya = this.transform.position + sideX;
                            Vector3 tryb = this.transform.position + sideZ;
                            Vector3 tryc = this.transform.position + new Vector3(x / Mathf.Abs(x) / 2, 0,  z / Mathf.Abs(z) / 2);
                            // With equal x and z magnitudes, the diagonal is tried first, then X,
                            // then Z; otherwise the dominant axis is tried first and the other
                            // axis second.
                            if (Mathf.Abs(x) == Mathf.Abs(z))
                            {

                                destPoint = tryc;
                                if (EntityPos.F_IsMapBlock(destPoint))
                                {
                                    destPoint = trya;
                                }
                                if (EntityPos.F_IsMapBlock(destPoint))
                                {
                                    destPoint = tryb;
                                }
                            }
                            else if (Mathf.Abs(x) > Mathf.Abs(z))
                            {
                                if (!EntityPos.F_IsMapBlock(trya))
                                {
                                    destPoint = trya;
                                }
                                else
                                {
                                    destPoint = tryb;
                                }
                            }
                            else
                            {
                                if (!EntityPos.F_IsMapBlock(tryb))
                                {
                                    destPoint = tryb;
                                }
                                else
                                {
                                    destPoint = trya;
                                }
                            }
                            // When every sidestep is blocked and no A* request is pending, this
                            // marches along the integer stick direction in 0.5-unit steps, up to n
                            // 99, to reach an unblocked cell. Setting Wait blocks repeat requests
                            // until the reply arrives.
                            if (EntityPos.F_IsMapBlock(destPoint) && V_Step != MoveStep.Wait)
                            {
                                n = 1;
                                Vector2 dir = worldDir.WorldDirToInt2();
                                while (EntityPos.F_IsMapBlock(destPoint) && n < 100 && CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(destPoint), false))
                                {
                                    n++;
                                    destPoint = this.transform.position + new Vector3(dir.x * n * 0.25f * 2, 0, dir.y * n * 0.25f * 2);
                                }
                                V_Step = MoveStep.Wait;
                                // The y component is removed so the A* start lies on the ground
                                // plane.
                                Vector3 start = this.transform.position - new Vector3(0, this.transform.position.y, 0);
                                dragMove = false;
                                time1 = Time.realtimeSinceStartup;
                                m_Seeker.StartPath(start, destPoint, OnJoystickPathComplete);
                                             
                            }
                            else
                            {
                                if(!CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(destPoint), true))
                                {
                                    destPoint = this.transform.position;
                                }
                                m_MoveSpeed = (destPoint - this.transform.position).normalized * V_Speed;
                                V_Step = MoveStep.SimpleMove;
                            }
                        }
                        // A target that is still blocked never starts a view move; the view only
                        // moves on forced frames.
                        if (EntityPos.F_IsMapBlock(destPoint))
                        {
                            dragMove = false;
                        }
                        if (dragMove)
                        {
                            m_UserView.F_MoveByJoystick(this.transform.position, destPoint); 
                        }                      

                        // Joystick control cancels any click or task trace and hides the auto-path
                        // indicator.
                        m_UserView.F_ClearTrace();
                        m_UserView.F_ShowAutoFindPath(false);
                    }
                    
                    
                }

                if (m_UserView.V_AutoUseSkill)
                    m_UserView.V_AutoUseSkill = false;
                m_UserView.V_RunToUseSkill = false;

                m_UserView.V_AutoUseSkill = false;
                // Manual steering interrupts auto fight by switching its view to state 10.
                if (m_User.V_AutoFightState)
                {
                    m_UserView.V_AutoFightView.ChangeToState10();
                }
            }
        }

        void OnJoystickPathComplete(Path p)
        {
            // The reply is dropped if the drag ended or a newer SimpleMove already replaced the
            // Wait step.
            if (!m_IsDragMove || V_Step != MoveStep.Wait)
            {
                return;
            }
            int sz = p.vectorPath.Count;
            if (sz <= 0)
                return;
            // When the nearest A* node to the last waypoint is not walkable, that waypoint is
            // removed before choosing a target.
            GridNode node = AstarPath.active.GetNearest(p.vectorPath[sz - 1]).node as GridNode;
            if(!node.Walkable)
            {
                p.vectorPath.RemoveAt(sz - 1);
                --sz;
            }

            for (int i = 0; i < sz; ++i)
            {

                // The first waypoint in a different grid cell from the player's becomes the
                // SimpleMove target; waypoints inside the current cell are skipped.
                Vector2 cur = GetCurrGrid();
                Vector2 next = EntityPos.F_World2Grid(p.vectorPath[i]);

                if (!cur.Equals(next))
                {
                    Vector3 targetPoint = p.vectorPath[i] - new Vector3(0, p.vectorPath[i].y, 0);
                    Vector3 start = this.transform.position - new Vector3(0, this.transform.position.y, 0);
                    m_grid = EntityPos.F_World2Grid(targetPoint);

                    m_MoveSpeed = (targetPoint - start).normalized * V_Speed;
                    V_Step = MoveStep.SimpleMove;

                    m_UserView.F_MoveByJoystick(this.transform.position, targetPoint); 
                    break;
                }
            }
        }

        /// <summary>
        /// 移动
        /// </summary>
        void Move2()
        {
            // Moves by velocity times frame time only when the next point is neither blocked nor
            // forbidden. Then it snaps the height and runs the grid-change checks.
            Vector3 nextPoint = this.transform.position + m_MoveSpeed * Time.deltaTime;
            if (!EntityPos.F_IsMapBlock(nextPoint) && CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(nextPoint)))
            {
                this.transform.position += m_MoveSpeed * Time.deltaTime;
                CollisionMotor.F_UpdateHeight(this.transform);
                CheckGridReach();
            }
            else
            {
                // A player who is already standing in a blocked cell jumps one full unit along the
                // move direction when that spot is free, so the player can leave the blocked area.
                if(EntityPos.F_IsMapBlock(this.transform.position))
                {
                    nextPoint = this.transform.position + m_MoveSpeed.normalized;
                    if (!EntityPos.F_IsMapBlock(nextPoint) && CheckCanMoveForTrickPkValue(EntityPos.F_World2Grid(nextPoint)))
                    {
                        this.transform.position = nextPoint;
                    }
                }
            }
        }

        protected override void CheckGridReach()
        {
            // Counts grid cells changed while dragging; after m_Range cells, a repeating 300 ms
            // timer keeps asking to mount until the player is riding or the drag ends.
            if (m_IsDragMove && m_ride && FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Horse))
            {
                Vector2 grid = GetCurrGrid();
                if (!m_Grid1.Equals(grid))
                {
                    m_Dis2++;
                    bool flagRide = m_UserView.F_CanRideHorse() ;
                    bool flagS = !m_UserView.F_GetUserModel().F_IsRideHorse();
                    // m_TimerId2 == 0 keeps a single timer; flagS requires that the player is not
                    // already riding.
                    if (m_Dis2 >= m_Range && m_TimerId2 == 0 && flagRide && flagS)
                    {
                         m_TimerId2 = TimerHeap.AddTimer(0, 300, () =>
                        {
                            // this == null catches a destroyed Unity component, so the timer
                            // removes itself instead of acting on a dead motor.
                            if (this == null || !m_IsDragMove)
                            {
                                TimerHeap.DelTimer(m_TimerId2);
                                m_TimerId2 = 0;
                                return;
                            }
                            if (SceneMgr.GetInstance().V_CurrentMapCannotRide && m_UserView.F_CanRideHorse())
                            {
                                if (!m_UserView.F_GetUserModel().F_IsRideHorse())
                                {
                                    // The mount request (state 1) is only sent while the player is
                                    // not in PK; each 300 ms tick retries it.
                                    if (!m_UserView.F_GetUserModel().V_IsInPk)
                                    {
                                        BattleMgr.GetInstance().V_HorseNetLogic.F_RequChangeHorseState(1);
                                    }
                                }
                                else
                                {
                                    TimerHeap.DelTimer(m_TimerId2);
                                    m_TimerId2 = 0;
                                }
                            }
                        });
                    }
                }
            }
            base.CheckGridReach();
        }

        /// <summary>
        /// Rate-limits position uploads by Time.time to at most one per
        /// Const_UploadPositionTimeInterval; m_Time2 holds the last upload time.
        /// </summary>
        private void UploadPosition()
        {
            float time = Time.time;
            float time2 = m_Time2 + Const_UploadPositionTimeInterval;
            if (time > (time2)) //如果时间过了1秒上传一次
            {
                BattleMgr.GetInstance().V_SyncNetLogic.F_ReqUploadLongPathPositionSync(); //通知后台上传角色坐标
                m_Time2 = time;
            }
        }

        /// <summary>
        /// Move2 runs only after the base update, and only in SimpleMove while the view can move,
        /// so Wait and base path moves are left alone.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if (V_Step == MoveStep.SimpleMove && m_UserView.F_CanMove())
            {
                Move2();
            }
        }

		/// <summary>
		/// 场景点击入口
		/// </summary>
		/// <param name="pPos"></param>
		public void OnClick(GameObject pPos)
		{
            // Clicks are ignored in AR mode and during forced attacks. A touch must also not be
            // over the UI and not sit exactly at (0,0) to count.
            if (WinARApp.V_IsInAR)
            {
                return;
            }
            if (V_ImForceAttacking)
            {
                return;
            }

            //点击并没有像素点击到uiroot上 才算有效点击
            if (UICamera.currentTouch != null && !UICamera.currentTouch.isOverUI && !UICamera.currentTouch.pos.Equals(Vector2.zero))
            {
                this.OnScenceClick(UICamera.currentTouch.pos);
            }
        }

		/// <summary>
		/// Maps a hit object's tag to its view component and to a priority drawn from keys, a table
		/// chosen by PK state. OnScenceClick keeps the highest value. Slots: 0 monster, 1 boss, 2
		/// friendly player, 3 enemy player, 4 NPC or statue, 5 drop item, 6 tomb, 7 eudemon.
		/// Example: with no PK state a boss scores 6 and beats a monster's 3; in All state an enemy
		/// player scores 6 and beats a boss's 4.
		/// </summary>
		void GetEntityIdx(GameObject go,ref int idx,ref EntityView SelectView)
		{
            //实体对象根据优先级查找
			string tag = go.tag;
            int[] keys = null;
            User user = m_User;
            if (user == null || user.V_PkState == EM_PkState.None)
            {
                keys = new int[8]{3,6,4,5,8,7,2,1};
            }
            else if ((user.V_PkState == EM_PkState.Camp || user.V_PkState == EM_PkState.Force || user.V_PkState == EM_PkState.Attack
                || user.V_PkState == EM_PkState.Defence))
            {
                keys = new int[8]{3,5,4,6,8,7,2,1};
            }
            else if (user.V_PkState == EM_PkState.All)
            {
                keys = new int[8]{3,4,5,6,8,7,2,1};
            }
            
            else if ((user.V_PkState == EM_PkState.Defence || user.V_PkState == EM_PkState.Attack))
            {
                keys = new int[8]{3,4,5,6,8,7,2,1};
            } 

            if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Monster]))
            {
                SelectView = go.GetComponent<MonsterView>();
                if (SelectView != null)
                {
                    // Towers, friendly monsters and monsters of the same camp get no monster
                    // priority; SelectView is still set for them.
                    if ((SelectView as MonsterView).IsBoss())
                    {
                        idx = keys[1]; //Boss
                    }
                    else if (!((SelectView as MonsterView).IsTower())
                        && !((SelectView as MonsterView).IsFriend()) && !((SelectView as MonsterView).IsSameCamp()))
					{
                        idx = keys[0]; //怪物
					}
				}
			}
            else if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Player]))
			{
				SelectView = go.GetComponent<PlayerView>();
				if (SelectView != null)
				{
                    // A player counts as hostile when they are neither a team member nor a guild
                    // member.
                    bool isEnemyPlayer = !user.IsMyTeamMember((SelectView as PlayerView).F_GetEntityFightModel()) && !user.IsMyGuildMember((SelectView as PlayerView).F_GetEntityFightModel());

					if (isEnemyPlayer)
					{
						idx = keys[3]; //玩家敌对
					}
					else
					{
						idx = keys[2]; //玩家
					}
				}
			
			}
            else if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Npc]))
            {
                SelectView = go.GetComponent<NpcView>();
                if (SelectView != null)
                {
                    idx = keys[4];
                }

                // An NPC-tagged object without an NpcView may carry a WorshipStatueView, which
                // gets the same NPC priority.
                if (SelectView == null)
                {
                    SelectView = go.GetComponent<WorshipStatueView>();
                    if (SelectView != null)
                    {
                        idx = keys[4];
                    }
                }

            }
            else if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_DropItem]))
			{
				SelectView = go.GetComponent<DropItemView>();
				if (SelectView != null)
				{
					idx = keys[5]; 
				}
			}
            else if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Tomb]))
            {
                SelectView = go.GetComponent<TombView>();
                if (SelectView != null)
                {
                    idx = keys[6];
                }
            }
            else if (tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_Eudemon]))
            {
                SelectView = go.GetComponent<EudemonView>();
                if (SelectView != null)
                {
                    idx = keys[7];
                }
            }
			
		}

		private void OnScenceClick(Vector2 pPos)
		{
            if (this.V_IsDraging)
            {
                return;
            }
            if (PlotManager.GetInstance().V_InPlot)
            {
                return;
            }

            Vector2 actualPos = pPos;
            // Clicks within 0.1 s of the last accepted click are dropped; only accepted clicks
            // update m_Time3.
            if (Time.realtimeSinceStartup - m_Time3 <= 0.1f)
            {
                return;
            }
            m_Time3 = Time.realtimeSinceStartup;
            if(Camera.main != null)
			{
                Ray ray = Camera.main.ScreenPointToRay(actualPos);
      
                // The ray hits every collider on the Ground, Player and Entity layers, not only
                // the nearest; each hit's entity is read from the collider's parent object.
                int layer = LayerMask.GetMask("Ground", "Player", "Entity");
                RaycastHit[] all = Physics.RaycastAll(ray, Mathf.Infinity, layer);
                if (all.Length > 0)
                {
                    EntityView SelectView = null;
                    int idx = 0;
                    RaycastHit one = new RaycastHit();
                    // With several hits, the view with the highest priority wins. one ends up as
                    // the last hit with a collider, and that hit decides the ground check when no
                    // entity is chosen.
                    if (all.Length > 1)
                    {
                        int maxPriority = -1;
                        EntityView view = null;
                        for (int i = 0; i < all.Length; i++)
                        {
                            if (all[i].collider != null)
                            {
                                one = all[i];
                                GetEntityIdx(all[i].transform.parent.gameObject, ref idx, ref view);
                                if (view != null && idx > maxPriority)
                                {
                                    SelectView = view;
                                    maxPriority = idx;
                                }
                            }
                        }
                    }
                    else
                    {
                        RaycastHit hitInfo = all[0];
                        if (hitInfo.collider != null)
                        {
                            one = hitInfo;
                            GetEntityIdx(hitInfo.transform.parent.gameObject, ref idx, ref SelectView);
                        }
                    }
                 

                    // With no entity chosen, a hit on the Ground layer becomes a move. The current
                    // task, gathering and any queued next task are cleared, and the trace and auto
                    // skill are cancelled.
                    if (SelectView == null)
                    {
                        if (one.transform != null)
                        {
                            int l = one.transform.gameObject.layer;
                            if (l == mask)
                            {
                                // Subtracting the projection onto up removes the y component, so
                                // the move target lies on the ground plane.
                                Vector3 movePoint = one.point - Vector3.Project(one.point, Vector3.up);
                                m_UserView.F_Move(movePoint);
                                TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
                                TaskMgr.GetInstance().v_model.F_StopGather();

                                if (TaskMgr.GetInstance().v_model.V_NextTaskId > 0)
                                {
                                    TaskMgr.GetInstance().v_model.V_NextTaskId = 0;
                                    TaskMgr.GetInstance().v_model.V_NextWinId = EM_WinType.None;
                                }

                                m_UserView.F_AddPathTarget(CollisionMotor.F_UpdateHeight(movePoint));
                                m_UserView.F_ClearTrace();
                                m_UserView.F_ShowAutoFindPath(false);
                                if (m_UserView.V_AutoUseSkill)
                                    m_UserView.V_AutoUseSkill = false;
                                if (m_User.V_AutoFightState)
                                {
                                    // During auto fight, the click is marked as an auto-fight move
                                    // before the view prepares state 10.
                                    m_UserView.AutoFightMove = true;
                                    m_UserView.V_AutoFightView.PreChangeState10();
                                }

                            }
                        }

                    }
                    else
                    {
                        // Selected statues are also passed to the statue list view for its own
                        // click handling.
                        if (CanEntityBeSelect(SelectView))
                        {
                            m_UserView.F_EntitySelected(SelectView, true);
                            if (SelectView.F_GetType() == EM_EntityType.Statue)
                            {
                                BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_OnStatueClick(SelectView as WorshipStatueView);
                            }
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Rejects null views. Players for whom IsMyDiffInvadeStateOffLinePlayer holds are also
        /// rejected, and system message 214044 is shown as a tip.
        /// </summary>
        bool CanEntityBeSelect(EntityView eEntityView)
        {
            if (eEntityView == null)
            {
                return false;
            }

            if (eEntityView is PlayerView)
            {
                Entity pEntityModel = eEntityView.F_GetEntityModel();
                EntityFight pFightModel = pEntityModel as EntityFight;
                if(pFightModel != null)
                {
                    if (m_User.IsMyDiffInvadeStateOffLinePlayer(pFightModel))
                    {
                        MU.Data.Config.CSystemmessage npcTalkDialog = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(214044);
                        if (npcTalkDialog != null)
                        {
                            string message = npcTalkDialog.q_system_message;
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                        }
                        return false;
                    }
                }
                
            }

            return true;
        }

		/// <summary>
		/// 智能挂机被点击打断
		/// </summary>
		void AutoFightTempBreak()
		{
			// Clearing first leaves at most one MoveCheck timer running.
			ClearTimer ();
            // A second call during an active break turns auto fight off. The first call shows tip
            // 114006 and starts MoveCheck every second after a one-second delay.
            if (m_Break)
            {
                m_Break = false;
                m_User.V_AutoFightState = false;                 
            }
            else
            {
                var config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(114006);
                if (config != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { config.q_system_message }, false, true);
                }
	            m_TimerId = TimerHeap.AddTimer(1000, 1000, MoveCheck);
                m_Break = true;
            }     
		}

		/// <summary>
		/// 检查角色动作
		/// </summary>
		void MoveCheck()
		{
            // this == null catches a destroyed component, because the timer can fire after
            // destruction.
            if (this == null || m_UserView == null)
            {
                return;
            }

            
			// Ticks while the view cannot move are not counted, so the 3-tick limit only measures
			// time in which movement was possible.
			if(m_UserView.F_CanMove() == false)
			{
				return ;
			}

			m_Time++;
			// Auto fight resumes through Back() after 3 counted ticks, or as soon as the player
			// stops moving. The timer and the break flag are then cleared.
			if (m_Time >= 3 || m_UserView.F_IsMoving() == false)
			{
                m_Break = false;
				m_UserView.V_AutoFightView.Back();
				ClearTimer ();
			}
		}

		/// <summary>
        /// 清除定时器
		/// </summary>
        void ClearTimer()
        {
            // m_Time is reset even when no timer is running.
            if (m_TimerId > 0)
			TimerHeap.DelTimer (m_TimerId);
			m_TimerId = 0;
			m_Time = 0;
        }


        /// <summary>
        /// Allows the move when there is no buff list, no user view, or when the player does not
        /// stand in a Neutrality block. From a neutral block, a neutral target is also allowed. For
        /// a non-neutral target, any active buff type from the list forbids the step. Example:
        /// standing in a neutral block with a listed buff, stepping into a non-neutral cell returns
        /// false and, when bShowTip is set, shows message 103050.
        /// </summary>
        bool CheckCanMoveForTrickPkValue(Vector2 vTargetGrid, bool bShowTip = false, bool test = false)
        {
            List<int> trickPkBuffs = DBMgr.GetInstance().V_SystemmessageConfigDB.F_GetCheckTrickPkBuff();
            if (trickPkBuffs == null || trickPkBuffs.Count == 0)
            {
                return true;
            }
            var user = m_UserView;
            if(user == null)
            {
                return true;
            }
 
            EM_MapBlockType bMapBlockType = BattleMgr.GetInstance().V_AllViewMgr.F_GetMapBlockType(EntityPos.F_World2Grid(this.transform.position));
            if (bMapBlockType == EM_MapBlockType.Neutrality)
            {
                EM_MapBlockType targetMapBlockType = BattleMgr.GetInstance().V_AllViewMgr.F_GetMapBlockType(vTargetGrid);
                if(targetMapBlockType == EM_MapBlockType.Neutrality)
                {
                    return true;
                }
                for (int i = 0; i < trickPkBuffs.Count; ++i)
                {
                    if (m_User.IsHaveTypeBuff(trickPkBuffs[i]))
                    {
                        if (bShowTip)
                        {
                            MU.Data.Config.CSystemmessage pSystemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(103050);
                            if (pSystemMessageConfig != null)
                            {
                                string message = pSystemMessageConfig.q_system_message;
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                            }
                        }
                        return false;
                    }
                }
            }               

            return true;
        }
    }
}
