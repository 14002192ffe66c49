/*
 * Drives a companion view that stays near a player view in battle and plays skill effects for it.
 * F_InitElementView must run first: it stores the owner, builds the CElement entity and copies the
 * owner's speed values. Update does nothing until both the avatar and the owner view exist. Once a
 * second it then checks the grid distance to the owner: far beyond MAX_DIS it jumps to the owner,
 * beyond WALKS_DIS it walks after the owner, and otherwise it sometimes wanders after standing a
 * while. F_Attack and ShowEff look up the skill in the same way from a global config entry and
 * share it through m_skill.
 */
using System;
using System.Collections.Generic;

using MU.Define;
using MU.Data.Config;

namespace MU.Scence.Battle.EntityView
{
    public class ElementView : EntityFightView
    {
        /// <summary>
        /// Seconds between the distance checks in Update. The distance constants below are in grid
        /// cells, as returned by F_GridDistance.
        /// </summary>
        private const float STEP_TIME = 1.0f;
        /// <summary>
        /// Grid distance above which the view starts walking after its owner.
        /// </summary>
        private const int WALKS_DIS = 6;
        /// <summary>
        /// Radius for random spots near the owner, and the distance beyond which OnMoveEnd keeps
        /// following instead of stopping.
        /// </summary>
        private const int SERCH_DIS = 5;
        /// <summary>
        /// Beyond this distance the view jumps next to the owner instead of walking.
        /// </summary>
        private const int MAX_DIS = 45;
        /// <summary>
        /// Number of checks spent standing before wandering; at STEP_TIME each, that is about five
        /// seconds.
        /// </summary>
        private const int STAND_TIME = 5;
        private PlayerView m_OwnerView;
        private MU.Base.Eudemon.CElement m_element;
        /// <summary>
        /// Kept so Update can find the owner view again by ID while m_OwnerView is null.
        /// </summary>
        private long m_OwerID;
        private EM_EudemonState m_State;
        private string m_ResName = string.Empty;

        /// <summary>
        /// Countdown in seconds, refilled to STEP_TIME after each completed check.
        /// </summary>
        private float m_LastTime = STEP_TIME;
        private int m_StandCnt = STAND_TIME;

        /// <summary>
        /// Added to the owner's grid cell on a jump, placing the view two cells back on both axes.
        /// </summary>
        private UnityEngine.Vector2 m_OffsetGridPos = new UnityEngine.Vector2(-2, -2);

        /// <summary>
        /// Filled by the first F_Attack or ShowEff that finds a match; while it stays null, the
        /// lookup runs again on the next call.
        /// </summary>
        private CSkillModel m_skill = null;

        public byte V_ModelType;

        public ElementView()
        { 
        
        }

        protected override void InitAllEquip() { }
        protected override void InitAllUIEquip() { }

        public override void F_OnDeadAnimPlayEnd() { }

        protected override void InitListenEvent()
        {
            
        }

        /// <summary>
        /// 出生结束事件
        /// </summary>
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

        /// <summary>
        /// Gets the skill if needed, turns to face the target, switches to the skill's attack
        /// action and launches its trajectory effect.
        /// </summary>
        public void F_Attack(EntityFightView pTarget)
        {
            if (m_skill == null)
            {
                // The string holds entries split by ';', each split by '_': part one is a career
                // ID and part three a skill ID. For example, an entry "2_0_3001" matches job 250
                // and loads skill 3001 at level 1.
                CGlobal pGItem = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(687);
                string arg = pGItem.q_string_value;
                EntityFightView pView = MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(m_FightEntity.V_ID);
                if (pView != null)
                {
                    int job = (int)pView.F_GetEntityFightModel().F_GetProperty(EM_Property.JOB);
                    // Integer division drops the last two digits, so a JOB of 301 gives career 3.
                    job = job / 100;

                    string[] arrs1 = arg.Split(';');
                    for (int j = 0; j < arrs1.Length; ++j)
                    {
                        string[] item = arrs1[j].Split('_');
                        // int.Parse throws if a part is not numeric, and an entry with fewer than
                        // three parts throws on item[2].
                        int careerID = int.Parse(item[0]);
                        if (careerID == job)
                        {
                            int skillId = int.Parse(item[2]);
                            m_skill = MU.Manager.DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillId, 1);
                            // The first matching entry wins.
                            break;
                        }
                    }
                }
                
            }

            // Without a resolved skill or a target, nothing is shown.
            if (m_skill != null && pTarget != null)
            {
                transform.LookAt(pTarget.transform);
                F_ChangeToAttack(m_skill.q_attack_id);

                if (!string.IsNullOrEmpty(m_skill.q_trajectory_effect))
                {
                    string resPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, m_skill.q_trajectory_effect);
                    // The effect is placed at the view's position with a life of 2, and the
                    // callback runs once it has loaded.
                    MU.Effect.EffectMgr.GetInstance().F_ShowEffectToWord(gameObject.layer, transform.position, UnityEngine.Vector3.zero, resPath, 2, true, true, (UnityEngine.Object effObj) =>
                    {
                        // The `this` check uses Unity's null comparison, so if the view was
                        // destroyed before loading ended, the loaded object is destroyed instead
                        // of set up.
                        if (effObj != null && this != null)
                        {
                            // Copies the rotation that LookAt just aimed at the target, so the
                            // effect flies toward it.
                            UnityEngine.Vector3 v3 = transform.eulerAngles;
                            v3.y = v3.y;
                            UnityEngine.GameObject gobj = (UnityEngine.GameObject)effObj;
                            gobj.transform.rotation = UnityEngine.Quaternion.Euler(v3);
                            MU.UI.entityEff.FlyEntityEff ft = gobj.GetComponent<MU.UI.entityEff.FlyEntityEff>();
                            if (ft == null)
                                ft = gobj.AddComponent<MU.UI.entityEff.FlyEntityEff>();
                            // Speed is the first '|'-separated value of q_trajectory_speed divided
                            // by V_METER_PIXEL_LEN. A value of 600 with a length of 100 would give
                            // 6.
                            ft.F_InitFlyInfo(float.Parse(m_skill.q_trajectory_speed.Split('|')[0]) / MU.Entity.EntityPos.V_METER_PIXEL_LEN);
                        }
                        else if (effObj != null)
                        {
                            UnityEngine.Object.Destroy(effObj);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Plays the use effect only if m_skill is already resolved; unlike ShowEff, it does no
        /// lookup of its own.
        /// </summary>
        public void F_Disappear()
        {
            if (m_skill != null && !string.IsNullOrEmpty(m_skill.q_use_effect))
            {
                // q_delay_time is in milliseconds, so 1500 gives an effect life of 1.5 seconds.
                float life = m_skill.q_delay_time / 1000f;
                string APath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, m_skill.q_use_effect);

                MU.Effect.EffectMgr.GetInstance().F_ShowEffectToWord(gameObject.layer, transform.position, transform.eulerAngles, APath,
                    life, true, true, null);
            }
        }

        protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
        {
            // Drops any earlier avatar before the base class installs the newly loaded one.
            if (null != m_Avatar)
            {
                UnityEngine.Object.Destroy(m_Avatar);
                m_Avatar = null;
            }
            base.InitMapEntityViewFinsh(pObj);
            // Without an owner, the loaded object is thrown away and the view keeps no avatar, so
            // Update returns early.
            if (null == m_OwnerView)
            {
                UnityEngine.Object.Destroy(pObj);
                m_Avatar = null;
                return; 
            }
            // If the base class did not set an avatar, the loaded object is destroyed here.
            if (null == m_Avatar)
            {
                UnityEngine.Object.Destroy(pObj);
                return; 
            }
            m_Avatar.tag = MU.Define.TagDefine.V_TagDefine[MU.Define.EM_Tag.Tag_Eudemon];  
            m_Avatar.name = m_Entity.V_ID + "-" + m_Entity.V_Name;
            F_InitAvatarRender();
            // Plays the appearance effect once the avatar is ready.
            ShowEff();
            
        }

        /// <summary>
        /// Resolves the skill the same way as F_Attack, then plays its use effect. It runs when the
        /// avatar loads and after every jump in Update.
        /// </summary>
        private void ShowEff()
        {
            if (m_skill == null)
            {
                CGlobal pGItem = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(687);
                string arg = pGItem.q_string_value;
                EntityFightView pView = MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(m_FightEntity.V_ID);
                if (pView != null)
                {
                    int job = (int)pView.F_GetEntityFightModel().F_GetProperty(EM_Property.JOB);
                    job = job / 100;

                    string[] arrs1 = arg.Split(';');
                    for (int j = 0; j < arrs1.Length; ++j)
                    {
                        string[] item = arrs1[j].Split('_');
                        int careerID = int.Parse(item[0]);
                        if (careerID == job)
                        {
                            int skillId = int.Parse(item[2]);
                            m_skill = MU.Manager.DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillId, 1);
                            break;
                        }
                    }
                }

            }
            if (m_skill != null && !string.IsNullOrEmpty(m_skill.q_use_effect))
            {
                float life = m_skill.q_delay_time / 1000f;
                string APath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, m_skill.q_use_effect);

                MU.Effect.EffectMgr.GetInstance().F_ShowEffectToWord(gameObject.layer, transform.position, transform.eulerAngles, APath,
                    life, true, true, null);
            }
        }

        protected override void InitGameObjAttachPoint(UnityEngine.Transform pGameObj)
        {
            base.InitGameObjAttachPoint(pGameObj);

            // Gathers child transforms named after each EM_EudemonEffectPointType value as attach
            // points.
            List<string> Names = new List<string>(Enum.GetNames(typeof(EM_EudemonEffectPointType)));
            GetTransformChildPoint(pGameObj, ref Names, false);
            if (Names.Count != m_AttachPoints.Count)
            { 
            
            }
        }

        protected override void OnMoveEnd()
        {
            // While following a moving owner that is still more than SERCH_DIS away, picks a new
            // follow spot instead of stopping.
            if (m_State == EM_EudemonState.WalkFollow && null != m_OwnerView && m_OwnerView.F_IsMoving())
            {
                int dis = CalDisWithOwner();
                if (dis > SERCH_DIS)
                {
                    WalkFollow();
                    return;
                }
            }
            ChangeState(EM_EudemonState.Stand);
            base.OnMoveEnd();
        }

        public override void F_StartToDead()
        {
        }

        protected override void Update()
        {
            base.Update();
            if (null == m_Avatar)
            {
                return; 
            }
            if (null == m_OwnerView)
            {
                // The owner is looked up every frame until found. On the first find, the view is
                // placed at a random walkable spot within SERCH_DIS of the owner.
                m_OwnerView = MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(m_OwerID) as PlayerView;
                if (m_OwnerView != null)
                {
                    V_EntityPos.V_World = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS);
                }
            }
            if (null == m_OwnerView)
            {
                return; 
            }

            m_LastTime -= UnityEngine.Time.deltaTime;
            if (m_LastTime <= 0)
            { 
                // In Attack or Born the timer is not refilled, so the check repeats every frame
                // until the state changes.
                if (m_State == EM_EudemonState.Attack || m_State == EM_EudemonState.Born)
                {
                    return; 
                }
                m_LastTime = STEP_TIME; 
                int dis = V_EntityPos.F_GridDistance(m_OwnerView.V_EntityPos);
                // For example, a distance of 50 causes a jump, 10 starts following, and 4 while
                // standing counts toward wandering.
                if (dis > MAX_DIS)
                {
                    m_Motor.F_Stop();
                    // A jump stops the motor, moves to the offset cell, fixes the height and
                    // replays the appearance effect.
                    V_EntityPos.V_Grid = m_OwnerView.V_EntityPos.V_Grid + m_OffsetGridPos;
                    MU.Entity.Motor.CollisionMotor.F_UpdateHeight(transform);
                    ShowEff();
                    return; 
                }
                else if (dis > WALKS_DIS)
                {
                    // Following is started only once; OnMoveEnd keeps it going while the owner
                    // moves.
                    if (m_State != EM_EudemonState.WalkFollow)
                    {
                        ChangeState(EM_EudemonState.WalkFollow);
                        WalkFollow();
                    }
                }
                else if (m_State == EM_EudemonState.Stand)
                {
                    m_StandCnt--;
                    if (m_StandCnt <= 0)
                    {
                        ChangeState(EM_EudemonState.WalkSelf);
                        m_StandCnt = STAND_TIME;
                        // Integer Range(1, 10) returns 1 to 9, so 4 to 9 (six of nine) start a
                        // walk. Otherwise the state still becomes WalkSelf but no move is issued.
                        int rand = UnityEngine.Random.Range(1, 10);
                        if (rand > 3)
                        {
                            WalkSelf();
                        }
                        
                    }
                }
            }
        }


        /// <summary>
        /// With a null view only m_OwnerView is cleared; no entity is built.
        /// </summary>
        public void F_InitElementView(PlayerView pView, byte pType)
        {
            m_OwnerView = pView;
            if (pView != null)
            {
                m_OwerID = m_OwnerView.F_GetId();
                m_element = new MU.Base.Eudemon.CElement();
                m_element.V_ElementType = pType;
                // The element entity takes its owner's ID.
                m_element.V_ID = m_OwnerView.F_GetId();
                m_element.V_Type = EM_EntityType.Element; 
                m_Entity = m_element;

                // Copies the owner's SPEED and ATTACKSPEED before Init runs.
                m_FightEntity.F_SetPropertyAndNotify(EM_Property.SPEED, m_OwnerView.F_GetPlayerModel().F_GetProperty(EM_Property.SPEED));
                m_FightEntity.F_SetPropertyAndNotify(EM_Property.ATTACKSPEED, m_OwnerView.F_GetPlayerModel().F_GetProperty(EM_Property.ATTACKSPEED));
                Init(m_element);
                F_InitViewInfo(m_Entity);
                if (null != m_Motor)
                {
                    m_Motor.F_InitSeeker();
                }
            }
        }

        protected override void CreateHeadUI()
        {
            m_bShowHeadUI = true;
            HeadUIPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "HeadUI/headui_eudemon");
            base.CreateHeadUI(true);
        }

        private void ChangeState(EM_EudemonState state)
        {
            m_State = state;
        }

        private int CalDisWithOwner()
        {
            // Needs m_OwnerView to be non-null.
            return V_EntityPos.F_GridDistance(m_OwnerView.V_EntityPos);
        }

        private void WalkFollow()
        {
            // Moves 0.6 faster than the owner so it can catch up, aiming at a random walkable spot
            // within SERCH_DIS.
            m_Motor.V_Speed = m_OwnerView.F_GetPlayerModel().V_Speed + 0.6f;
            UnityEngine.Vector3 pos = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS, 2);
            F_Move(pos);
        }

        private void WalkSelf()
        {
            UnityEngine.Vector3 pos = m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(SERCH_DIS);
            // Wandering uses a fixed speed instead of the owner's.
            m_Motor.V_Speed = 4.5f;
            F_Move(pos);
        }

    }
}
