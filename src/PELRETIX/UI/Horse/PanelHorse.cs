/*
 * Drives the main horse panel. On Start it reads the player's horse, wires events and buttons,
 * builds the learned-skill list and renders the current horse. Refresh updates the ride label,
 * tier title, attributes, score and 3D model, and runs again whenever HorseInfoChange fires;
 * UpdateHorseSkill rebuilds only the skill list. The model is loaded through a callback and drawn
 * by a camera onto m_showTexture, with the camera data kept in cameraData for reuse. OnDestroy
 * removes the event registrations and destroys the cameras and the loaded model.
 */
using System;
using System.Collections.Generic;
using Core.Asset;
using Core.MVC;
using Core.Panel;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Skill;
using MU.Tool;
using UnityEngine;
using MU.Scence;
using MU.UI.Base;
using MU.UI.HorseSkill;
using MU.Scence.GameResDownLoad.Model;


namespace MU.UI.Horse
{
    public class PanelHorse : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UISprite m_sprite_name;

        [SerializeField]
        private GameObject m_qualityDescObj;
        [SerializeField]
        private UILabel m_layerTxt;
        [SerializeField]
        private HorseAttibuteView m_HorseAttibuteView;
        [SerializeField]
        private UITexture m_showTexture;

        [SerializeField]
        private UIButton m_HorseAttrItemBtn;        //马匹属性

        [SerializeField]
        private UIButton m_btn_Temp;

        [SerializeField]
        private UIButton m_btn_Ride;

        [SerializeField]
        private UILabel m_txt_ride;

        [SerializeField]
        private UILabel m_txt_NotLearn;

        [SerializeField]
        private ScrollItemList m_SkillScrollItemList;

        [SerializeField]
        private UILabelExt m_scoreLabel1;   //评分label1

        [SerializeField]
        private UILabel m_scoreLabel2;      //评分label2


        /// <summary>
        /// Render state from ShotByPerWithHorse. The first loaded model fills it, and later models
        /// reuse it so each new horse draws into the same texture.
        /// </summary>
        ShotByPerWithHorseCameraData cameraData;
        private GameObject m_horseObj;
        private CUserHorse m_horseInfo;

        /// <summary>
        /// Learned skills shown in the scroll list, in config order. SkillItemLoadCallBack indexes
        /// it by cell index, so it must be rebuilt before the list updates.
        /// </summary>
        private List<CBaseHorseSkill> m_learnSkillsList;

        /// <summary>
        /// Handlers are removed using the same event names and delegates that Start registered. The
        /// loaded model is destroyed only if one was created.
        /// </summary>
        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_PlayerEvent.HorseInfoChange.ToString(), OnHorseInfoChange);
            EventMgr.GetInstance().RemoveEventHandler(EM_SkillEvent.UpdateHorseSkill.ToString(), OnHorseSkillChange);
            ShotByPerWithHorse.GetInstance().F_DestroyAllCamera();
            if (m_horseObj)
            {
                Destroy(m_horseObj);
            }
            base.OnDestroy();
        }

        private void Start()
        {
            // Without a CUserHorse the panel stays inert: no events, button handlers, skill list
            // or model are set up.
            m_horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as CUserHorse;
            if (null == m_horseInfo)
            {
                return;
            }

            EventMgr.GetInstance().AddEventHandler(EM_PlayerEvent.HorseInfoChange.ToString(), OnHorseInfoChange);
            EventMgr.GetInstance().AddEventHandler(EM_SkillEvent.UpdateHorseSkill.ToString(), OnHorseSkillChange);
            EventDelegate.Add(m_btn_Temp.onClick, F_ShowHorseSkillWin);

            EventDelegate.Add(m_btn_Ride.onClick, RideHorse);

            // Each entry button is shown only when its function is open. InitSkillItem repeats the
            // skill check on every rebuild.
            var m_isHorseAttrItemOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.HorseAttrItem);           //马匹物品
            m_HorseAttrItemBtn.gameObject.SetActive(m_isHorseAttrItemOpen);

            bool isSkillOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.HorseSkill);
            this.m_btn_Temp.gameObject.SetActive(isSkillOpen);
            InitSkillItem();
            // The skill list is built before Refresh, which draws the horse from V_HorseCurCfg.
            Refresh(m_horseInfo.V_HorseCurCfg);
        }

        private void InitSkillItem()
        {
            bool isSkillOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.HorseSkill);
            this.m_btn_Temp.gameObject.SetActive(isSkillOpen);
            if (isSkillOpen)
            {
                m_SkillScrollItemList.F_SetItemLoadCallBack(SkillItemLoadCallBack);

                // Walks every configured horse skill and keeps the ones the player has learned,
                // matched by q_skill_id. Contains stops the same learned entry from being added
                // twice when several config rows share a skill id.
                var dic = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetAllHorseSkill();
                var skillDic = SkillMgr.GetInstance().V_SkillModel.F_GetAllLearnHorseSkill();

                if (m_learnSkillsList == null)
                {
                    m_learnSkillsList = new List<CBaseHorseSkill>();
                }
                else
                {
                    m_learnSkillsList.Clear();
                }

                foreach (var item in dic)
                {
                    if (skillDic.ContainsKey(item.Value.q_skill_id))
                    {
                        var skillInfo = skillDic[item.Value.q_skill_id];
                        if (!m_learnSkillsList.Contains(skillInfo))
                        {
                            m_learnSkillsList.Add(skillInfo);
                        }
                    }
                }
                // Resets one scroll slot per learned-skill entry, indices 0 to skillDic.Count - 1,
                // before F_UpdateItemList refreshes the list.
                var count = 0;
                for (int i = 0; i < skillDic.Count; i++)
                {
                    this.m_SkillScrollItemList.F_ResetItem(count, true);
                    count++;
                }
                // The not-learned hint shows only when no learned skill matched a config entry.
                if (m_learnSkillsList == null || m_learnSkillsList.Count <= 0)
                {
                    m_txt_NotLearn.gameObject.SetActive(true);
                }
                else
                {
                    m_txt_NotLearn.gameObject.SetActive(false);
                }
                m_SkillScrollItemList.F_UpdateItemList();
            }
        }

        /// <summary>
        /// Called by the scroll list for each cell. The index addresses m_learnSkillsList, and each
        /// cell must carry a HorseSkillPanelItem.
        /// </summary>
        private void SkillItemLoadCallBack(GameObject go, int index)
        {

            var item = go.GetComponent<HorseSkillPanelItem>();
            item.F_Init(m_learnSkillsList[index]);
        }

        private void Refresh(CHorse pHorse)
        {
            if (pHorse == null)
            {
                return;
            }
            // A null config leaves everything as last shown. Otherwise the ride label, tier title,
            // attribute view, score and model are redone in this order; the model comes last
            // because it is finished inside a load callback.
            OnRidingStateChange();

            F_SetHorseLayer(pHorse.q_layer, pHorse.q_level);
            this.m_HorseAttibuteView.F_Refresh(m_horseInfo, false);
            SetScoreLabel();
            ShowHorseObj(pHorse);
        }

        private void SetScoreLabel()
        {
            // The score starts at "0" and is replaced by q_fighting_capacity from the config of
            // V_DisplayLayer. That config may differ from the one Refresh was given.
            this.m_scoreLabel1.text = Localization.Get("design_horse_score1");
            this.m_scoreLabel2.text = "0";
            if (this.m_horseInfo != null)
            {
                var cfg = this.m_horseInfo.F_GetHorseCfg(this.m_horseInfo.V_DisplayLayer);
                if (cfg != null)
                {
                    this.m_scoreLabel2.text = cfg.q_fighting_capacity.ToString();
                }

            }
        }

        private void ShowHorseObj(CHorse pHorse)
        {
           
            string resName = pHorse.horse_id;
            // The model is reloaded only when none exists or its name differs from horse_id. The
            // old instance is destroyed first, so only one stays alive.
            if (m_horseObj == null || m_horseObj.name != resName)
            {

                if (null != m_horseObj)
                {
                    Destroy(m_horseObj);
                }

                //后期的马模型使用默认模型
                if (GameResDownLoadModel.F_IsContainLateMonster(pHorse.q_layer))
                {
                    resName = "default_zq";
                }

                string pathStr = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleHorse, resName);
                AssetManager.GetInstance().F_GetAsset(pathStr, delegate (UnityEngine.Object obj)
                {
                    // In the load callback the object is renamed to resName, placed at the origin,
                    // turned -50 degrees about Y and given unit scale. The first load creates the
                    // render camera and stores its data; later loads redraw with the stored
                    // camera.
                    m_horseObj = obj as GameObject;
                    m_horseObj.name = resName;

                    m_horseObj.transform.localPosition = Vector3.zero;
                    m_horseObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, -50f, 0f));
                    m_horseObj.transform.localScale = Vector3.one;

                    if (cameraData.cameraObject == null)
                    {
                        cameraData = ShotByPerWithHorse.GetInstance().F_ShowNextTexture(this.m_showTexture, m_horseObj);
                    }
                    else
                    {
                        ShotByPerWithHorse.GetInstance().F_ShowCurTexture(cameraData, this.m_showTexture, m_horseObj);
                    }

                    // If the texture has a TouchRotate, it is pointed at the new model so touch
                    // rotation acts on it.
                    TouchRotate rot = this.m_showTexture.GetComponent<TouchRotate>();
                    if (null != rot)
                    {
                        rot.F_SetCurTarget(m_horseObj);
                    }
                }
                , true);
            }

        }


        private void OnRidingStateChange()
        {
            // Shows the Horse_Down text while riding and the Horse_Up text otherwise.
            m_txt_ride.text = Localization.Get(m_horseInfo.V_IsRideState ? "Horse_Down" : "Horse_Up");
        }

        void OnHorseInfoChange(params object[] parg)
        {
            // The horse object is fetched again rather than reused, and the refresh is skipped
            // when none is returned.
            m_horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as CUserHorse;
            if (m_horseInfo != null)
            {
                Refresh(m_horseInfo.V_HorseCurCfg);
            }
        }

        void OnHorseSkillChange(params object[] parg)
        {
            InitSkillItem();
        }

        /// <summary>
        /// Opens the skill tips window and, once it is available, fills it from the
        /// HorseSkillPanelItem on the clicked cell. go must carry that component.
        /// </summary>
        public void F_ShowSkillTips(GameObject go)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.HorseSkillTips, true, v =>
            {
                var win = v as WinHorseSkillTips;

                HorseSkillPanelItem widget = go.GetComponent<HorseSkillPanelItem>();
                win.F_Refresh(widget, false);
            });
        }

        void F_SetHorseLayer(int layer, int level)
        {
            // A layer of 0 or less leaves the title and tier text untouched. Otherwise the title
            // sprite becomes zuoqi plus the layer (layer 3 selects zuoqi3) at its pixel size. The
            // tier label gets the localized prefix, a line break and the level formatted by
            // F_Num2CNStringWithLineFeeding.
            if (layer > 0)
            {
                m_qualityDescObj.SetActive(true);
                string temp1 = Localization.Get("design_horse_extra_desc1");
                string temp2 = Localization.Get("horse_PanelHorse_desc6")+"\n" + MU.Common.Util.F_Num2CNStringWithLineFeeding(level);

                if (m_layerTxt != null)
                {
                    m_layerTxt.text = temp2;
                }

                m_sprite_name.spriteName = string.Format("zuoqi{0}", layer);
                m_sprite_name.MakePixelPerfect();
            }
        }


        private void F_ShowHorseSkillWin()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorseSkill);
        }

        /// <summary>
        /// Nothing is sent unless V_CurrentMapCannotRide is true. The request flips the ride state:
        /// it sends 0 while riding and 1 when not.
        /// </summary>
        void RideHorse()
        {
            //是否能骑乘
            if (!SceneMgr.GetInstance().V_CurrentMapCannotRide)
            {
                return;
            }



            //骑乘状态变化通知是服务器完成的,等回包后,再做客户端处理
            BattleMgr.GetInstance().V_HorseNetLogic.F_RequChangeHorseState(m_horseInfo.V_IsRideState ? 0 : 1);
        }


        public void OnShowHorseAttrItem()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorseItemInfo);
        }
    }
}
