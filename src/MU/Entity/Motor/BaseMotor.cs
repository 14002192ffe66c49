/*
 * Moves its GameObject across grid cells along a path, one waypoint at a time at V_Speed. A path
 * can come from the Seeker (F_StartMove), from a compressed byte list (F_MoveByByteList) or as a
 * single straight segment (F_MoveLineByTarget). Each source is turned into world waypoints in
 * m_List and started through Change, which sets up the next segment. Each frame Update moves the
 * object along that segment and carries any overshoot into the next one. It also sets the height
 * from the floor through CollisionMotor and raises OnGridReach whenever the cell changes. Movement
 * ends through F_Stop, which raises OnMoveEnd.
 */
using System.Collections.Generic;
using UnityEngine;




namespace MU.Entity.Motor
{
    public class BaseMotor : BaseMonoBehaviour
    {
        /// <summary>
        /// Last grid cell reported through OnGridReach; CheckGridReach compares the current cell
        /// against it so the event fires only on a change.
        /// </summary>
        protected Vector2 m_Grid1 = Vector2.zero;
        public int Idx1;
        public int Idx2;

        public MoveStep V_Step = MoveStep.Idle;

        public event ListVector2Delegate OnMoveStart;
        public event VoidDelegate OnMoveEnd;
        public event Vector2Delegate OnGridReach;

        /// <summary>
        /// Destination grid cell of the current move; a zero value makes F_StopMoveToTarget skip
        /// its snap, and F_ClearTrace sets it that way.
        /// </summary>
        private Vector2 Grid2 = Vector2.zero;
        /// <summary>
        /// World units per second; below 0.0001, F_MoveLineByTarget and OnStartMove ignore the
        /// move.
        /// </summary>
        public float V_Speed = 0f;

        /// <summary>
        /// World waypoints of the current move, consumed in order through Idx2.
        /// </summary>
        private List<Vector3> m_List = new List<Vector3>(); 
        /// <summary>
        /// Time.time at which the current segment counts as begun; Change moves it back by any
        /// overshoot.
        /// </summary>
        private float m_time8 = 0f;


        public Vector3 V_FTarge = Vector3.zero;

		/// <summary>
		/// Real time when the last path request was sent; Update2 drops back to Idle if no path
		/// arrives within 0.2 seconds.
		/// </summary>
		public float time1;
		
        private Vector3 m_P1 = Vector3.zero; // 运动起始位置
        /// <summary>
        /// Vector from m_P1 to the current waypoint, scaled in Update3 by the fraction of m_Time6
        /// that has passed.
        /// </summary>
        private Vector3 m_p2 = Vector3.zero;
        private float m_time2 = 0f;//从开始运动至今的时间
        private float m_time4 = 0f;//时间剩余
        private float m_time3 = 0f;//上回超出时间
        private float m_Time6 = 0f;//理论需要时间

        /// <summary>
        /// Rotation that Update4 turns toward while Dir is set.
        /// </summary>
        private Quaternion m_Target = Quaternion.identity;

        /// <summary>
        /// True while a turn toward m_Target is in progress.
        /// </summary>
        private bool Dir = false; // 方向


        protected Seeker m_Seeker;

        void Start()
        {
        }

        /// <summary>
        /// Adds a Seeker only once; FindPath does nothing while m_Seeker is null.
        /// </summary>
        public void F_InitSeeker()
        {
            if (null == m_Seeker)
            {
                m_Seeker = gameObject.AddComponent<Seeker>();
            }
        }

        void OnDestroy()
        {
            if (m_Seeker != null)
            {
                GameObject.Destroy(m_Seeker);
            }
        }

        /// <summary>
        /// Ends a move early by placing the object on the destination cell's world point at floor
        /// height, reporting that cell, then stopping; with Grid2 zero only the stop happens.
        /// </summary>
        public void F_StopMoveToTarget()
        {
            if (!Grid2.Equals(Vector2.zero))
            {
                transform.position = EntityPos.F_Grid2World(Grid2.x, Grid2.y);
                CollisionMotor.F_UpdateHeight(transform);
                if (OnGridReach != null)
                    OnGridReach(GetCurrGrid());
            }
            F_Stop();
        }

        /// <summary>
        /// Ignored while a path request is pending; otherwise the target goes to the Seeker and the
        /// result arrives in OnPathComplete.
        /// </summary>
        public virtual void F_StartMove(Vector3 pTargetPos, int pDistance = 0)
        {
            if (V_Step == MoveStep.Wait) return;
            FindPath(pTargetPos);
        }
       

        public virtual bool F_IsMoving()
        {
            return V_Step == MoveStep.Move || V_Step == MoveStep.SimpleMove;
        }

        /// <summary>
        /// Records the current cell so CheckGridReach does not report it again, cancels turning,
        /// raises OnMoveEnd and only then sets Idle, so handlers still see the previous step.
        /// </summary>
        public virtual void F_Stop()
        {
            m_List.Clear();
            m_Grid1 = GetCurrGrid();
            Dir = false;
            Idx2 = 0;
            if (OnMoveEnd != null)
                OnMoveEnd();
            V_Step = MoveStep.Idle;
        }
        /// <summary>
        /// Same reset as F_Stop, but no OnMoveEnd is raised.
        /// </summary>
        public void F_StopWithoutEnd()
        {
            m_List.Clear();
            m_Grid1 = GetCurrGrid();
            Dir = false;
            Idx2 = 0;
            V_Step = MoveStep.Idle;
        }
        public enum MoveStep
        {
            Idle = 0,
            Wait = 1,
            Move = 2,
            /// <summary>
            /// Update2 does nothing for this step, while F_IsMoving still counts it as moving.
            /// </summary>
            SimpleMove = 3
        }
        /// <summary>
        /// Rebuilds a grid path from a start point (x and y used as world X and Z) and a compressed
        /// byte list, then trims the part already behind this object.
        /// </summary>
        public void F_MoveByByteList(float x, float y, List<byte> l)
        {
            if (l == null) return;
            Vector2 V2 = EntityPos.F_World2Grid(new Vector3(x, 0, y));
            List<Vector2> GridPathUpZip = UtilPathFind.F_UnZipGridPath(V2, l);

            // Finds the first cell within 2 grid units of the current cell and drops it with
            // everything before it. For example, at (5,5) the path (3,5),(4,5),(6,5) loses its
            // first two cells, since (4,5) is 1 away. If no cell is that close, the whole path is
            // kept.
            int j = -1;
            Vector2 V2_Curr = GetCurrGrid();
            for(int i=0; i< GridPathUpZip.Count; i++)
            {
                float pDistance = Vector2.Distance(GridPathUpZip[i], V2_Curr);
                if(pDistance < 2)
                {
                    j = i;
                    break;
                }
            }
            if (j >= 0)
            {
                GridPathUpZip.RemoveRange(0, j+1);
            }

            OnPathComplete(GridPathUpZip);

        }

        /// <summary>
        /// Moves straight to one world point without path finding; Grid2 becomes that point's cell,
        /// and OnMoveStart receives null instead of a grid path.
        /// </summary>
        public void F_MoveLineByTarget(float pWorldX, float pWorldZ)
        {
            if (V_Speed < 0.0001f) return;
            Idx2 = 0;
            Idx1 = 0;
            this.m_List.Clear();
            this.m_List.Add(new Vector3(pWorldX, 0, pWorldZ));
            Grid2 = EntityPos.F_World2Grid(new Vector3(pWorldX, 0, pWorldZ));
            m_time2 = 0;
            m_time4 = 0;
            m_time3 = 0;
            m_time8 = Time.time;
            Change();
            V_Step = MoveStep.Move;

            MoveStart(null);
        }


        /// <summary>
        /// Cancels any turn in progress and sets the local rotation from Euler angles at once.
        /// </summary>
        public virtual void F_ChangeDirction(Vector3 pV3)
        {
            Dir = false;
            transform.localRotation = Quaternion.Euler(pV3);
        }

        public virtual void F_ClearTrace()
        {
            Grid2 = Vector2.zero;
        }

        // 路径规划，得到路径点集合…
        void FindPath(Vector3 V3MoveTarget)
        {
            if (m_Seeker != null)
            {
                // The start is the current position with its height removed; the target is moved
                // to the centre of its grid cell.
                Vector3 V3Start = (transform.position - new Vector3(0, transform.position.y, 0));

                Vector2 V2Grid = EntityPos.F_World2Grid(V3MoveTarget);
                Vector3 VMoveTargetCenter = EntityPos.F_Grid2World(V2Grid);

                m_Seeker.StartPath(V3Start, VMoveTargetCenter, OnPathComplete);
                // Wait makes F_StartMove ignore further calls until a path arrives or Update2
                // times out.
                V_Step = MoveStep.Wait;
                time1 = Time.realtimeSinceStartup;
            }
        }

        void OnPathComplete(Pathfinding.Path p)
        {
            int lenth = p.vectorPath.Count;
            if (lenth <= 0) return;

			// Looks up the node in the active A* graph nearest to the last point, as a GridNode,
			// to check whether it is walkable.
			Pathfinding.GridNode endNode = (Pathfinding.GridNode)AstarPath.active.GetNearest(p.vectorPath[lenth-1]).node;

			// A path ending on an unwalkable node loses that last point; if it was the only point,
			// the result is treated as empty.
			if(!endNode.Walkable) {
				p.vectorPath.RemoveAt(lenth-1);
				lenth--;
				if (lenth <= 0) return;
			}

			List<Vector2> mList = new List<Vector2>();
			// The first cell is always kept, and the list overload drops it if it is the current
			// cell. Later points in the current cell are skipped, but other repeated cells are
			// not.
			Vector2 V2_FirstGrid = EntityPos.F_World2Grid( p.vectorPath[0]);
			mList.Add(V2_FirstGrid);
			Vector2 V2_TempGrid1 = GetCurrGrid();
			for (int i = 1; i < lenth; i++)
			{
				Vector2 tempG = EntityPos.F_World2Grid(p.vectorPath[i]);   
				if(tempG==V2_TempGrid1) continue;
				mList.Add(tempG);
			}
			OnPathComplete(mList);
        }

        /// <summary>
        /// Null or empty input returns to Idle without OnMoveEnd; a path holding only the current
        /// cell stops with OnMoveEnd.
        /// </summary>
        protected virtual void OnPathComplete(List<Vector2> l)
        {
            Idx2 = 0;
            Idx1 = 0;
            if (null == l || l.Count==0)
            {
                V_Step = MoveStep.Idle;
                return;
            }
            if (l[0] == GetCurrGrid())
                l.RemoveAt(0);

            if (l.Count == 0)
            {
                F_Stop();
                return;
            }

            
            
			m_List.Clear();
            // Waypoints come from the compressed path, so m_List can hold fewer points than l,
            // while OnStartMove uses the full cell list for Grid2 and OnMoveStart.
            List<Vector2> templateList = UtilPathFind.F_ZipGridPath(l);
           
            for (int j = 0; j < templateList.Count; j++)
            {
                m_List.Add(EntityPos.F_Grid2World(templateList[j].x, templateList[j].y));
            }
           


            OnStartMove(l);
        }

        /// <summary>
        /// Begins following m_List toward the last cell of l; with V_Speed near zero it returns
        /// early, and V_Step keeps its previous value.
        /// </summary>
        private void OnStartMove(List<Vector2> l)
        {
            if (V_Speed < 0.0001f) return;
           
            Grid2 = l[l.Count - 1];
            m_time2 = 0;
            m_time4 = 0;
            m_time3 = 0;
           
            m_time8 = Time.time;
            Change();
            V_Step = MoveStep.Move;
            MoveStart(l);

        }

        protected void MoveStart(List<Vector2> pGridPath)
        {
            if (OnMoveStart != null)
                OnMoveStart(pGridPath);
        }

        protected Vector2 GetCurrGrid()
        {
            return EntityPos.F_World2Grid(transform.position);
        }

        /// <summary>
        /// Turning runs apart from movement, so a turn can go on after the motor stops.
        /// </summary>
        protected virtual void Update()
        {
            if (Dir)
            {
                Update4();
            }
            Update2();
        }

        private void Update2()
        {

            if (V_Step == MoveStep.Idle || V_Step == MoveStep.SimpleMove) return;


           

            // Wait ends after 0.2 seconds of real time without a path.
            if (V_Step == MoveStep.Wait)
            {
                if (Time.realtimeSinceStartup - time1 > 0.2f)
                {
                    V_Step = MoveStep.Idle;
                }
                   
                return;
            }


            Update3();
        }
        /// <summary>
        /// Speed 2 on a 4-unit segment gives m_Time6 = 2 s, so at 1 s the object is half way. At
        /// 2.1 s it is placed on the waypoint and m_time3 becomes -0.1. Change then starts the next
        /// segment 0.1 s in the past and runs Update3 at once, so no time is lost.
        /// </summary>
        private void Update3()
        {
            float xTimex = Time.time;

            m_time2 = xTimex - m_time8;

            m_time4 = m_Time6 - m_time2;

            if (m_time4 > 0)
            {
                // Position is computed without height; F_UpdateHeight below sets y from the floor.
                transform.position = m_P1 + m_p2 * (m_time2 / m_Time6);
            }
            else
            {
                if(Idx2 <m_List.Count)
                    transform.position = m_List[Idx2++];
                m_time3 = m_time4;
                Change();
            }

            CollisionMotor.F_UpdateHeight(transform);

            CheckGridReach();
        }

        /// <summary>
        /// Only a change of cell fires OnGridReach. Subclasses also stop on reaching Grid2, while a
        /// plain BaseMotor keeps going until Change finds m_List used up.
        /// </summary>
        protected virtual void CheckGridReach()
        {
            Vector2 Grid = GetCurrGrid();
            
            if (!m_Grid1.Equals(Grid))
            {
                m_Grid1 = Grid;
                if (OnGridReach != null)
                    OnGridReach(GetCurrGrid());
                if (Grid2.Equals(Grid) && GetType() != typeof(BaseMotor))
                {
                    F_Stop();
                }
            }

            
        }

        /// <summary>
        /// Sets up the segment from the current position, without height, to m_List[Idx2], or stops
        /// when no waypoints are left.
        /// </summary>
        private void Change()
        {
            if (Idx2 >= m_List.Count)
            {
                F_Stop();
                return;
            }
            Vector3 V3 = transform.position - new Vector3(0, transform.position.y, 0);
            m_Time6 = Vector3.Distance(V3, m_List[Idx2]) / V_Speed;

            // Starting the segment at now plus a negative m_time3 counts the overshoot toward the
            // new segment.
            m_time8 = Time.time + m_time3;

            m_p2 = m_List[Idx2] - V3;
            m_P1 = V3;

            // A zero-length segment gets no new facing, because LookRotation needs a non-zero
            // vector.
            if (!m_p2.Equals(Vector3.zero))
            {
                OnChangeDirection(Quaternion.LookRotation(m_p2));
            }
            

            // With overshoot left, Update3 runs again at once; Update3 and Change keep calling
            // each other until a segment still has time left or the list ends.
            if (m_time3 < 0)
            {
                Update3();
            }
        }

        protected virtual void OnChangeDirection(Quaternion pDir)
        {
			Dir = true;
            m_Target = pDir;
        }
		
        /// <summary>
        /// Turns toward m_Target with a lerp factor of 8 × deltaTime per frame; Unity's approximate
        /// quaternion equality lets the turn end.
        /// </summary>
        private void Update4()
        {
            if (gameObject.transform.rotation == m_Target)
            {
                Dir = false;
                return;
            }
            gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, m_Target, 8 * Time.deltaTime);
        }
    }
}
