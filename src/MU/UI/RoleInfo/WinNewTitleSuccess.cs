/*
 * Shows the new-title success window. Start puts the title name for the user's new title id into a
 * label. It then builds a separate avatar object that RenderTexMgr draws into a UITexture, and
 * plays an intro effect that gives way to a looping effect after one second. Update polls each
 * frame until the avatar's animations have loaded and plays the idle clip. If a wing is equipped,
 * it keeps polling until the wing object exists and plays the same clip on it. OnDestroy drops the
 * avatar and frees the render-texture slot.
 */
using MU.Scence.Battle;
using MU.Define;
using MU.Property;
using MU.Scence;
using Core.Panel;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.UI.Base;
using UnityEngine;
using MU.Data.Config;

namespace MU.UI.RoleInfo
{
    public class WinNewTitleSuccess : BaseWindow
    {
        [SerializeField]
        private UILabel m_NewTitleName; // 新称号名称   
        [SerializeField]
        private UITexture m_showTexture; // 人物展示图片          

        [SerializeField]
        private GameObject m_EffObj1; // 开头特效
        [SerializeField]
        private GameObject m_EffObj2; // 循环展示特效

        private GameObject m_cloneObj = null;
        private UserView m_UserView;
        private int m_iTexIndex = 0;
        /// <summary>
        /// Set to true once the avatar's idle clip has played, so that block in Update runs only
        /// once.
        /// </summary>
        private bool m_bObjLoad = false;  //控制装备是否已经加载
        /// <summary>
        /// Starts true so Update does not look for a wing before the avatar has loaded. It becomes
        /// false only when the avatar is ready and a wing is equipped.
        /// </summary>
        private bool m_bWingLoad = true;  //控制翅膀是否已经加载

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (null != m_cloneObj)
            {
                m_UserView = null;
                GameObject.Destroy(m_cloneObj);
            }

            // Frees the slot index saved by ShowRoleView. This runs whether or not the avatar
            // object was created.
            RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);        
        }

        protected override void Start()
        {
            base.Start();

            BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(BattleMgr.GetInstance().V_UserModel.V_NewTitleId, m_NewTitleName);

            // 显示角色
            ShowRoleView();

            PlayEff();
        }

        private void PlayEff()
        {
            m_EffObj2.SetActive(false);
            m_EffObj1.SetActive(true);

            // HideEff runs one second later and swaps the intro effect for the looping one.
            Invoke("HideEff", 1f);
        }

        private void HideEff()
        {
            // Cancels any other pending HideEff calls, so a repeated PlayEff cannot swap the
            // effects a second time.
            CancelInvoke("HideEff");

            m_EffObj1.SetActive(false);
            m_EffObj2.SetActive(true);
        }

        private void ShowRoleView()
        {
            m_cloneObj = new GameObject("cloneAvatar");
            m_UserView = m_cloneObj.AddComponent<UserView>();
            m_UserView.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);

            // 对象展示区创建
            m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(m_showTexture, string.Empty, new Vector3(0.0f, 0.0f, -1.0f), Vector3.zero);
            // Aims the render camera at the avatar with a 180° yaw.
            RenderTexMgr.GetInstance().F_SetLookObj(m_iTexIndex, m_cloneObj, Vector3.zero, new Vector3(0.0f, 180.0f, 0.0f), Vector3.one);

            m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
            m_showTexture.width = 600;
            m_showTexture.height = 600;

            // Applied after F_SetLookObj, so the 0.6 downward shift is added to the position that
            // call left.
            m_cloneObj.transform.position = m_cloneObj.transform.position + new Vector3(0.0f, -0.6f, 0.0f);
        }

        private void Update()
        {
            //加载装备后播放装备动作         
            if (!m_bObjLoad && (null != m_UserView))
            {
                // Both the animation-load flag and the avatar object must be present before the
                // Animator can be looked up.
                if (m_UserView.F_GetLoadAniFinish() && (null != m_UserView.F_GetEntityAvatar()))
                {
                    Animator userAnimator = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
                    userAnimator.Play("establish_idle1");
                    CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
                    if (null != equip)
                    {
                        // A wing is equipped, so the wing block below starts polling for the wing
                        // transform.
                        m_bWingLoad = false;
                    }
                    else {
                        m_bWingLoad = true;
                    }
                    m_bObjLoad = true;
                }
            }

            //加载翅膀后播放翅膀动作
            if (!m_bWingLoad && (null != m_UserView))
            {             
                // This stays null until the wing model has loaded. The check repeats each frame
                // until it appears.
                Transform WingObj = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
                if (null != WingObj)
                {
                    Animator animator = WingObj.GetComponent<Animator>();
                    animator.Play("establish_idle1");
                    m_bWingLoad = true;
                }          
            }       
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();

        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNewTitleSuccess;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
    }
}
