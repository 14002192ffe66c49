/*
 * Keeps an entity's root transform position in step across grid cells, pixels and world units, and
 * answers walkability questions against the active A* grid graph. Every setter funnels into one of
 * the F_UpdateBy* methods, which write localPosition, pass the transform to
 * CollisionMotor.F_UpdateHeight and then raise OnGridReach with the resulting cell. The static
 * conversions all read the tunable V_* scale fields. The reach, fly, assault and random-position
 * queries flatten positions to the horizontal plane and probe GetNearest nodes for Walkable.
 */
using System;
using UnityEngine;
using MU.Data;
using MU.Data.Net;
using MU.Define;
using MU.Entity.Motor;

namespace MU.Entity
{
    /// <summary>
    /// /entity根坐标移动计算模块
    /// 地图坐标，网格坐标，屏幕坐标，世界坐标统一
    /// </summary>
    public class EntityPos
    {
        /// <summary>
        /// World units per grid cell; conversions read it at call time, but V_GRID_HALF_LEN below
        /// is computed once at type initialisation and will not follow later changes.
        /// </summary>
        public static float V_GRID_LEN = 0.5f;
        public static float V_GRID_HALF_LEN = V_GRID_LEN / 2;
        /// <summary>
        /// One cell spans 25 pixels, matching 0.5 world units times V_METER_PIXEL_LEN (50), so
        /// pixel and grid paths agree.
        /// </summary>
        public static int V_GRID_PIXEL_LEN = 25;
        public static int V_METER_PIXEL_LEN = 50;


        Transform m_Transform;

        public Vector2 V_Grid

        {
            
            get
            {
                // Derived on every read from localPosition, so it never goes stale but costs a
                // conversion each time.
                return F_World2Grid(V_World);
            }
            set
            {
                 F_UpdateByGrid(value);

            }
        }

        public Vector2 V_Pixel
        {
            get
            {
                return F_World2Pixel(V_World);
            }

            set
            {
                F_UpdateByPixel(value);

            }
        }
        public MU.Define.EM_MapCellDirection V_DirEightType
        {
            get
            {
                // Adding 22.5 centres each 45-degree sector on its heading: yaw 100 gives 122/45 =
                // 2, and yaw 350 gives 372/45 = 8, which wraps back to 0.
                var pTmp = (int)(m_Transform.eulerAngles.y + 22.5) / 45;
                return (MU.Define.EM_MapCellDirection)(pTmp > 7 ? 0 : pTmp);
            }
        }

        public Vector3 V_World
        {
            get
            {

                // Reads localPosition, not world position, so all conversions are relative to the
                // parent transform.
                return m_Transform != null ? m_Transform.localPosition : Vector3.zero;
            }
            set
            {
                F_UpdateByWorld(value);
            }
        }

        public int V_DirAngle
        {
            get
            {
                // Yaw is truncated to an int before normalising, so 89.9 degrees reads back as 89.
                return m_Transform != null ? AngleNormalize((int)m_Transform.eulerAngles.y) : 0;
            }
            set
            {
                if (m_Transform != null) 
                {
                    var pTmp = m_Transform.eulerAngles;
                    pTmp.y = value;
                    m_Transform.eulerAngles = pTmp;
                }
            }
        }
        public event Vector2Delegate OnGridReach;
        /// <summary>
        /// Writing the transform's own position back runs the height update once; OnGridReach
        /// cannot fire here because nothing has subscribed yet.
        /// </summary>
        public EntityPos(Transform tran)
        {
            m_Transform = tran;
            F_UpdateByWorld(tran.localPosition);
        }
        /// <summary>
        /// Moves to the centre of the given cell, with y set to 0 before the height update runs.
        /// </summary>
        public EntityPos F_UpdateByGrid(Vector2 v2)
        {
            if (m_Transform != null)
                m_Transform.localPosition = F_Grid2World(v2);

            // Called even when m_Transform is null, after the position write, so it sees the new x
            // and z.
            CollisionMotor.F_UpdateHeight(m_Transform);

            // Fires on every update, not only when the cell changes; handlers get the cell
            // recomputed from the new position.
            if (OnGridReach != null)
                OnGridReach(V_Grid);
            return this;
        }

        public EntityPos F_UpdateByWorld(Vector3 v3)
        {
            if (m_Transform != null)
                m_Transform.localPosition = v3;

            CollisionMotor.F_UpdateHeight(m_Transform);

            if (OnGridReach != null)
                OnGridReach(V_Grid);
            return this;
        }
        public EntityPos F_UpdateByPixel(Vector2 v2)
        {
            if (m_Transform != null)
                m_Transform.localPosition = F_Pixel2World(v2);

            CollisionMotor.F_UpdateHeight(m_Transform);

            if (OnGridReach != null)
                OnGridReach(V_Grid);
            return this;
        }
        public EntityPos F_UpdateByPixel(Vector2 v2, int dir)
        {
            // The heading is set before moving so that OnGridReach handlers already see the new
            // direction.
            V_DirAngle = dir;
            F_UpdateByPixel(v2);
            return this;
        }
        public EntityPos F_UpdateByPixel(int x, int y)
        {
            F_UpdateByPixel(new Vector2(x, y));
            return this;
        }
        public int F_GridDistance(EntityPos pParam)
        {
            // Euclidean distance between cell indices, floored: cells (0,0) and (3,4) give 5,
            // while (0,0) and (1,1) give 1.414, which floors to 1.
            return Mathf.FloorToInt(Vector2.Distance(V_Grid, pParam.V_Grid));
        }
        public float F_WorldDistance(EntityPos pParam)
        {
            // Unlike F_GridDistance this includes the y difference.
            return Vector3.Distance(m_Transform.localPosition, pParam.m_Transform.localPosition);
        }
        /// <summary>
        /// 检测从当前点出发能直接到达指定的目标点
        /// 目标点类型为世界坐标
        /// </summary>
        /// <param name="pTargetPos"></param>
        /// <returns></returns>
        public bool F_IsPositionCanReachDirect(Vector3 pTargetPos)
        {
            float pDis = EntityPos.V_GRID_HALF_LEN * 2;
            // Subtracting the projection onto up zeroes y, so only the horizontal path is tested.
            pTargetPos = pTargetPos - Vector3.Project(pTargetPos, Vector3.up);
            Vector3 pSourcePos = this.V_World - Vector3.Project(V_World, Vector3.up);
            Vector3 pCheckPos = pSourcePos;
            Vector3 pDir = pTargetPos - pSourcePos;
            float pTotalDis = Vector3.Distance(pTargetPos, pSourcePos);
            // Samples every 0.5 units starting one step out; for a distance of 1.2 it checks 0.5
            // and 1.0, then stops because 1.5 is past the end. The target point itself is not
            // sampled, and a distance of 0.5 or less returns true without probing.
            while(pTotalDis>0 && pDis<pTotalDis && Vector3.Distance(pCheckPos, pSourcePos) < pTotalDis)
            {
                var pPos = pSourcePos  + pDir * (pDis / pTotalDis);
                Pathfinding.GridNode node = AstarPath.active.GetNearest(pPos).node as Pathfinding.GridNode;
                if (node != null && node.Walkable)
                {
                    pDis += EntityPos.V_GRID_HALF_LEN * 2;
                    if (pDis > pTotalDis)
                    {
                        pCheckPos = pTargetPos;
                        break;
                    }
                    else
                        pCheckPos = pPos;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 获得可以达到指定位置的最大接近点
        /// 目标为世界坐标，返回值为不带y轴的世界坐标
        /// </summary>
        /// <param name="pTargetPos"></param>
        /// <returns></returns>
        public Vector3 F_GetCanFlyPosition(Vector3 pTargetPos)
        {
            // Same sampling walk as F_IsPositionCanReachDirect, but returns how far it got instead
            // of a bool.
            float pDis = EntityPos.V_GRID_HALF_LEN * 2;
            pTargetPos = pTargetPos - Vector3.Project(pTargetPos, Vector3.up);
            Vector3 pSourcePos = this.V_World - Vector3.Project(V_World, Vector3.up);
            Vector3 pCheckPos = pSourcePos;
            Vector3 pDir = pTargetPos - pSourcePos;
            float pTotalDis = Vector3.Distance(pTargetPos, pSourcePos);
            while (pTotalDis > 0 && pDis < pTotalDis && Vector3.Distance(pCheckPos, pSourcePos) < pTotalDis)
            {
                var pPos = pSourcePos + pDir * (pDis / pTotalDis);
                Pathfinding.GridNode node = AstarPath.active.GetNearest(pPos).node as Pathfinding.GridNode;
                if (node != null && node.Walkable)
                {
                    pDis += EntityPos.V_GRID_HALF_LEN * 2;
                    if (pDis > pTotalDis)
                    {
                        pCheckPos = pTargetPos;
                        break;
                    }
                    else
                        pCheckPos = pPos;
                }
                else
                {
                    // The first blocked sample stops the walk at the previous walkable sample; if
                    // the very first sample is blocked, or the distance is at most one step, the
                    // flattened source is returned.
                    break;
                }
            }
            return pCheckPos;
        }

        public static Vector3 F_Grid2World(Vector2 v2)
        {
            // Adds half a cell to land on the cell centre: cell (3,4) maps to (1.75, 0, 2.25), and
            // F_World2Grid maps 1.75/0.5 = 3.5 back to 3.
            float x = (int)v2.x * V_GRID_LEN + V_GRID_HALF_LEN;
            float y = (int)v2.y * V_GRID_LEN + V_GRID_HALF_LEN;
            return new Vector3(x, 0, y);
        }
        
        public static Vector2 F_World2Grid(Vector3 v3)
        {
            // Casting to int truncates, so any x or z inside a cell maps to that cell's index.
            return new Vector2((int)(v3.x / V_GRID_LEN), (int)(v3.z / V_GRID_LEN));
        }
        public static Vector2 F_Pixel2Grid(Vector2 v2)
        {
            // Integer division by 25: pixel 60 lands in cell 2.
            return new Vector2((int)v2.x / V_GRID_PIXEL_LEN, (int)v2.y / V_GRID_PIXEL_LEN); 
        }
        public static Vector2 F_World2Pixel(Vector3 v3)
        {
            // World 1.75 scales to 87.5 and truncates to pixel 87.
            float x = (int)(v3.x * V_METER_PIXEL_LEN);
            float y = (int)(v3.z * V_METER_PIXEL_LEN);
            return new Vector2(x,y);
        }


        /// <summary>
        /// 获得地面上可攻击的网格位置，主要用于克制类进攻型怪物的主动攻击
        /// 只检测直线延伸的目标点
        /// </summary>
        /// <param name="pRangeLimit"></param>
        /// <returns></returns>
        public Vector2 F_GetCanAttackGroundPosition(int pRangeLimit)
        {
            Vector2 pDesPos = V_Grid;
            Vector2  pCheckPos = pDesPos;
            // Walks i = 1 to pRangeLimit-1 cells along the facing direction and keeps the last
            // walkable cell; a limit of 1 or less returns the current cell.
            for(int i=1;i< pRangeLimit; ++i)
            {
                var pPos = pDesPos + UtilPathFind.F_Dir2Delta((int)V_DirEightType) * i;
                Pathfinding.GridNode node = AstarPath.active.GetNearest(F_Grid2World(pPos)).node as Pathfinding.GridNode;
                if (node!= null && node.Walkable)
                {
                    pCheckPos = pPos;
                }
                else
                {
                    break;
                }
            }

            return pCheckPos;
        }

        /// <summary>
        /// 获得突进技能的目标位置
        /// 该目标处于延伸方向上停止目标到当前位置之间的设定距离
        /// 并且该目标位置到当前位置之间没有障碍阻挡
        /// 突进距离由配置决定
        /// 
        /// 目标类型为世界坐标，结果类型为级别世界坐标
        /// </summary>
        /// <param name="pTagetPos"></param>
        /// <param name="pStopDis"></param>
        /// <returns></returns>
        public Vector3 F_GetAssaultPosition(Vector3 pTagetPos, float pStopDis = 2f)
        {
            // Uses world position, while most other queries here use localPosition through
            // V_World.
            Vector3 pSrcPos = this.m_Transform.position;
            pSrcPos.y = 0;
            pTagetPos.y = 0;
            float pTotalDis = Vector3.Distance(pTagetPos, pSrcPos);
            // Example: a total of 10 with a stop of 2 gives a factor of 0.8, a point 8 units out
            // and 2 short of the target. A stop at or below half a cell, or a target no farther
            // than the stop, returns the flattened source.
            if (pTotalDis > pStopDis && pStopDis > EntityPos.V_GRID_HALF_LEN)
            {
                //从目标位置往当前位置靠背计算，这里的计算都是以水平面为基准，排除了y周方向
                float pFactor = (pTotalDis - pStopDis) / (pTotalDis);
                Vector3 pDest = (pTagetPos - pSrcPos) * pFactor + pSrcPos;
                int pIndex = 1;
                //如果目标位置为障碍，则继续向目标靠近
                while (F_IsMapBlock(pDest))
                {
                    // Each blocked retry shrinks the stop distance by 0.25: index 1 with stop 2
                    // and total 10 gives a factor of 0.825.
                    pFactor = (pTotalDis - (pStopDis - EntityPos.V_GRID_HALF_LEN * pIndex)) / (pTotalDis);
                    pDest = (pTagetPos - pSrcPos) * pFactor + pSrcPos;
                    //越过目标位置时直接返回目标位置
                    if(pFactor > 1)
                    {
                        // Once the shrinking stop distance goes below zero the point would pass
                        // the target, so the flattened target is returned instead.
                        return pTagetPos;
                    }
                    ++pIndex;
                };
                //返回目标位置，世界坐标
                return pDest;
            }
            else
            {
                return pSrcPos;
            }


        }

        /// <summary>
        /// 获得在指定范围内可到达的随机位置
        /// 返回世界坐标
        /// </summary>
        /// <param name="pGrid"></param>
        /// <returns></returns>
        public Vector3 F_GetRandomPositonCanMove(int pGrid)
        {
            int pTryCount = 8;
            while (pTryCount > 0)
            {
                // The offset is drawn from a square of half-width 0.25 per grid: pGrid 4 allows up
                // to ±1.0 on x and z.
                float pRange = V_GRID_HALF_LEN * pGrid;
                float pX = UnityEngine.Random.Range(-pRange, pRange);
                float pZ = UnityEngine.Random.Range(-pRange, pRange);
                Vector3 pv3 = this.V_World;
                Vector3 pv3Dest = pv3 + new Vector3(pX, 0, pZ);
                Pathfinding.GridNode node = AstarPath.active.GetNearest(pv3Dest).node as Pathfinding.GridNode;
                if (node != null && node.Walkable)
                {
                    // A walkable sample is still clipped to the straight-line reachable point, so
                    // the result may fall short of it and has y zeroed.
                    return F_GetCanFlyPosition(pv3Dest);
                }
                --pTryCount;
            }
            // After 8 misses the current position is returned with its y kept.
            return this.V_World;
        }
        /// <summary>
        /// 获得在指定距离内，同方向可到达的最远位置
        /// 返回不带y轴的世界坐标
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="rage"></param>
        /// <returns></returns>
        public Vector3 F_GetCanMovePosInRage(Vector3 dir,int rage)
        {
            // Normalising a zero direction yields zero, so every probe then lands on the current
            // position.
            Vector3 v = Vector3.Normalize(dir);
            // The do-while probes at least once even when rage is 0 or negative, using that value
            // as the distance.
            do
            {
                Vector3 pv3 = this.V_World;
                Vector3 pv3Dest = pv3 + v * rage;
                Pathfinding.GridNode node = AstarPath.active.GetNearest(pv3Dest).node as Pathfinding.GridNode;
                if (node != null && node.Walkable)
                {
                    return new Vector3(pv3Dest.x, 0, pv3Dest.z);
                }
                // Backs off one whole world unit per try, so a range of 3 probes 3, 2 and 1 units
                // out.
                --rage;
            } while (rage > 0);
            return this.V_World;
        }
        public Vector3 F_GetRandomPositonCanMove(int minGrid, int maxGrid)
        {
            int pTryCount = 8;
            while (pTryCount > 0)
            {
                float pMinRange = V_GRID_HALF_LEN * minGrid;
                float pMaxRange = V_GRID_HALF_LEN * maxGrid;
                // Range(0, 2) on ints returns 0 or 1, so each axis gets a random sign: min 2 and
                // max 6 give offsets of 0.5 to 1.5 each way, a square ring around the entity.
                int pPlus = UnityEngine.Random.Range(0, 2);
                float pX = UnityEngine.Random.Range(pMinRange, pMaxRange);
                if (pPlus == 1)
                    pX = -pX;
                pPlus = UnityEngine.Random.Range(0, 2);
                float pZ = UnityEngine.Random.Range(pMinRange, pMaxRange);
                if (pPlus == 1)
                    pZ = -pZ;
                Vector3 pv3 = this.V_World;
                Vector3 pv3Dest = pv3 + new Vector3(pX, 0, pZ);
                Pathfinding.GridNode node = AstarPath.active.GetNearest(pv3Dest).node as Pathfinding.GridNode;
                if (node != null && node.Walkable)
                {
                    return F_GetCanFlyPosition(pv3Dest);
                }
                --pTryCount;
            }
            return this.V_World;
        }

        public override bool Equals(object pObj)
        {
            // Two positions are equal when they occupy the same grid cell, whatever their exact
            // world coordinates.
            if (pObj is EntityPos)
            {
                return (pObj as EntityPos).V_Grid == V_Grid;
            }
            else
            {
                return false;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// 检测世界坐标 pv3 是否地图可行走，若可以则会返回false,若不可行走则会返回true
        /// </summary>
        /// <param name="pV3"></param>
        /// <returns></returns>
        public static bool F_IsMapBlock(Vector3 pV3)
        {
            Pathfinding.GridNode node = AstarPath.active.GetNearest(pV3).node as Pathfinding.GridNode;
            // A missing or non-grid nearest node counts as blocked.
            return node != null ? !(node.Walkable) : true;
        }
        /// <summary>
        /// Folds angles into range: 450 becomes 90, and -30 becomes 360 + (-30) = 330.
        /// </summary>
        public static int AngleNormalize(int pAngle)
        {
            return pAngle < 0 ? 360 + pAngle % 360 : pAngle % 360; 
        }
        public static Vector3 F_Grid2World(float x, float y)
        {
            return F_Grid2World(new Vector2(x, y));
        }
        public static Vector2 F_Pixel2Grid(float x, float y)
        {
            return F_Pixel2Grid(new Vector2(x, y));
        }
        public static Vector3 F_Pixel2World(Vector2 v2)
        {
            // Pixels are scaled straight to world units, so pixel (0, 0) maps to world (0, 0, 0)
            // and F_World2Pixel reads the same pixel back.
            float x = ((float)(v2.x / V_METER_PIXEL_LEN));
            float y = ((float)(v2.y / V_METER_PIXEL_LEN));
            return new Vector3(x, 0, y);
        }
        /// <summary>
        /// Reads only the x and y fields of the network Position and treats them as pixels.
        /// </summary>
        public static Vector3 F_Pixel2World(Position v2)
        {
            return F_Pixel2World(new Vector2(v2.x, v2.y));
        }
    }
}
