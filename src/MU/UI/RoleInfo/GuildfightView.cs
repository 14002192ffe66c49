/*
 * Fills a role-info tab with the local player's data from BattleMgr's user model: job, guild,
 * title icon, level, experience bar, fight score and combat stats. It also shows a 3D copy of the
 * player rendered into a texture. Start binds the model callbacks, runs each handler once to fill
 * the panel, links the add-point guide to the role window and builds the avatar. Update then polls
 * each frame until the avatar, and the wing if one is worn, exists and starts their idle
 * animation. OnDestroy unbinds the same keys, destroys the avatar copy and frees its
 * render-texture slot.
 */
using MU.Scence.Battle.EntityView;
using UnityEngine;
using MU.Define;
using Core.MVC;
using Core.Panel;
using MU.Property;
using MU.Manager;
using MU.Tool;
using MU.Common;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.UI.Base;
using MU.Entity;

namespace MU.UI.RoleInfo
{
    public class GuildfightView : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_JobName;

        [SerializeField]
        private UILabel m_GuildName;

        [SerializeField]
        private UILabel m_playerName;

        [SerializeField]
        private UILabel m_Level;

        [SerializeField]
        private UITexture m_TitleIcon;

        [SerializeField]
        private UILabel FightNum;

        [SerializeField]
        private UILabel hpLabel;

        [SerializeField]
        private UILabel mpLabel;

        [SerializeField]
        private UILabel ExpLabel;

        [SerializeField]
        private UISlider m_Exp;

        [SerializeField]
        private GameObject m_HysicsAttack;

        [SerializeField]
        private GameObject m_MagicAttack;

        [SerializeField]
        private UILabel m_lblPhysicsAttack;

        [SerializeField]
        private UILabel m_lblMagicAttack;

        [SerializeField]
        private UILabel m_lblDefense;

        [SerializeField]
        private UILabel m_lblHit;

        [SerializeField]
        private UILabel m_lblShanBi;

        [SerializeField]
        private UILabel m_YuanSuGongJi;

        [SerializeField]
        private UILabel m_YuanSuFangYu;

        [SerializeField]
        private UILabel m_lblAttackSpeed;

        [SerializeField]
        private UILabel m_lblMoveSpeed;

        [SerializeField]
        private UILabel m_lblHuiXinRate;

        [SerializeField]
        private UILabel m_lblHuiXinAttack;

        [SerializeField]
        private UILabel m_lblAddHurt;

        [SerializeField]
        private UILabel m_lblAdsorbHurt;

        [SerializeField]
        private UILabel m_lblAddBaojiHurt;

        [SerializeField]
        private UILabel m_lblBaoJiHurt;

        [SerializeField]
        private UITexture m_showTexture;

        /// <summary>
        /// Slot index returned by RenderTexMgr in ShowRoleView; F_SetLookObj uses it and OnDestroy
        /// passes it to F_DelRenderTex.
        /// </summary>
        private int m_iTexIndex = 0;

        /// <summary>
        /// Holder object created in ShowRoleView that carries the UserView component; OnDestroy
        /// destroys it, which also removes that UserView.
        /// </summary>
        private GameObject m_cloneObj = null;

        private UserView m_UserView;

        /// <summary>
        /// Stays false until Update first finds the avatar, so the avatar's idle animation is
        /// started only once.
        /// </summary>
        private bool m_bObjLoad;

        /// <summary>
        /// Starts true so Update does not look for a wing before the avatar check runs; it is set
        /// false only when a wing is equipped and back to true once the wing's animator has been
        /// played.
        /// </summary>
        private bool m_bWingLoad = true;

        void Start()
        {
            // Init receives the user model before any BindModel call. Each key bound below has a
            // matching UnBindModel in OnDestroy, so a key added here must also be added there.
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.JOB, OnJobChange);
            BindModel(EM_PlayerEvent.TitleChange, OnTitleChange);
            BindModel(EM_PlayerEvent.AddTitle, OnGetTitle);
            BindModel(EM_PlayerEvent.AddGuildTilte, OnGuildChange);
            BindModel(EM_PlayerEvent.DelGuildTilte, OnGuildChange);
            BindModel(EM_Property.PHYSIC_ATTACKLOWER, OnValueChange);
            BindModel(EM_Property.PHYSIC_ATTACKUPPER, OnValueChange);
            BindModel(EM_Property.DEFENSE, OnValueChange);
            BindModel(EM_Property.ATTACKSPEED, OnValueChange);
            BindModel(EM_Property.HP, OnValueChange);
            BindModel(EM_Property.MP, OnValueChange);
            BindModel(EM_Property.MAGIC_ATTACKLOWER, OnValueChange);
            BindModel(EM_Property.MAGIC_ATTACKUPPER, OnValueChange);
            BindModel(EM_Property.HIT, OnValueChange);
            BindModel(EM_Property.DODGE, OnValueChange);
            BindModel(EM_Property.SPEED, OnValueChange);
            BindModel(EM_Property.KNOWING_ATTACKPERCENT, OnValueChange);
            BindModel(EM_Property.IGNORE_ATTACKPERCENT, OnValueChange);
            BindModel(EM_Property.PERFECT_ATTACKPERCENT, OnValueChange);
            BindModel(EM_Property.DOUBLE_INJURE, OnValueChange);
            BindModel(EM_Property.ADD_INJURE, OnValueChange);
            BindModel(EM_Property.REDUCE_INJURE, OnValueChange);
            BindModel(EM_Property.ELEM_ATTACK_MIN, OnValueChange);
            BindModel(EM_Property.ELEM_ATTACK_MAX, OnValueChange);
            BindModel(EM_Property.ELEM_RESISTANCE, OnValueChange);
            // The handlers are called once directly to fill the panel; OnTitleChange reads
            // args[0], so it is given the current TOPTITLEID cast to int.
            OnJobChange();
            OnGetTitle();
            OnGuildChange();
            OnTitleChange((int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TOPTITLEID));
            OnValueChange();

            // Only when the role window exists is the add-point guide tied to it: it is shown at
            // once if the window is already loaded, otherwise when its effect finishes.
            BaseWindow tempWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRole);
            if (tempWin != null)
            {
                // Hidden here, but ShowRoleView at the end of Start sets it active again.
                m_showTexture.gameObject.SetActive(false);
                WinRoleInfo roleInfo = (WinRoleInfo)tempWin;
                if (roleInfo.V_Isloaded)
                {
                    F_OnAnimFinish();
                }
                else
                {
                    // Registers F_OnAnimFinish on the window's effect-finish delegate list instead
                    // of calling it now.
                    EventDelegate.Add(roleInfo.V_OnEffectFinish, F_OnAnimFinish);
                }
            }

            // The avatar is built whether or not the role window was found.
            ShowRoleView();
        }

        /// <summary>
        /// Shows the RoleAddPoint guide only when the AddPoint function is open; Start calls it
        /// directly, or through the role window's effect-finish delegate.
        /// </summary>
        public void F_OnAnimFinish()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.AddPoint))
            {
                GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.RoleAddPoint);
            }
        }

        private void ShowRoleView()
        {
            // Empty holder that receives a UserView initialised from the user model; Update later
            // drives its animations.
            m_cloneObj = new GameObject("cloneAvatar");
            m_showTexture.gameObject.SetActive(true);

            m_UserView = m_cloneObj.AddComponent<UserView>();

            m_UserView.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);

            // The returned index ties m_showTexture to this render slot for the look-object call
            // below and for cleanup in OnDestroy.
            m_iTexIndex = UI.Base.RenderTexMgr.GetInstance().F_CreateRenderTex(m_showTexture, string.Empty, new Vector3(0,0, -1), new Vector3(0, 0f, 0));

            // Points the slot at the clone at the origin, turned 180 degrees on Y at unit scale;
            // the wing check below then overrides scale and moves it down.
            UI.Base.RenderTexMgr.GetInstance().F_SetLookObj(m_iTexIndex, m_cloneObj, new Vector3(0,0,0),new Vector3(0, 180, 0), new Vector3(1f, 1f, 1f));

            // With a wing the model is shrunk to 0.5, lowered by 0.5 and drawn in a 650x650
            // texture; without one it is 0.65, lowered by 0.6, at 600x600.
            CEquipItem wingItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipInfoByType(EM_EquWearType.Wing);
            if (wingItem != null)
            {
                m_cloneObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                m_showTexture.width = 650;
                m_showTexture.height = 650;
                m_cloneObj.transform.position += new Vector3(0,-0.5f,0);
            }
            else
            {
                m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                m_showTexture.width = 600;
                m_showTexture.height = 600;
                m_cloneObj.transform.position += new Vector3(0, -0.6f, 0);
            }
        }
        void Update()
        {
            // Polls every frame until F_GetEntityAvatar returns an object, then plays the idle
            // state once and sets m_bObjLoad.
            if (!m_bObjLoad && m_UserView != null && m_UserView.F_GetEntityAvatar() != null)
            {
                Animator animator = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
                animator.Play("establish_idle1");

                // A worn wing sets m_bWingLoad to false, so the block below keeps waiting for the
                // wing's transform.
                CEquipItem wingItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
                if (wingItem != null)
                {
                    m_bWingLoad = false;
                }
                else
                {
                    m_bWingLoad = true;
                }

                m_bObjLoad = true;
            }

            // Runs each frame while the wing transform is still null; once it is found and its
            // idle is played, m_bWingLoad turns true and polling stops.
            if (!m_bWingLoad && m_UserView != null)
            {
                Transform wingTrans = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
                if (wingTrans != null)
                {
                    Animator animator = wingTrans.GetComponent<Animator>();
                    animator.Play("establish_idle1");
                    m_bWingLoad = true;
                }
            }
        }

        private void OnJobChange(params object[] obj)
        {
            User user = BattleMgr.GetInstance().V_UserModel;

            EM_JobType job = (EM_JobType)(int)user.F_GetProperty(EM_Property.JOB);
            m_JobName.text = UtilJob.GetJobNameByJobIdx((int)job);

            // Rounds the job id down to its hundred to pick the attack row, e.g. 215 - 15 = 200,
            // which shows the magic row and hides the physical row. Bases 100 and 300 show the
            // physical row; any other base leaves both rows as they were.
            int jobNameIndex = (int)job - (int)job % 100;
            switch (jobNameIndex)
            {
                case 100:
                    m_HysicsAttack.SetActive(true);
                    m_MagicAttack.SetActive(false);
                    break;
                case 200:
                    m_HysicsAttack.SetActive(false);
                    m_MagicAttack.SetActive(true);
                    break;
                case 300:
                    m_HysicsAttack.SetActive(true);
                    m_MagicAttack.SetActive(false);
                    break;
            }
        }

        private void OnTitleChange(params object[] args)
        {
            // args[0] must be a boxed int, where -1 means no title.
            int value = (int)args[0];
            if (value == -1)
            {
                m_TitleIcon.gameObject.SetActive(false);
            }
            else
            {
                // The icon stays hidden unless a config entry exists and its q_icon is non-empty,
                // in which case the texture is set before the icon is shown.
                m_TitleIcon.gameObject.SetActive(false);
                CTitle title = DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(value);
                if (title != null)
                {
                    string strIcon = title.q_icon;
                    if (!string.IsNullOrEmpty(strIcon))
                    {
                        TextureAtlas.GetInstance().F_SetTexture(this.m_TitleIcon, EM_ResPathStyle.TitleIcon, strIcon);
                        m_TitleIcon.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_TitleIcon.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_TitleIcon.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Bound to AddTitle and called in Start, but has no body, so nothing on the panel changes
        /// here.
        /// </summary>
        private void OnGetTitle(params object[] args)
        {
        }

        private void OnGuildChange(params object[] args)
        {
            // Both the add and delete guild-title events land here and simply re-read the current
            // guild name.
            m_GuildName.text = BattleMgr.GetInstance().V_UserModel.V_GuildName;
        }

        /// <summary>
        /// Ignores its arguments and rebuilds every stat label from the user model, so any bound
        /// property change refreshes the whole panel.
        /// </summary>
        public void OnValueChange(params object[] obj)
        {
            User user = BattleMgr.GetInstance().V_UserModel;

            int level = BattleMgr.GetInstance().V_UserModel.V_Level;
            // At level 0 it returns before touching any label, leaving the previous text in place.
            if (level == 0)
            {
                return;
            }

            // Fallback divisor used when there is no config row for this job and level, so the bar
            // stays near empty instead of dividing by zero.
            long levelExp = 10000000000;
            CCharacter info = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(BattleMgr.GetInstance().V_UserModel.V_Job, level);
            if (info != null)
            {
                levelExp = info.q_exp;
            }
            // Bar fill is exp divided by the level's requirement, e.g. 500 / 2000 = 0.25.
            m_Exp.value = user.F_GetProperty(EM_Property.EXP) * 1.0f / levelExp * 1.0f;

            FightNum.text = string.Empty + user.F_GetProperty(EM_Property.FIGHTSCORE);
            hpLabel.text = string.Empty + user.F_GetProperty(EM_Property.MAXHP);
            mpLabel.text = string.Empty + user.F_GetProperty(EM_Property.MAXMP);
            // Shows the same divisor the bar used, so the fallback value appears here when no
            // config row was found.
            ExpLabel.text = user.F_GetProperty(EM_Property.EXP) + "/" + levelExp;
            // The stored value is in hundredths of a percent, e.g. 1250 / 100 = 12.5%.
            m_lblHuiXinRate.text = string.Empty + (user.F_GetProperty(EM_Property.KNOWING_ATTACKPERCENT)) / 100f + "%";
            // Shown as 100 plus one hundredth of Q_REDUCE_DAMAGE, e.g. 2500 gives 100 + 25 = 125%.
            m_lblHuiXinAttack.text = string.Empty + (100 + user.F_GetProperty(EM_Property.Q_REDUCE_DAMAGE) / 100) + "%";

            m_Level.text = "lv." + user.F_GetProperty(EM_Property.LEVEL);
            m_playerName.text = user.V_Name;
            SetValue(m_lblPhysicsAttack, EM_Property.PHYSIC_ATTACKLOWER, EM_Property.PHYSIC_ATTACKUPPER);
            SetValue(m_lblMagicAttack, EM_Property.MAGIC_ATTACKLOWER, EM_Property.MAGIC_ATTACKUPPER);
            SetValue(m_lblDefense, EM_Property.DEFENSE);
            SetValue(m_lblAttackSpeed, EM_Property.ATTACKSPEED);
            SetValue(m_lblMoveSpeed, EM_Property.SPEED);
            SetValue(m_lblHit, EM_Property.HIT);
            SetValue(m_lblShanBi, EM_Property.DODGE);
            SetValue(m_lblAddHurt, EM_Property.ADD_INJURE);
            SetValue(m_lblAdsorbHurt, EM_Property.REDUCE_INJURE);
            SetValue(m_lblBaoJiHurt, EM_Property.CRIT);
            SetValue(m_lblAddBaojiHurt, EM_Property.CRIT_PERCENT);

            // Equal bounds show one number (30 and 30 give "30"); otherwise a range is shown (20
            // and 40 give "20-40").
            if (user.F_GetProperty(EM_Property.ELEM_ATTACK_MIN) == user.F_GetProperty(EM_Property.ELEM_ATTACK_MAX))
            {
                SetValue(m_YuanSuGongJi, EM_Property.ELEM_ATTACK_MAX);
            }
            else
            {
                SetValue(m_YuanSuGongJi, EM_Property.ELEM_ATTACK_MIN, EM_Property.ELEM_ATTACK_MAX);
            }
            SetValue(m_YuanSuFangYu, EM_Property.ELEM_RESISTANCE);
        }

        protected override void OnDestroy()
        {
            // Mirrors the binding list in Start key for key.
            UnBindModel(EM_Property.JOB, OnJobChange);
            UnBindModel(EM_PlayerEvent.TitleChange, OnTitleChange);
            UnBindModel(EM_PlayerEvent.AddTitle, OnGetTitle);
            UnBindModel(EM_PlayerEvent.AddGuildTilte, OnGuildChange);
            UnBindModel(EM_PlayerEvent.DelGuildTilte, OnGuildChange);
            UnBindModel(EM_Property.PHYSIC_ATTACKLOWER, OnValueChange);
            UnBindModel(EM_Property.PHYSIC_ATTACKUPPER, OnValueChange);
            UnBindModel(EM_Property.DEFENSE, OnValueChange);
            UnBindModel(EM_Property.ATTACKSPEED, OnValueChange);
            UnBindModel(EM_Property.HP, OnValueChange);
            UnBindModel(EM_Property.MP, OnValueChange);
            UnBindModel(EM_Property.MAGIC_ATTACKLOWER, OnValueChange);
            UnBindModel(EM_Property.MAGIC_ATTACKUPPER, OnValueChange);
            UnBindModel(EM_Property.HIT, OnValueChange);
            UnBindModel(EM_Property.DODGE, OnValueChange);
            UnBindModel(EM_Property.SPEED, OnValueChange);
            UnBindModel(EM_Property.KNOWING_ATTACKPERCENT, OnValueChange);
            UnBindModel(EM_Property.IGNORE_ATTACKPERCENT, OnValueChange);
            UnBindModel(EM_Property.PERFECT_ATTACKPERCENT, OnValueChange);
            UnBindModel(EM_Property.DOUBLE_INJURE, OnValueChange);
            UnBindModel(EM_Property.ADD_INJURE, OnValueChange);
            UnBindModel(EM_Property.REDUCE_INJURE, OnValueChange);
            UnBindModel(EM_Property.ELEM_ATTACK_MIN, OnValueChange);
            UnBindModel(EM_Property.ELEM_ATTACK_MAX, OnValueChange);
            UnBindModel(EM_Property.ELEM_RESISTANCE, OnValueChange);

            // Clears the UserView reference, then destroys the holder, which removes that
            // component with it.
            if (null != m_cloneObj)
            {
                m_UserView = null;
                Destroy(m_cloneObj);
            }

            // Frees the slot taken in ShowRoleView before the base cleanup runs.
            UI.Base.RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);
            base.OnDestroy();
        }

        /// <summary>
        /// 设置文本
        /// </summary>
        /// <param name="label"></param>
        /// <param name="type"></param>
        private void SetValue(UILabel label, EM_Property type)
        {
            User user = BattleMgr.GetInstance().V_UserModel;

            // ADD_INJURE, REDUCE_INJURE and CRIT_PERCENT are stored in hundredths of a percent;
            // "#0.0" keeps at least one whole digit and rounds to one decimal, e.g. 1234 / 100 =
            // 12.34, shown as "12.3%".
            if (type == EM_Property.ADD_INJURE || type == EM_Property.REDUCE_INJURE
                ||  type == EM_Property.CRIT_PERCENT)
            {
                label.text = string.Empty + string.Format("{0:#0.0}", user.F_GetProperty(type) /100f)+"%";
            }
            else if (type == EM_Property.ATTACKSPEED)
            {
                // Attack speed is divided by 100 but has no percent sign, e.g. 150 shows as "1.5".
                label.text = string.Empty + string.Format("{0:#0.0}", user.F_GetProperty(type) / 100.0f);
            }
            else if (type == EM_Property.SPEED)
            {
                // Move speed is shown unscaled with one decimal, e.g. 5 shows as "5.0".
                label.text = string.Empty + string.Format("{0:#0.0}", (float)user.F_GetProperty(type));
            }
            else
            {
                // Every other property is shown as its raw value with no formatting.
                label.text = string.Empty + user.F_GetProperty(type);
            }
        }

        private void SetValue(UILabel label, EM_Property type1, EM_Property type2)
        {
            User user = BattleMgr.GetInstance().V_UserModel;
            // Shows the two properties joined by a dash with no scaling, e.g. "120-180".
            label.text = string.Empty + user.F_GetProperty(type1) + "-" + user.F_GetProperty(type2);
        }

        public void F_ShowAddPoint()
        {
            // Opens the add-point window and hides the RoleAddPoint guide that F_OnAnimFinish may
            // have shown.
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRoleAddPoint, true);

            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.RoleAddPoint, true);
        }

        public void F_ShowTitle()
        {
            // Opens the title window through UIManager, passing true as the other F_Show methods
            // do.
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRoleTitle, true);
        }

        public void F_ShowShare()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinChatShare, true);
        }

        public void F_ShowProperty()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinPropertyShow, true);
        }
    }
}
