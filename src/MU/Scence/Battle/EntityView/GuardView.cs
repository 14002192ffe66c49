/*
 * Displays a companion that trails its owning player. F_InitGuardView builds a CGuardBase from the
 * owner's model (model id, speed, attack speed) and installs it as the entity. The owner can also
 * be found later from m_OwnerID. Each frame, Update finds the owner if it is missing, pins the
 * avatar's height to an owner attach point, and once per STEP_TIME seconds calls RefreshState.
 * RefreshState teleports, follows or idles depending on grid distance. OnMoveEnd chains further
 * follow moves while the owner keeps moving, otherwise it drops back to STAND, which is the state
 * the idle countdown needs.
 */
using MU.Base.Guard;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
    /// <summary>
    /// 跟随在别人身后的视图
    /// </summary>
    public class GuardView : EntityFightView
    {
        /// <summary>
        /// Radius of the random movable point picked around the owner, and also the grid distance
        /// above which OnMoveEnd chains another follow move.
        /// </summary>
        private const int SERCH_DIS = 5;                 //随机设置点距离
        /// <summary>
        /// Seconds between RefreshState calls. The countdown is reset rather than carried over, so
        /// real intervals are at least this long.
        /// </summary>
        private const float STEP_TIME = 1f;

        /// <summary>
        /// Counted in RefreshState ticks, not seconds. With STEP_TIME at 1 s the guard idles for
        /// roughly 8 s before walking to the owner.
        /// </summary>
        protected const int STAND_TIME = 8;              //站立持续时间

        /// <summary>
        /// Grid distance above which RefreshState stops the motor and snaps the guard next to the
        /// owner instead of walking.
        /// </summary>
        private const int MAX_DIS = 45;                  //与玩家最大距离 超远瞬移到玩家身后
        /// <summary>
        /// Grid distance above which RefreshState switches to FOLLOW. At this distance or below,
        /// only the idle countdown runs.
        /// </summary>
        private const int WALKS_DIS = 6;                 //跟随距离

        /// <summary>
        /// Clip names played on m_flyAnim, the first Animator found in the avatar.
        /// </summary>
        private const string FLY_IDLE_NAME = "nomove";
        private const string FLY_MOVE_NAME = "guijimove";

        protected PlayerView m_OwnerView;
        protected CGuardBase m_guardInfo;
        protected Int64 m_OwnerID;

        /// <summary>
        /// Countdown that Update decrements by Time.deltaTime. It only runs on frames that get past
        /// the avatar and owner checks.
        /// </summary>
        private float m_LastTime = STEP_TIME;//上次状态刷新时间

        /// <summary>
        /// RefreshState sets this to FOLLOW and OnMoveEnd sets it to STAND. The stand countdown
        /// only advances while it is STAND.
        /// </summary>
        protected EM_GuardMotionState m_State;          //当前状态
        protected int m_StandCnt = STAND_TIME;    //计时器
        private Animator m_flyAnim;

        //攒蛋拾取距离
        private float pickDis = -1;
        /// <summary>
        /// Lazily converts global config entry 528 from grid cells to world length. For example, a
        /// value of 3 gives 3 * 2 * V_GRID_HALF_LEN. It returns -1 while that entry is missing.
        /// </summary>
        private float m_PickDis
        {
            get
            {
                // A negative value marks the value as not yet loaded. If the config entry is
                // absent, it stays -1 and every get repeats the lookup.
                if (this.pickDis < 0)
                {
                    CGlobal _global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(528);
                    if (_global != null)
                    {
                        this.pickDis = (float)_global.q_int_value * 2 * EntityPos.V_GRID_HALF_LEN;
                    }
                }

                return this.pickDis;
            }
        }


        //装备模型 跟随不需要
        protected override void InitAllEquip()
        {
        }

        protected override void InitAllUIEquip()
        {
        }

        /* 死亡动画播完 */
        public override void F_OnDeadAnimPlayEnd()
        {
        }

        protected override void OnBronToDo()
        {
        }

        protected override void OnDeadToDo()
        {
        }
        public override void F_ReviveSelf()
        {
            base.F_ReviveSelf();
        }

        #region 实体生命周期

        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            // `this == null` is Unity's check for a destroyed component. The freshly loaded object
            // is destroyed so it isn't left in the scene without a view.
            if (this == null || m_Entity == null)
            {
                Destroy(pObj);         //新加入的，立马删除
                return;
            }

            base.InitMapEntityViewFinsh(pObj);

            m_Avatar.tag = TagDefine.V_TagDefine[EM_Tag.Tag_Guard];
            m_Avatar.name = m_Entity.V_ID + "-" + m_Entity.V_Name;

            // Assumes the first Animator in the hierarchy drives the fly clips and the second is
            // the body animator handed to the state machine. With only one Animator, m_Animator is
            // not set here.
            Animator[] anims = m_Avatar.GetComponentsInChildren<Animator>();
            if (anims.Length > 0)
            {
                m_flyAnim = anims[0];
                if (m_flyAnim != null)
                {
                    m_flyAnim.Play(FLY_IDLE_NAME);
                }

                if (anims.Length > 1)
                {
                    m_Animator = anims[1];
                    m_StateMachine.F_InitFinshSetAnim(m_Animator);
                }
            }

            // 查找主人
            if (null == m_OwnerView)
            {
                // Owner lookup by id. When the owner is found, the guard is placed at a random
                // movable point within SERCH_DIS of it.
                m_OwnerView = (PlayerView)BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(this.m_OwnerID);
                if (m_OwnerView != null)
                {
                    Vector3 rmP = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS);
                    this.V_EntityPos.V_World = rmP;
                }
            }

            // Only the local user's own guard reports its loaded object to the user view.
            if (BattleMgr.GetInstance().F_IsUserMineId(m_OwnerID))
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_LoadFinshGuard((GameObject)pObj);
            }
        }

        protected override void InitGameObjAttachPoint(Transform pGameObj)
        {
            base.InitGameObjAttachPoint(pGameObj);

            // Every EM_NpcEffectPointType name is used as a child name to search for as an attach
            // point.
            List<string> AttachList = new List<string>(Enum.GetNames(typeof(EM_NpcEffectPointType)));
            //  因为GuardView继承EntityFightView 所以不传AttachPoints
            GetTransformChildPoint(pGameObj, ref AttachList, false);
        }

        protected override void OnMoveEnd()
        {
            //是否跟随状态 是否有目标  且目标走到了 继续走
            if (this.m_State == EM_GuardMotionState.FOLLOW
                && null != m_OwnerView
                && m_OwnerView.F_IsMoving())
            {
                //保证走到主人身前
                int distance = CalDisWithOwner();
                // Example: the owner is still moving and is 8 cells away (8 > 5), so a new follow
                // move starts and both STAND and base.OnMoveEnd are skipped.
                if (distance > SERCH_DIS)
                {
                    WalkFollow();
                    return;
                }
            }

            ChangeState(EM_GuardMotionState.STAND);
            base.OnMoveEnd();
        }

        public override void F_StartToDead()
        {
        }

        /// <summary>
        /// Coroutines are stopped before the base teardown runs.
        /// </summary>
        protected override void OnDestroy()
        {
            base.StopAllCoroutines();

            base.OnDestroy();
        }

        #endregion 实体生命周期


        /// <summary>
        /// With a null pView nothing is set up. The guard entity reuses the owner's id, and speed
        /// and attack speed are copied only once here.
        /// </summary>
        public void F_InitGuardView(PlayerView pView)
        {
            m_OwnerView = pView;
            if (pView != null)
            {
                m_OwnerID = m_OwnerView.F_GetId();

                CGuardBase _guardBase = new CGuardBase();
                m_guardInfo = _guardBase;
                _guardBase.V_ModelId = pView.F_GetPlayerModel().V_GuardModelId;
                _guardBase.V_ID = m_OwnerView.F_GetId();
                _guardBase.V_Type = EM_EntityType.Guard;

                _guardBase.F_SetPropertyAndNotify(EM_Property.SPEED, m_OwnerView.F_GetPlayerModel().F_GetProperty(EM_Property.SPEED));
                _guardBase.F_SetPropertyAndNotify(EM_Property.ATTACKSPEED, m_OwnerView.F_GetPlayerModel().F_GetProperty(EM_Property.ATTACKSPEED));

                m_Entity = _guardBase;
                F_InitViewInfo(m_Entity);

                // The seeker is initialised after the entity and view info are set.
                if (m_Motor != null)
                {
                    m_Motor.F_InitSeeker();
                }
            }
        }

        public CGuardBase F_GetGuardModel()
        {
            return (CGuardBase)m_FightEntity;
        }

        public void F_ChangeModelId(int modelId)
        {
            // Only a changed id triggers the full InitMapEntityView reload.
            if (m_guardInfo != null && m_guardInfo.V_ModelId != modelId)
            {
                m_guardInfo.V_ModelId = modelId;
                InitMapEntityView();
            }
        }

        #region 状态机

        protected void ChangeState(EM_GuardMotionState state)
        {
            m_State = state;
        }
        #endregion

        #region 跟随主人
        /// <summary>
        /// Requires m_OwnerView to be non-null.
        /// </summary>
        int CalDisWithOwner()
        {
            return this.V_EntityPos.F_GridDistance(m_OwnerView.V_EntityPos);
        }

        /* 跟随方法 */
        void WalkFollow()
        {
            //速度始终比玩家的大
            m_Motor.V_Speed = m_OwnerView.F_GetPlayerModel().V_Speed + 0.65f;
            // Targets a random point near the owner, not the owner's exact spot. Motor speed is
            // the owner's speed plus 0.65, so an owner at 5 gives 5.65.
            Vector3 rmP = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS);
            F_Move(rmP);
            if (m_flyAnim)
            {
                m_flyAnim.Play(FLY_IDLE_NAME, 0, 0);
            }
        }

        /// <summary>
        /// Walks straight to the owner's world position at a fixed speed of 4.5. Update(0) applies
        /// the restarted clip immediately instead of on the next animator tick.
        /// </summary>
        void WalkSelf()
        {
            if (V_EntityPos.V_World != m_OwnerView.V_EntityPos.V_World)
            {
                Vector3 vec = m_OwnerView.V_EntityPos.V_World;
                m_Motor.V_Speed = 4.5f;
                F_Move(vec);
            }
            if (m_flyAnim)
            {
                m_flyAnim.Play(FLY_MOVE_NAME, 0, 0);
                m_flyAnim.Update(0);
            }
        }

        public void F_SetOwnerId(Int64 id)
        {
            this.m_OwnerID = id;
        }
        #endregion

        /// <summary>
        /// Runs every STEP_TIME and relies on Update having resolved m_OwnerView. Examples:
        /// distance 50 teleports, distance 10 follows, and distance 4 in STAND decrements the
        /// countdown.
        /// </summary>
        protected virtual void RefreshState()
        {
            int distance = V_EntityPos.F_GridDistance(m_OwnerView.V_EntityPos);
            //太远了 直接到身后
            if (distance > MAX_DIS)
            {
                //停止移动
                if (m_Motor != null)
                {
                    m_Motor.F_Stop();
                }

                // The state is left unchanged. The guard lands one cell diagonally from the
                // owner's grid cell.
                this.V_EntityPos.V_Grid = m_OwnerView.V_EntityPos.V_Grid + new UnityEngine.Vector2(1, 1);
            }
            else if (distance > WALKS_DIS)
            {
                //身后跟随移动
                ChangeState(EM_GuardMotionState.FOLLOW);

                WalkFollow();
            }
            else
            {
                //跟随状态移到这里 因为依赖于移动完成
                if (m_State == EM_GuardMotionState.STAND)
                {
                    // After 8 ticks in STAND the guard walks to its owner and the countdown
                    // restarts from 8.
                    m_StandCnt--;           //固定次数移动
                    if (m_StandCnt <= 0)
                    {
                        WalkSelf();
                        m_StandCnt = STAND_TIME;
                    }
                }
            }
        }

        protected override void Update()
        {
            base.Update();
            if (null == m_Avatar)
                return;
            // Unity defers Destroy to the end of the frame, so the rest of this Update still runs.
            if (m_Entity == null)
            {
                Debuger.LogError("GuardView模型不存在，为何view没有收到消息？");
                Destroy(this.gameObject);
            }
            if (null == m_OwnerView)
            {
                // If the owner is still missing, an error is logged and the frame ends before the
                // countdown, so RefreshState never runs without an owner.
                m_OwnerView = (PlayerView)BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(this.m_OwnerID);
                if (m_OwnerView != null)
                {
                    Vector3 rmP = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS);

                    Transform attach = m_OwnerView.F_GetAttachTransform(EM_EffectPointType.equ_heamal_strand);
                    if (null != attach)
                    {
                        // Uses the local y of the owner's equ_heamal_strand attach point as the
                        // spawn height.
                        rmP.y = attach.localPosition.y;
                    }
                    this.V_EntityPos.V_World = rmP;
                }
                else
                {
                    Debuger.LogError("找不到m_OwnerId=" + m_OwnerID + "的人");
                    return;
                }
            }
            else
            {
                if (m_Avatar != null)
                {
                    // Each frame, x and z come from the avatar's current position and y is pinned
                    // to the world height of the owner's equ_sh attach point.
                    Vector3 avatarPos = m_Avatar.transform.position;
                    Transform transform = m_OwnerView.F_GetAttachTransform(EM_EffectPointType.equ_sh);
                    if (null != transform)
                    {
                        avatarPos.y = transform.position.y;
                    }

                    m_Avatar.transform.position = avatarPos;
                }
            }

            m_LastTime = m_LastTime - Time.deltaTime;
            if (m_LastTime <= 0)
            {
                m_LastTime = STEP_TIME;
                RefreshState();
            }
        }
    }
}
