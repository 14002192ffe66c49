/*
 * Shows a preview of the current user's character dressed in the gear and effects from one
 * CChangshow config row. CreateModel, called from a derived panel, builds an entity-less Player
 * with the user's job, level and name, equips it, and renders it into m_showTexture through an
 * orthographic camera helper. Update then polls each frame until the avatar exists, and after that
 * the wing, and starts the idle animation on each exactly once. OnDestroy removes the clone and
 * the camera that CreateModel registered.
 */
namespace MU.UI.Promotion
{
#region using
using Core;
using Core.Panel;
using Core.MVC;
using MU.Define;
using MU.Common;
using MU.Data.Config;
using MU.Entity;
using MU.Data.Net;
using MU.Manager;
using System.Collections.Generic;
using Scence = MU.Scence.Battle;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;
#endregion

    
    public class BasePanelPromotionJob : BaseTabPanel
    {
        #region field

        /// <summary>
        /// 模型展示贴图
        /// </summary>
        [SerializeField]
        private UITexture m_showTexture = null;
        
        /// <summary>
        /// 模型副本
        /// </summary>
        private GameObject m_cloneObj = null;
        
        /// <summary>
        /// 3D模型摄像机数据
        /// </summary>
        private CameraData m_cameraData;

        /// <summary>
        /// Entity 表演
        /// </summary>
        private PlayerView m_UserView = null;

        /// <summary>
        /// 是否加载完武器模型
        /// </summary>
        private bool m_bObjLoad = false;

        /// <summary>
        /// 翅膀是否加载完成
        /// </summary>
        private bool m_bWingLoad = true;

        /// <summary>
        /// 当前转职阶段
        /// </summary>
        [SerializeField]
        protected int m_PromotionJob = 1;

        #endregion

        #region override

        /// <summary>
        /// Tears down what CreateModel set up: the clone object and the camera registered under
        /// m_cameraData.index, before the base panel cleans up.
        /// </summary>
        protected override void OnDestroy()
        {
            if (null != m_cloneObj)
            {
                // Clearing the view reference stops Update from polling a view that is about to be
                // destroyed.
                m_UserView = null;
                Destroy(m_cloneObj);
            }

            if (null != m_cameraData.cameraObject)
            {
                ShotByOrthographic.GetInstance().F_RemoveCamera(m_cameraData.index);
            }

            base.OnDestroy();
        }



        #endregion

        #region Public

        /// <summary>
        /// A zero id in any equipment or effect field means that slot is left empty; each nonzero
        /// weapon, off-hand, armor or wing id is equipped at level 0.
        /// </summary>
        protected void  CreateModel(CChangshow m_NextChangeShow)
        {
            m_cloneObj = new GameObject("cloneAvatar");
            m_UserView = m_cloneObj.AddComponent<PlayerView>();
            if (m_UserView != null)
            {
                Player player = new Player();
                player.V_ID = 0;
                player.V_Type = EM_EntityType.Player;
                player.V_Name = string.Empty;
                player.V_GuildName = null;

                // Only job, level, name and hp are filled in, so the model's base look follows the
                // user's current job while its gear comes from the config row.
                PropertyParse.ParseProperty(//属性解析
                    new PlayerInfo
                    {
                        job = BattleMgr.GetInstance().V_UserModel.V_Job,    //职业
                        level = BattleMgr.GetInstance().V_UserModel.V_Level, //等级
                        name = BattleMgr.GetInstance().V_UserModel.V_Name, //名字
                        hp = 1,
                    },
                    player);

                if (m_NextChangeShow.q_weapon != 0)
                {
                    player.F_AddEquip(EM_EquWearType.MainHand, m_NextChangeShow.q_weapon, 0);
                }
                if (m_NextChangeShow.q_deputy_weapon != 0)
                {
                    player.F_AddEquip(EM_EquWearType.SecondHand, m_NextChangeShow.q_deputy_weapon, 0);
                }
                if (m_NextChangeShow.q_equip != 0)
                {
                    player.F_AddEquip(EM_EquWearType.Armor, m_NextChangeShow.q_equip, 0);
                }
                if (m_NextChangeShow.q_wing != 0)
                {
                    player.F_AddEquip(EM_EquWearType.Wing, m_NextChangeShow.q_wing, 0);
                }
                
                // Each nonzero effect id is looked up in the effect config, and that effect's gem
                // level is stored under its slot. For example, if only q_effect_clothes is set,
                // the map holds just Armor with that effect's gem level.
                Dictionary<EM_EquWearType, int> emd_EffGemLevel = new Dictionary<EM_EquWearType, int>();
                if (m_NextChangeShow.q_effect_rightweapon != 0)
                {
                    var effect = DBMgr.GetInstance().V_EffectConfigDB.GetEffectById(m_NextChangeShow.q_effect_rightweapon);
                    emd_EffGemLevel.Add(EM_EquWearType.MainHand, effect._gamLevel);
                }
                if (m_NextChangeShow.q_effect_leftweapon != 0)
                {
                    var effect = DBMgr.GetInstance().V_EffectConfigDB.GetEffectById(m_NextChangeShow.q_effect_leftweapon);
                    emd_EffGemLevel.Add(EM_EquWearType.SecondHand, effect._gamLevel);
                }
                if (m_NextChangeShow.q_effect_clothes != 0)
                {
                    var effect = DBMgr.GetInstance().V_EffectConfigDB.GetEffectById(m_NextChangeShow.q_effect_clothes);
                    emd_EffGemLevel.Add(EM_EquWearType.Armor, effect._gamLevel);
                }
                player.V_DicGemLevel = emd_EffGemLevel;
                // The suit effect id is passed as it is, without the zero check used for the other
                // fields, and it is registered before the view is initialised.
                m_UserView.F_AddSuitEffIds(new List<int> { m_NextChangeShow.q_effect_suit });

                // Builds the visual from the fully prepared Player, so all equipment and gem
                // levels must be assigned before this call.
                m_UserView.F_OnlyInitView(player);
            }

            // The returned camera data is kept so that OnDestroy can remove this camera by its
            // index.
            m_cameraData = ShotByOrthographic.GetInstance().F_ShowNextTexture(m_showTexture, m_cloneObj);
            // Scale 0.6 and the offset (0.2, 0.5, 0) are applied after the camera helper has
            // placed the clone. The offset is added to that placement, shifting the model within
            // the shot.
            m_cloneObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_cloneObj.transform.position = m_cloneObj.transform.position + new Vector3(0.2f, 0.5f, 0f);
            if (m_showTexture != null)
            {
                // If the texture carries a TouchRotate, it is pointed at the clone so dragging on
                // the texture turns the model.
                TouchRotate m_touchRotate = m_showTexture.GetComponent<TouchRotate>();
                if (null != m_touchRotate)
                {
                    m_touchRotate.F_SetCurTarget(m_cloneObj);
                }
            }
        }
       

        #endregion



        #region mono

        /// <summary>
        /// Works in two phases because the avatar and the wing load asynchronously. Phase one waits
        /// for the avatar, and phase two waits for the wing.
        /// </summary>
        void Update()
        {
            if (!m_bObjLoad && m_UserView != null && m_UserView.F_GetEntityAvatar() != null)
            {

                Animator m_Animator = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
                m_Animator.Play("establish_idle1");


                // m_bWingLoad starts true, so the wing check stays off until the avatar is ready.
                // Setting it false here arms that check, and m_bObjLoad keeps this block from
                // running again.
                this.m_bWingLoad = false;
                this.m_bObjLoad = true;
            }

            if (!m_bWingLoad && m_UserView != null)
            {
                Transform wing_trans = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
                if (wing_trans != null)
                {
                    Animator m_Animator = wing_trans.GetComponent<Animator>();
                    m_Animator.Play("establish_idle1");
                    // Set only once the wing transform exists, so polling continues until the wing
                    // has loaded.
                    m_bWingLoad = true;
                }
            }
        }

        #endregion


    }
}
