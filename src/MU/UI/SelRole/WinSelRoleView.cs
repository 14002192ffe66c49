/*
 * Runs the character window, which has a choose mode and a create mode. Start reads the account's
 * characters from LoginMgr and fills the slot list. It then highlights the slot with the latest
 * login and picks the mode from the account's selected role id. The class buttons (soldier,
 * magician, bowman, eragon) set the panel visuals and then call CreateChooseRole. That method
 * shows the matching preview model, loads the description and skill icons, and may reroll the
 * name. Two shared fields drive much of the flow. m_CreateRoleType is written by InitRole and
 * CreateChooseRole, and read by RandomName, the skill click and the create request. m_cd is a
 * cooldown that gates both network requests, select and create.
 */
#region using

using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Effect;
using MU.Manager;
using MU.Scence;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameSelCharacter;
using MU.Tool;
using UnityEngine;

#endregion

namespace MU.UI.SelRole
{
    /// <summary>
    /// 角色选择界面
    /// </summary>
    public class WinSelRoleView : BaseWindow
    {
        /// <summary>
        /// Shown only in create mode; ChangeChooseType always sets it opposite to ChooseRole_Panel.
        /// </summary>
        [SerializeField]
        private GameObject CreateRole_Panel;
        [SerializeField]
        private GameObject ChooseRole_Panel;
        [SerializeField]
        private GameObject BackButton;
        /// <summary>
        /// F_OnCreateRoleStartGame reads the name to send from this label, while RandomName writes
        /// into m_Input.
        /// </summary>
        [SerializeField]
        private UILabel InputTxt;
        [SerializeField]
        private UIInput m_Input;
        [SerializeField]
        private TouchRotate m_TouchCreate;
        [SerializeField]
        private TouchRotate m_TouchSelect;
        /// <summary>
        /// One entry per character slot, in the same order as the account's character list;
        /// F_Choose1..3 index slots 0 to 2 directly.
        /// </summary>
        [SerializeField]
        private List<SelRoleInfo> m_SelRoleList = new List<SelRoleInfo>();
        [SerializeField]
        private GameObject m_CreateBtnObj;
        [SerializeField]
        private GameObject m_ChooseJobLabParent;
        [SerializeField]
        private UIToggle m_toggle;

        /// <summary>
        /// Both models are taken from SelCharacterMgr's scene view in Start and switched on and off
        /// together with their panels.
        /// </summary>
        private GameObject CreateRole_Model;
        private GameObject ChooseRole_Model;

        /// <summary>
        /// Slot the player has highlighted; F_OnChooseRoleStartGame sends the player id of this
        /// slot.
        /// </summary>
        private int m_SelRoleIndex;
        /// <summary>
        /// Class whose preview is shown in create mode; its int value plus one is used as the job
        /// id and as the create-role table key.
        /// </summary>
        private RoleType m_CreateRoleType;
        /// <summary>
        /// Holds only the classes whose scene model existed at Start; CreateChooseRole indexes it
        /// directly with m_CreateRoleType.
        /// </summary>
        private Dictionary<RoleType, GameObject> m_CreateRoleList = new Dictionary<RoleType, GameObject>();
        /// <summary>
        /// Class button colliders, found by fixed child paths under CreateRole_Panel in Start.
        /// </summary>
        private Dictionary<RoleType, BoxCollider> m_CreateCollList = new Dictionary<RoleType, BoxCollider>();

        /// <summary>
        /// Inspector default background music id; config 520 replaces it only when its int value is
        /// positive.
        /// </summary>
        [SerializeField]
        private int m_iBackSound = 11017;

        [SerializeField]
        private UISprite m_RoleTypeTitle;
        [SerializeField]
        private UILabel m_RoleTypeDescription;
        [SerializeField]
        private GameObject m_RoleDescpGO;
        [SerializeField]
        private GameObject m_RoleDescpUnlockGO;
        [SerializeField]
        private List<MyUIToggle> m_RoleSkillToggleList;
        [SerializeField]
        private List<UISprite> m_RoleSkillSpriteList;
        [SerializeField]
        private UILabel m_RoleSkillTitle;
        [SerializeField]
        private UILabel m_RoleSkillDescription;
        [SerializeField]
        private UISprite m_descSprite;
        [SerializeField]
        private List<TweenPosition> m_RoleCreateButtonTween;
        [SerializeField]
        private List<TweenPosition> m_RoleCreateLRTween;
        [SerializeField]
        private List<TweenPosition> m_RoleChooseLRTween;

        [SerializeField]
        private GameObject m_SkillDescpTween;
        [SerializeField]
        private UISprite m_CreateConfirmButton;

        [SerializeField]
        private GameObject m_UsernameGO;

        [SerializeField]
        private GameObject m_CreateEragonTipGO;
        [SerializeField]
        private UILabel m_CreateEragonTipLabel;

        /// <summary>
        /// True once the player edits the name field; while true, RandomName leaves the field
        /// alone.
        /// </summary>
        private bool m_bUserInput = false;
        [SerializeField]
        private UIWidget m_Chuangjue;
        [SerializeField]
        private UIWidget m_Xuanjue;

        /// <summary>
        /// Seconds left before another select or create request is allowed. Update counts it down,
        /// and requests need it at or below zero. It starts at 0.5, so clicks in the first half
        /// second are ignored, and each request sets it to 2.
        /// </summary>
        private float m_cd = 0.5f;

        /// <summary>
        /// Slot of the character with the latest login time, set by InitRole and used by
        /// F_OnSelectInit; stays 0 when there is no such character.
        /// </summary>
        private int m_preIndex = 0;

        /// <summary>
        /// Name length bounds, both parsed from config 796; they stay 0 if that config is missing
        /// or empty.
        /// </summary>
        private int m_minLength;

        private int m_maxLength;

        /// <summary>
        /// Local Y positions for the first three job labels, used only when InitChooseJobLabs hides
        /// the fourth label.
        /// </summary>
        private List<int> m_ChooseJobLabPosY = new List<int>(){-8,144,-137};

        protected override void Start()
        {
            LoginMgr.GetInstance().V_NetLogic.V_IsEnterGame = true;

            Init(LoginMgr.GetInstance().V_AccoutInfo);

            var cGlobalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(796);

            if (cGlobalConfig != null && !string.IsNullOrEmpty(cGlobalConfig.q_string_value))
            {
                // "_"[0] is the char '_'; for example a value of "2_12" gives m_minLength 2 and
                // m_maxLength 12.
                var ary = cGlobalConfig.q_string_value.Split("_"[0]);
                m_minLength = Convert.ToInt32(ary[0]);
                m_maxLength = Convert.ToInt32(ary[1]);
            }

            var config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(520);
            if (config != null)
            {
                if (config.q_int_value > 0)
                {
                    m_iBackSound = config.q_int_value;
                }
            }

            if (SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.MusicOpen))
            {
                Core.Sound.SoundManager.GetInstance().F_PlayBGM(m_iBackSound);
            }

            // These must be set before InitRole runs, because InitRole passes ChooseRole_Model to
            // every slot and CreateChooseRole needs m_CreateRoleList filled.
            CreateRole_Model = SelCharacterMgr.GetInstance().V_SelView.V_CreateRole_Model;
            ChooseRole_Model = SelCharacterMgr.GetInstance().V_SelView.V_ChooseRole_Model;

            // A class gets a key only when its model object exists, so a missing model leaves no
            // entry for that class.
            m_CreateRoleList.Clear();

            GameObject sm = SelCharacterMgr.GetInstance().V_SelView.V_sm_Obj;
            if (sm != null)
            {
                m_CreateRoleList.Add(RoleType.RoleType_SM, sm);
            }

            GameObject ac = SelCharacterMgr.GetInstance().V_SelView.V_ac_Obj;
            if (ac != null)
            {
                m_CreateRoleList.Add(RoleType.RoleType_AC, ac);
            }

            GameObject mg = SelCharacterMgr.GetInstance().V_SelView.V_mg_Obj;
            if (mg != null)
            {
                m_CreateRoleList.Add(RoleType.RoleType_MG, mg);
            }

            GameObject eg = SelCharacterMgr.GetInstance().V_SelView.V_eg_Obj;
            if (eg != null)
            {
                m_CreateRoleList.Add(RoleType.RoleType_EG, eg);
            }

            // Every edit of the name field now calls OnInputChange, which protects a typed name
            // from RandomName.
            EventDelegate.Add(m_Input.onChange,OnInputChange);

            var colSM = CreateRole_Panel.transform.FindChild("LeftContainer/Button/Btn_gongjianshou").gameObject;
            var boxCollider = colSM.GetComponent<BoxCollider>();
            m_CreateCollList.Add(RoleType.RoleType_AC, boxCollider);
            colSM = CreateRole_Panel.transform.FindChild("LeftContainer/Button/Btn_jianshi").gameObject;
            boxCollider = colSM.GetComponent<BoxCollider>();
            m_CreateCollList.Add(RoleType.RoleType_SM, boxCollider);
            colSM = CreateRole_Panel.transform.FindChild("LeftContainer/Button/Btn_fashi").gameObject;
            boxCollider = colSM.GetComponent<BoxCollider>();
            m_CreateCollList.Add(RoleType.RoleType_MG, boxCollider);
            colSM = CreateRole_Panel.transform.FindChild("LeftContainer/Button/Btn_eragon").gameObject;
            boxCollider = colSM.GetComponent<BoxCollider>();
            m_CreateCollList.Add(RoleType.RoleType_EG, boxCollider);

            // Order matters here. InitRole sets m_preIndex and m_CreateRoleType, F_OnSelectInit
            // highlights that slot, and ChangeChooseType then picks the visible mode.
            InitRole();
            F_OnSelectInit();

            // The long role id is cast through int into SelRoleType. Only the value equal to
            // SelRoleType.Create opens the create panel; every other value falls to the choose
            // branch.
            ChangeChooseType((SelRoleType)(int)LoginMgr.GetInstance().V_AccoutInfo.F_GetSelectRoleID(0));

            // The back button is shown only when the selected role id is zero or more.
            BackButton.SetActive(LoginMgr.GetInstance().V_AccoutInfo.F_GetSelectRoleID(0) >= 0L);

            SelCharacterMgr.GetInstance().V_SelNetLogic.F_ResetSession();

            InitChooseJobLabs();
        }
        /// <summary>
        /// Clears the download manager's in-login flag before the base window teardown runs.
        /// </summary>
        protected override void OnDestroy()
        {
            GameResDownLoadMgr.GetInstance().V_IsInLogin = false;

            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.SelRoleView;
        }

        /// <summary>
        /// 初始化游戏里面的Role
        /// </summary>
        private void InitRole()
        {
            // The server select window is closed if it is still open, so it does not stay under
            // this window.
            var win = UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinSelectSever);
            if (win != null)
            {
                UIManager.GetInstance().F_CloseWin(MU.Define.EM_WinType.WinSelectSever);
            }

            List<CharacterInfo> infos = LoginMgr.GetInstance().V_AccoutInfo.F_GetCharacterInfoList();
            if (infos != null && infos.Count > 0)
            {
                // The newest login wins only if its time is greater than 0. For times [5, 9, 3]
                // with three slots, m_preIndex becomes 1. If every time is 0, m_preIndex keeps its
                // earlier value and m_CreateRoleType is not set here.
                int loginTime = 0;
                for (int i = 0; i < infos.Count; i++)
                {
                    // When there are more characters than slots, the extra characters are not
                    // shown, and they do not count toward picking the most recent one.
                    if (i < m_SelRoleList.Count)
                    {
                        m_SelRoleList[i].F_Init(infos[i], ChooseRole_Model);
                    }
                    if (i < m_SelRoleList.Count && infos[i].loginTime > loginTime)
                    {
                        loginTime = infos[i].loginTime;
                        m_preIndex = i;
                        // Job ids map to classes by hundreds: job 201 gives 201/100 = 2, minus 1,
                        // which is RoleType value 1.
                        m_CreateRoleType = (RoleType) (infos[i].job/100 - 1);
                    }
                }

                // Slots beyond the character count are initialised empty with a null character.
                for (int i = infos.Count; i < m_SelRoleList.Count; i++)
                {
                    m_SelRoleList[i].F_Init(null, ChooseRole_Model);
                }

                // Only the most recent character's model is built here; other slots build theirs
                // when clicked in F_OnSelectChooseRole.
                m_SelRoleList[m_preIndex].CreateModel(infos[m_preIndex], ChooseRole_Model);

                // Prepares the create preview with the last played class; isCreate false is passed
                // on to the model's RoleRandAction.
                CreateChooseRole(m_CreateRoleType, false);
            }
            else
            {
                // An account with no characters gets all slots empty, the soldier preview and a
                // generated name.
                for (int i = 0; i < m_SelRoleList.Count; i++)
                {
                    m_SelRoleList[i].F_Init(null, ChooseRole_Model);
                }

                F_OnSoldierBtn();
                RandomName();
            }
        }

        private void Update()
        {
            // Counting stops once the value drops below zero, so m_cd rests at a small negative
            // number until the next request.
            if (m_cd >= 0)
            {
                m_cd -= Time.deltaTime;
            }
        }

        private void LateUpdate()
        {
            // The fixed sizes apply only on screens wider than 16:9. For example, 2340x1080 gives
            // an aspect of 2.17, which is above 1.78. They are reapplied every frame while each
            // widget's parent is active; screens at 16:9 or narrower keep the authored sizes.
            var aspect = Screen.width / (float)Screen.height;
            if (aspect > 16f/9f)
            {
                bool active = m_Chuangjue.transform.parent.gameObject.activeInHierarchy;
                if (active)
                {
                    m_Chuangjue.height = 720;
                    m_Chuangjue.width = 440;
                }

                active = m_Xuanjue.transform.parent.gameObject.activeInHierarchy;
                if (active)
                {
                    m_Xuanjue.height = 720;
                    m_Xuanjue.width = 465;
                }
            }
        }

        /// <summary>
        /// Any edit sets m_bUserInput, so RandomName keeps a typed name on the next class switch.
        /// </summary>
        private void OnInputChange()
        {
            m_bUserInput = true;
        }

        /// <summary>
        /// Shows or hides the create button and the name input together.
        /// </summary>
        private void F_SetVisibel(bool pB)
        {
            m_CreateBtnObj.SetActive(pB);
            m_Input.gameObject.SetActive(pB);
        }

        private void InitChooseJobLabs()
        {
            // When config 1023 exists with int value 0, the first three label children move to the
            // preset Y values and the fourth child is hidden. A missing config or a nonzero value
            // leaves the layout as authored.
            var a = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1023);
            if (a!=null)
            {
                var b = a.q_int_value == 0;
                if (b)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        var t = m_ChooseJobLabParent.transform.GetChild(i);
                        if (t!=null && i<m_ChooseJobLabPosY.Count)
                        {
                            t.localPosition = new Vector3(t.localPosition.x,m_ChooseJobLabPosY[i],t.localPosition.z);
                        }
                    }
                    var c = m_ChooseJobLabParent.transform.GetChild(3);
                    if (c!=null)
                    {
                        c.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 创建Role
        /// </summary>
        private void CreateChooseRole(RoleType type, bool isCreate = true)
        {
            // The dragon object is hidden before any preview, whatever the class.
            if (SelCharacterMgr.GetInstance().V_SelView.V_dragon_Obj != null)
            {
                SelCharacterMgr.GetInstance().V_SelView.V_dragon_Obj.SetActive(false);
            }
            m_CreateRoleType = type;
            F_SetVisibel(true);

            // All button tweens rewind, and only the one at the enum's int value plays forward, so
            // the list order must follow RoleType order.
            for (int i = 0;i<m_RoleCreateButtonTween.Count;i++)
            {
                m_RoleCreateButtonTween[i].ResetToBeginning();
                if (i == (int)type)
                {
                    m_RoleCreateButtonTween[i].PlayForward();
                }
            }

            // Every preview model is hidden first, so only the chosen class is visible. That model
            // is then turned to 180 degrees and handed to m_TouchCreate for drag rotation.
            foreach (GameObject roleModel in m_CreateRoleList.Values)
            {
                setShow(roleModel, false);
            }

            setShow(m_CreateRoleList[m_CreateRoleType], true);
            m_CreateRoleList[m_CreateRoleType].transform.eulerAngles = new Vector3(0, 180, 0);
            m_TouchCreate.F_SetCurTarget(m_CreateRoleList[m_CreateRoleType]);
            RoleRandAction action = m_CreateRoleList[m_CreateRoleType].GetComponent<RoleRandAction>();
            if (action != null)
            {
                action.RoleType = type;
                action.F_Init(isCreate);
            }
            // The create-role table key is the class value plus one, the same number
            // F_OnCreateRoleStartGame sends as the job.
            CCreatRole c = DBMgr.GetInstance().V_CreateRoleDB.F_GetRoleInfo((int)m_CreateRoleType + 1);
            m_RoleTypeDescription.text = c.q_describe;
            // q_skill holds skill ids separated by ';', each looked up at level 1. Icons are set
            // only while there is a sprite for that position, so extra skills get none. An empty
            // round icon name leaves that sprite unchanged.
            string[] skills = c.q_skill.Split(';');
            for (int i = 0; i < skills.Length; i++)
            {
                CSkillModel sm = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(int.Parse(skills[i]), 1);
                if (m_RoleSkillSpriteList.Count > i && !string.IsNullOrEmpty(sm.q_icon_round))
                {
                    string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, sm.q_icon_round);
                    AtlasHelper.GetInstance().F_ChangeImageAtlas(m_RoleSkillSpriteList[i], path, false, sm.q_icon_round, null);
                }
                
            }

            // The name is rerolled only if the player has not typed one.
            RandomName();
            // Clearing the skill toggles and hiding the description means no skill stays selected
            // from the previous class.
            foreach (var item in m_RoleSkillToggleList)
            {
                item.Set(false);
            }
            m_SkillDescpTween.SetActive(false);
        }

        /// <summary>
        /// Same reset as the end of CreateChooseRole, exposed for UI callbacks.
        /// </summary>
        public void F_UnselectSkill()
        {
            foreach (var item in m_RoleSkillToggleList)
            {
                item.Set(false);
            }
            m_SkillDescpTween.SetActive(false);
        }

        private void setShow(GameObject target, bool ifShow)
        {
            target.SetActive(ifShow);
        }
        /// <summary>
        /// The toggle's data is the 1-based position of the skill in q_skill, so data 2 reads
        /// skills[1]. Switching a toggle off changes nothing here.
        /// </summary>
        public void F_OnSkillButtonClick(MyUIToggle currentToggle)
        {
            if (currentToggle.value)
            {
                CCreatRole c = DBMgr.GetInstance().V_CreateRoleDB.F_GetRoleInfo((int)m_CreateRoleType + 1);
                m_RoleTypeDescription.text = c.q_describe;
                string[] skills = c.q_skill.Split(';');
                CSkillModel sm = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(int.Parse(skills[currentToggle.data-1]), 1);
                m_RoleSkillTitle.text = sm.q_skillName;
                m_RoleSkillDescription.text = Localization.Get("create_role_" + skills[currentToggle.data - 1]);
                m_SkillDescpTween.SetActive(true);
            }
        }
        
        /// <summary>
        /// 切换角色显示类型
        /// </summary>
        /// <param name="type"></param>
        private void ChangeChooseType(SelRoleType type)
        {
            // Resetting the flag lets the next RandomName overwrite the field in either mode.
            m_bUserInput = false;
            switch(type)
            {
                // Create mode plays the create tweens, rewinds the choose tweens, and then always
                // starts on the soldier preview.
                case SelRoleType.Create:
                {
                    CreateRole_Panel.SetActive(true);
                    CreateRole_Model.SetActive(true);
                    ChooseRole_Panel.SetActive(false);
                    ChooseRole_Model.SetActive(false);
                    foreach (var item in m_RoleCreateLRTween )
                    {
                        item.PlayForward();
                    }
                    foreach (var item in m_RoleChooseLRTween)
                    {
                        item.ResetToBeginning();
                    }
                    F_OnSoldierBtn();
                    break;
                }
                // Any non-create type shows the choose panel and model and mirrors the tween
                // handling.
                default:
                {
                    CreateRole_Panel.SetActive(false);
                    CreateRole_Model.SetActive(false);
                    ChooseRole_Panel.SetActive(true);
                    ChooseRole_Model.SetActive(true);
                    foreach (var item in m_RoleChooseLRTween)
                    {
                        item.PlayForward();
                    }
                    foreach (var item in m_RoleCreateLRTween)
                    {
                        item.ResetToBeginning();
                    }
                    break;
                }
            }
        }

        public void F_Choose1()
        {
            F_OnSelectChooseRole(m_SelRoleList[0]);
        }

        public void F_Choose2()
        {
            F_OnSelectChooseRole(m_SelRoleList[1]);
        }

        public void F_Choose3()
        {
            F_OnSelectChooseRole(m_SelRoleList[2]);
        }

        public void F_OnSelectChooseRole(SelRoleInfo Info)
        {
            // Slots are matched by reference. A matched slot also gets its model built when a
            // character exists at that index.
            List<CharacterInfo> infos = LoginMgr.GetInstance().V_AccoutInfo.F_GetCharacterInfoList();
            for (int i = 0; i < m_SelRoleList.Count; i++)
            {
                if (m_SelRoleList[i] == Info)
                {
                    if (i < infos.Count)
                    {
                        m_SelRoleList[i].CreateModel(infos[i], ChooseRole_Model);
                    }
                    m_SelRoleIndex = i;
                    m_SelRoleList[i].F_Sel(true);
                    // A player id of zero or less marks an empty slot, and clicking it switches to
                    // create mode.
                    if (m_SelRoleList[i].V_PlayerId <= 0)
                    {
                        ChangeChooseType(SelRoleType.Create);
                    }
                    else
                    {
                        if (m_SelRoleList[i].V_RoleObj != null)
                        {
                            m_SelRoleList[i].V_RoleObj.transform.eulerAngles = new Vector3(0, 180, 0);
                            m_TouchSelect.F_SetCurTarget(m_SelRoleList[i].V_RoleObj);
                        }
                    }
                }
                else
                {
                    m_SelRoleList[i].F_Sel(false);
                }
            }
        }

        /// <summary>
        /// Highlights m_preIndex without building a model, because InitRole already built that
        /// slot's model.
        /// </summary>
        public void F_OnSelectInit()
        {
            m_SelRoleIndex = m_preIndex;
            for (int i = 0; i < m_SelRoleList.Count; i++)
            {
                if (i == m_SelRoleIndex)
                {
                    m_SelRoleList[i].F_Sel(true);
                    if (m_SelRoleList[i].V_PlayerId > 0)
                    {
                        if (m_SelRoleList[i].V_RoleObj != null)
                        {
                            m_SelRoleList[i].V_RoleObj.transform.eulerAngles = new Vector3(0, 180, 0);
                            m_TouchSelect.F_SetCurTarget(m_SelRoleList[i].V_RoleObj);
                        }
                    }
                }
                else
                {
                    m_SelRoleList[i].F_Sel(false);
                }
            }
        }

        public void F_OnChooseRoleStartGame()
        {
            // Both a real character and an expired cooldown are required. The index is stored on
            // the account before the select request is sent, and the 2-second cooldown blocks
            // repeat sends.
            if (m_SelRoleList[m_SelRoleIndex].V_PlayerId > 0 && m_cd <= 0)
            {
                m_cd = 2;
                LoginMgr.GetInstance().V_AccoutInfo.F_SetSelectChrIdx(m_SelRoleIndex);
                SelCharacterMgr.GetInstance().V_SelNetLogic.F_SelectChooseCharacter(m_SelRoleList[m_SelRoleIndex].V_PlayerId);
            }
        }

        /// <summary>
        /// 界面关闭按钮
        /// </summary>
        public void F_OnReturn()
        {
            // Returning to choose mode needs at least one existing role; otherwise an error is
            // logged and the create panel stays.
            int roleNum = LoginMgr.GetInstance().V_AccoutInfo.V_GetHasRoleNum;
            if (roleNum <= 0)
            {
                Debuger.LogError("没有角色,请创建角色");
                return;
            }
            ChangeChooseType(SelRoleType.Choose);
            F_OnSelectInit();
        }

        /// <summary>
        /// Toggles the crinkle flag of the main camera's BloomAndLensFlares, when both the camera
        /// and the component exist.
        /// </summary>
        private void enableSpread(bool pIsEnable)
        {
            BloomAndLensFlares bg = null;
            if (Camera.main != null)
            {
                bg = Camera.main.gameObject.GetComponent<BloomAndLensFlares>();
            }

            if (bg != null)
            {
                bg.crinkle = pIsEnable;
            }
        }

        // 战士按钮点击
        public void F_OnSoldierBtn()
        {
            // Setting m_toggle.value to true marks the soldier button as selected, which matters
            // when this runs from code rather than a click. CreateChooseRole already rerolls the
            // name, and the RandomName at the end rolls again unless the player has typed.
            enableSpread(false);
            m_toggle.value = true;
            if (m_RoleDescpUnlockGO.activeSelf)
            {
                m_RoleDescpUnlockGO.SetActive(false);
            }

            if (!m_RoleDescpGO.activeSelf)
            {
                m_RoleDescpGO.SetActive(true);
            }

            m_descSprite.spriteName = "chuangjue_0021";
            m_RoleTypeTitle.spriteName = "chuangjue_0026";
            m_RoleTypeTitle.MakePixelPerfect();
            CreateChooseRole(RoleType.RoleType_SM);

            if (!m_UsernameGO.activeSelf)
            {
                m_UsernameGO.SetActive(true);
            }

            if (!m_CreateConfirmButton.gameObject.activeSelf)
            {
                m_CreateConfirmButton.gameObject.SetActive(true);
            }

            if (m_CreateEragonTipGO.activeSelf)
            {
                m_CreateEragonTipGO.SetActive(false);
            }

            RandomName();
        }

        // 法师按钮点击
        public void F_OnMagicianBtn()
        {
            if (m_RoleDescpUnlockGO.activeSelf)
            {
                m_RoleDescpUnlockGO.SetActive(false);
            }

            if (!m_RoleDescpGO.activeSelf)
            {
                m_RoleDescpGO.SetActive(true);
            }

            // The camera effect is enabled only when the image quality setting is High.
            bool sp = false;
            EM_ImageQuality value = (EM_ImageQuality)MU.Scence.Battle.SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.ImageQuality);
            if (value == EM_ImageQuality.High)
            {
                sp = true;
            }

            enableSpread(sp);
            m_descSprite.spriteName = "chuangjue_0021";
            m_RoleTypeTitle.spriteName = "chuangjue_0027";
            m_RoleTypeTitle.MakePixelPerfect();
            CreateChooseRole(RoleType.RoleType_MG);

            if (!m_UsernameGO.activeSelf)
            {
                m_UsernameGO.SetActive(true);
            }

            if (!m_CreateConfirmButton.gameObject.activeSelf)
            {
                m_CreateConfirmButton.gameObject.SetActive(true);
            }

            if (m_CreateEragonTipGO.activeSelf)
            {
                m_CreateEragonTipGO.SetActive(false);
            }

            RandomName();
        }

        // 弓箭手按钮点击
        public void F_OnBowmBtn()
        {
            // Besides the crinkle flag, the bowman and eragon paths also disable the camera's
            // Spread component.
            enableSpread(false);
            MU.Effect.Spread bg = null;
            if (Camera.main != null)
            {
                bg = Camera.main.gameObject.GetComponent<MU.Effect.Spread>();
            }

            if (bg != null)
            {
                bg.enabled = false;
            }

            if (m_RoleDescpUnlockGO.activeSelf)
            {
                m_RoleDescpUnlockGO.SetActive(false);
            }

            if (!m_RoleDescpGO.activeSelf)
            {
                m_RoleDescpGO.SetActive(true);
            }

            m_descSprite.spriteName = "chuangjue_0021";
            m_RoleTypeTitle.spriteName = "chuangjue_0025";
            m_RoleTypeTitle.MakePixelPerfect();
            CreateChooseRole(RoleType.RoleType_AC);

            if (!m_UsernameGO.activeSelf)
            {
                m_UsernameGO.SetActive(true);
            }

            if (!m_CreateConfirmButton.gameObject.activeSelf)
            {
                m_CreateConfirmButton.gameObject.SetActive(true);
            }

            if (m_CreateEragonTipGO.activeSelf)
            {
                m_CreateEragonTipGO.SetActive(false);
            }

            RandomName();
        }

        /// <summary>
        /// 判断新职业是否开放
        /// </summary>
        /// <returns></returns>
        private bool F_IsOpenNewJob()
        {
            // The new class counts as open only when config 998 exists with a nonzero int value.
            var a = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(998);
            if (a == null || (a!=null && a.q_int_value == 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断龙骑士是否达到了创建条件
        /// </summary>
        /// <returns></returns>
        private bool F_IsEragonConditionMeet()
        {
            // True when any character's level reaches config 1420's int value. With a threshold of
            // 150 and levels [80, 160] it returns true; with no characters it returns false.
            List<CharacterInfo> infos = LoginMgr.GetInstance().V_AccoutInfo.F_GetCharacterInfoList();
            if (infos == null || infos.Count <= 0)
            {
                return false;
            }

            var a = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1420);
            foreach (var info in infos)
            {
                if (info.level >= a.q_int_value)
                {
                    return true;
                }
            }

            return false;
        }

        public void F_OnEragonBtn()
        {
            // Hiding the button and input here is undone by CreateChooseRole, which calls
            // F_SetVisibel(true); the branches below then decide what stays visible.
            F_SetVisibel(false);

            m_descSprite.spriteName = "chuangjue_0021";

            enableSpread(false);
            MU.Effect.Spread bg = null;
            if (Camera.main != null)
            {
                bg = Camera.main.gameObject.GetComponent<MU.Effect.Spread>();
            }

            if (bg != null)
            {
                bg.enabled = false;
            }

            // While the class is closed, the model is still previewed, but the locked panel shows
            // and the confirm button and name field are hidden.
            if (!F_IsOpenNewJob())
            {

                if (!m_RoleDescpUnlockGO.activeSelf)
                {
                    m_RoleDescpUnlockGO.SetActive(true);
                }

                if (m_RoleDescpGO.activeSelf)
                {
                    m_RoleDescpGO.SetActive(false);
                }

                CreateChooseRole(RoleType.RoleType_EG);

                m_CreateConfirmButton.gameObject.SetActive(false);
                if (m_UsernameGO.activeSelf)
                {
                    m_UsernameGO.SetActive(false);
                }
            }
            else
            {
                if (m_RoleDescpUnlockGO.activeSelf)
                {
                    m_RoleDescpUnlockGO.SetActive(false);
                }

                if (!m_RoleDescpGO.activeSelf)
                {
                    m_RoleDescpGO.SetActive(true);
                }

                CreateChooseRole(RoleType.RoleType_EG);

                m_descSprite.spriteName = "chuangjue_0021";
                m_RoleTypeTitle.spriteName = "chuangjue_0028";
                m_RoleTypeTitle.MakePixelPerfect();
                // When the class is open, the level condition decides the visuals. If met, the
                // confirm button and name field show; if not, a tip shows the required level from
                // config 1420.
                var conditionMeet = F_IsEragonConditionMeet();
                m_CreateConfirmButton.gameObject.SetActive(conditionMeet);
                m_UsernameGO.SetActive(conditionMeet);
                m_CreateEragonTipGO.SetActive(!conditionMeet);
                if (conditionMeet)
                {
                    RandomName();
                }
                else
                {
                    m_CreateEragonTipLabel.text =
                        string.Format(Localization.Get("create_role_tip"),
                            DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1420).q_int_value);
                }

            }

        }

        public void F_OnRandomName()
        {
            // Clearing the flag first makes this button overwrite even a typed name.
            m_bUserInput = false;
            RandomName();
        }

        /// <summary>
        /// 随机名字
        /// </summary>
        private void RandomName()
        {
            if (!m_bUserInput)
            {
                // The first part comes from entries 1 to 420. Its FirstNametype picks the range
                // for the second part: 1 uses 1 to 201, 2 uses 202 to 348, anything else uses 349
                // to 420.
                var RandNameCfg = DBMgr.GetInstance().V_RandNameConfigDB.InitRandNameInfo(1, 420);
                string firstName = RandNameCfg.FirstName;

                MU.Data.Config.CNamecfg RandNameCfg2 = null;
                if (RandNameCfg.FirstNametype == 1)
                {
                    RandNameCfg2 = DBMgr.GetInstance().V_RandNameConfigDB.InitRandNameInfo(1, 201);
                }
                else if (RandNameCfg.FirstNametype == 2)
                {
                    RandNameCfg2 = DBMgr.GetInstance().V_RandNameConfigDB.InitRandNameInfo(202, 348);
                }
                else
                {
                    RandNameCfg2 = DBMgr.GetInstance().V_RandNameConfigDB.InitRandNameInfo(349, 420);
                }

                // Only the AC class takes the female second name; every other class takes the male
                // one.
                switch (m_CreateRoleType)
                {
                    case RoleType.RoleType_AC:
                        firstName = firstName + RandNameCfg2.SecondNameFemale;
                        break;
                    default:
                        firstName = firstName + RandNameCfg2.SecondNameMale;
                        break;
                }
                m_Input.value = firstName;
                // Writing m_Input.value may raise onChange, and OnInputChange would then set the
                // flag. Resetting it here keeps a generated name from counting as typed.
                m_bUserInput = false;
            }

        }

        /// <summary>
        /// 当点击创建按钮时，创建角色并设为当前角色选择
        /// </summary>
        public void F_OnCreateRoleStartGame()
        {
            // The length check runs before the cooldown check, so a name out of range shows the
            // alert even during cooldown. For example, with bounds 2 and 12, a length of 13 is
            // rejected.
            string name = InputTxt.text;

            var namelength = Util.GetNameLength(name);
            if (namelength > m_maxLength || namelength < m_minLength)
            {
                UIManager.GetInstance().F_ShowAlert(
                    EM_AlertType.SystemOneAlert,
                    null,
                    delegate (BaseAlert view)
                    {
                        SystemOneAlert sa = (SystemOneAlert)view;
                        sa.F_Refresh(Localization.Get("selectCharacter_loginCharacterFailed_error1"), string.Empty);
                    },
                    delegate (EM_AlertType type, object[] ary)
                    {
                        if (ary != null && ary.Length > 0)
                        {
                            bool checkType = ((bool)ary[0]);
                            if (checkType)
                            {

                            }
                        }
                    },
                    false,
                    false
                    );

                return;
            }

            // The job byte is the class value plus one; for example, RoleType value 2 sends job 3.
            byte job = (byte)((int)m_CreateRoleType + 1);
            if (m_cd > 0)
            {
                return;
            }
            // 所有职业均可直接创建，这里写这么复杂是为了方便以后扩展
            if (m_CreateRoleType == RoleType.RoleType_SM
                || m_CreateRoleType == RoleType.RoleType_AC
                || m_CreateRoleType == RoleType.RoleType_MG
                || m_CreateRoleType == RoleType.RoleType_EG)
            {
                // The 2-second cooldown is set before sending, so a double click sends only one
                // create request.
                m_cd = 2;
                SelCharacterMgr.GetInstance().V_SelNetLogic.F_SelectCreateCharacter(name, job);
            }
            else
            {
                // Any class outside the four listed gets a system tip and no request.
                object[] param = new object[] { Localization.Get("design_WinSelRoleView_desc0") };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, param, false, true);
            }
        }

        public void F_OnCreateRole()
        {
            // Create mode opens only when the account allows another role. ChangeChooseType
            // already runs the soldier setup, so here it runs a second time, followed by another
            // name roll.
            if (LoginMgr.GetInstance().V_AccoutInfo.F_GetIsCreateRole())
            {
                ChangeChooseType(SelRoleType.Create);
                F_OnSoldierBtn();
                RandomName();
            }
            else
            {
                Debuger.LogError("超过了创建角色最大限制");
            }
        }
    }
}
