/*
 * Drives the panel where the player unlocks and upgrades one of several weapon types by feeding
 * materials into it, with one tab per type. Start builds static per-type text, one model wrapper
 * per tab and the click handlers, then selects a starting tab. Each refresh goes through
 * refreshData, which reads the type's saved data, quality configs and bag counts into fields, and
 * then refreshUI, which draws the state page, attributes, materials, model and skills from those
 * fields. Ring-model events and bag changes trigger a new refresh. An upgrade reply starts a
 * roughly two-second progress-bar animation that Update advances, and Update refreshes everything
 * again once it reaches its target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.MVC;
using MU.Define;
using MU.Data.Config;
using Core.Panel;
using Core.Timer;
using MU.Manager;
using MU.Scence.Battle;
using MU.Ring;
using MU.Skill;
using MU.Base;
using MU.Base.Ring;
using MU.Bag;
using MU.Property;
using MU.Common;
using MU.Tool;
using MU.UI.Base;

namespace MU.UI.Ring
{
    public class PanelDiamond : BaseTabPanel
    {
        [SerializeField] private UIGroup m_tab;
        [SerializeField] private UIState m_state;
        [SerializeField] private UIButton m_funcBtn;
        [SerializeField] private UILabel m_funBtnLabel;

        //中间进度区域
        [Header("中间进度区域")]
        [SerializeField] private UILabel m_progress;
        [SerializeField] private UIProgressBar m_progressBar;
        [SerializeField] private UILabel m_progressDescLabel;
        [SerializeField] private UILabel m_dynamicLabel;

        //中间解锁进度区域
        [Header("中间解锁进度区域")]
        [SerializeField] private List<UnlockProgress> m_unlockList;
        [SerializeField] private UILabel m_unlockProgLabel;

        //右上角解锁属性区域
        [Header("右上角解锁属性区域")]
        [SerializeField] private UILabel m_unlockDescLabel;
        [SerializeField] private UIAttriItem[] m_unlockAreaAttrs;

        //右上角满级属性区域
        [Header("右上角满级属性区域")]
        [SerializeField] private UILabel m_maxAreaLabel;
        [SerializeField] private UIAttriItem[] m_maxAreaAttrs;

        //右上角进阶属性区域
        [Header("右上角进阶属性区域")]
        [SerializeField]
        private UILabel m_nameLabel3;   //属性区域下方的武器名称
        [SerializeField] private UIAttriItem[] m_normalAreaAttrs;

        //右下角材料区域
        [Header("右下角材料区域")]
        [SerializeField] private UILabel m_itemDescLabel;
        [SerializeField] private UIMaterialItem[] m_materialItems; //材料物品
        [SerializeField] private UILabel m_ItemNameLabel;
        [SerializeField] private UILabel m_leftNumLabel;

        //中间模型区域
        [Header("中间模型区域")]
        [SerializeField] private GameObject m_ringRoot;
        [SerializeField] private UISprite m_back;
        [SerializeField] private TouchRotate m_touchRotate;

        //技能
        [Header("技能")]
        [SerializeField] private GameObject m_skillRootSlot;
        [SerializeField] private List<DiamondSkillItem> m_skillItemInfo;

        //相关特效
        [Header("相关特效")]
        [SerializeField] private GameObject m_unlockEffect; //解锁特效
        [SerializeField] private GameObject m_swallowEffect;
        [SerializeField] private GameObject m_upgradeEffect;
        [SerializeField] private List<GameObject> m_baptizeEffList;

        /// <summary>
        /// Static text and model name per type, indexed by the same type number as the tabs,
        /// m_models, m_unlockList and the ring model's diamond dictionary.
        /// </summary>
        private List<TypeData> m_typeDatas = new List<TypeData>();
        /// <summary>
        /// Index of the selected type, shared by every refresh step, by Update and by the server
        /// requests.
        /// </summary>
        private int m_currentType;

        /// <summary>
        /// Which page m_state shows: unlock while quality is 0, maxLv when no config exists for the
        /// next quality, normal otherwise.
        /// </summary>
        private enState m_curState;
        private DiamondData m_currentDiamond;
        private TypeData m_curTypeData;
        /// <summary>
        /// Index (0 to 2) of the selected material within m_itemList and m_itemNums.
        /// </summary>
        private int m_currentSel;
        /// <summary>
        /// Up to three material item configs for the current type, looked up by the current
        /// quality's effect type in refreshData.
        /// </summary>
        private List<CItem> m_itemList;
        /// <summary>
        /// Owned counts for the three material slots, always three entries, with 0 for slots that
        /// have no item config.
        /// </summary>
        private List<int> m_itemNums = new List<int>();
        /// <summary>
        /// One lazily loaded model per tab, indexed by type.
        /// </summary>
        private List<SimpleModelWrap> m_models = new List<SimpleModelWrap>();
        private float m_angle;
        /// <summary>
        /// True when the type is still sealed but its exp has reached the threshold, so the
        /// function button asks to remove the seal instead of consuming a material.
        /// </summary>
        private bool m_isToRelease;

        public enum enState
        {
            unlock,
            normal,
            maxLv
        }

        /// <summary>
        /// Unbinds exactly the handlers Start bound, using the same bag model name prefix, so no
        /// callback reaches a destroyed panel, then releases the loaded models.
        /// </summary>
        protected override void OnDestroy()
        {
            // Event
            UnBindModel(EM_DiamondModelMsg.Diamond, onDiamondChange);
            UnBindModel(EM_DiamondModelMsg.Baptize, onDiamondBaptize);
            UnBindModel(EM_DiamondModelMsg.UnlockSkill, onUnlockSkill);
            string modelName = MU.Bag.BagMgr.GetInstance().V_BagModel.GetModelName();
            MU.Bag.BagMgr.GetInstance().V_BagModel.RemoveEventHandler(modelName + EM_BagEventType.ChangeBagItem, getItem);
            MU.Bag.BagMgr.GetInstance().V_BagModel.RemoveEventHandler(modelName + EM_BagEventType.AddBagItem, getItem);
            // Data ref
            if (m_itemList != null)
                m_itemList.Clear();
            // Clean mem
            foreach (var model in m_models)
                model.Clear();
            base.OnDestroy();
        }

        /// <summary>
        /// Hides every model and the unlock effect while the panel is inactive; OnEnable shows only
        /// the current type's model again.
        /// </summary>
        private void OnDisable()
        {
            foreach (var model in m_models)
            {
                model.SetActive(false);
            }
            if (m_unlockEffect)
                m_unlockEffect.SetActive(false);
        }

        private void OnEnable()
        {
            // m_models is empty until Start has run, so an enable before Start has nothing to
            // show.
            if (m_models.Count == 0)
                return;
            m_models[m_currentType].SetActive(true);
        }
        /// <summary>
        /// Init has to run before BindModel, and m_models has to be filled before the final SetSel,
        /// because the tab handler's refresh indexes m_models by type.
        /// </summary>
        void Start()
        {
            this.Init(RingMgr.GetInstance().v_model);
            // Event
            BindModel(EM_DiamondModelMsg.Diamond, onDiamondChange);
            BindModel(EM_DiamondModelMsg.Baptize, onDiamondBaptize);
            BindModel(EM_DiamondModelMsg.UnlockSkill, onUnlockSkill);
            string modelName = MU.Bag.BagMgr.GetInstance().V_BagModel.GetModelName();
            MU.Bag.BagMgr.GetInstance().V_BagModel.AddEventHandler(modelName + EM_BagEventType.ChangeBagItem, getItem);
            MU.Bag.BagMgr.GetInstance().V_BagModel.AddEventHandler(modelName + EM_BagEventType.AddBagItem, getItem);
            // Data
            m_typeDatas.Clear();
            m_typeDatas.Add(new TypeData(Localization.Get("magic_ring_unlock4"), "magic_sword",
                Localization.Get("magic_ring_nameText3"), Localization.Get("design_diamond_weapon_desc3")));
            m_typeDatas.Add(new TypeData(Localization.Get("magic_ring_unlock3"), "magic_dagger",
                Localization.Get("magic_ring_nameText2"), Localization.Get("design_diamond_weapon_desc2")));
            m_typeDatas.Add(new TypeData(Localization.Get("magic_ring_unlock2"), "magic_armor",
                Localization.Get("magic_ring_nameText1"), Localization.Get("design_diamond_weapon_desc1")));
            m_typeDatas.Add(new TypeData(Localization.Get("magic_ring_unlock8"), "magic_sickle",
                Localization.Get("magic_ring_nameText4"), Localization.Get("design_diamond_weapon_desc4")));
            m_models.Clear();
            for (int i = 0; i < m_tab.Count; i++)
            {
                m_models.Add(new SimpleModelWrap());
            }
            initDynamicLabel();
            // Init tab
            int firstSel = -1;
            // Picks the first tab whose type reports a dot; the firstSel check makes later matches
            // skip. Example: dots on types 1 and 3 give firstSel 1. With no dot anywhere, type 2
            // is selected.
            for (int i = 0; i < m_tab.Count; i++)
            {
                if (firstSel != -1 || !RingMgr.GetInstance().v_model.F_IsShowDotByType(i))
                    continue;
                firstSel = i;
            }
            m_currentType = firstSel == -1 ? 2 : firstSel;
            // On every tab switch, stop any running exp animation so its values do not carry over
            // to the new type, then reload the data before choosing a material.
            m_tab.AddSel((int idx) =>
            {
                m_isPlaying = false;
                m_currentType = idx;
                refreshData();
                m_currentSel = 0;
                // Selects the last of the three slots that has a non-zero count, or slot 0 if none
                // has any. Example: counts [2, 0, 5] select slot 2.
                for(int i = 0; i < m_itemNums.Count && i <3; ++i)
                {
                    if (m_itemNums[i] > 0)
                    {
                        m_currentSel = i;
                    }
                }
                refreshUI();
            }, true);
            // Material items
            for (int i = 0; i < m_materialItems.Length; i++)
            {
                // Copies the loop index so each click handler keeps its own slot number.
                int idx = i;
                EventDelegate.Add(m_materialItems[i].btn.onClick, () =>
                {
                    // Clicking the slot that is already selected shows where to obtain the item;
                    // clicking any other slot only moves the selection and redraws the material
                    // area.
                    if (m_currentSel == idx)
                    {
                        if (m_itemList != null && m_itemList[m_currentSel] != null)
                        {
                            UtilTip.F_ShowTip(new CPackItem(m_itemList[m_currentSel]), EM_ItemTipType.WaysForAchieving);
                        }
                    }
                    else
                    {
                        m_currentSel = idx;
                        refreshItemArea();
                    }
                });
            }
            // Skill item
            for (int i = 0; i < m_skillItemInfo.Count; i++)
            {
                int idx = i;
                // The skill item and the current type's skill tip are stored on the shared ring
                // model before the tips window opens.
                UIEventListener.Get(m_skillItemInfo[i].Object).onClick += delegate (GameObject go)
                {
                    RingMgr.GetInstance().v_model.DiamondSkillItemModel = m_skillItemInfo[idx];
                    RingMgr.GetInstance().v_model.DiamondSkillTips = m_curTypeData.V_unlockSkillTip;
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinDiamondSkillTips);
                };
            }
            // Func button
            EventDelegate.Add(m_funcBtn.onClick, onFunClick);
            // Go
            m_tab.SetSel(m_currentType);
        }

        /// <summary>
        /// Turns off the tweens on the template label and hides it; onDiamondBaptize plays copies
        /// of it instead of the template.
        /// </summary>
        private void initDynamicLabel()
        {
            TweenPosition tPos = m_dynamicLabel.GetComponent<TweenPosition>();
            TweenAlpha tAlpha = m_dynamicLabel.GetComponent<TweenAlpha>();
            tPos.enabled = false;
            tAlpha.enabled = false;

            m_dynamicLabel.alpha = 0;
        }

        private void refreshAll()
        {
            refreshData();
            refreshUI();
        }

        /// <summary>
        /// Clears both references first, so refreshUI stops early if the type has no saved data or
        /// no static entry.
        /// </summary>
        private void refreshData()
        {
            m_currentDiamond = null;
            m_curTypeData = null;
            Dictionary<int, DiamondData> allData = RingMgr.GetInstance().v_model.v_diamonds;
            if (!allData.ContainsKey(m_currentType))
            {
                Debuger.LogError("未知的神兵类型:" + m_currentType);
                return;
            }
            if (m_currentType >= m_typeDatas.Count)
            {
                Debuger.LogError("界面类未配置静态数据的神兵类型:" + m_currentType);
                return;
            }
            // Refresh data
            m_currentDiamond = allData[m_currentType];
            m_curTypeData = m_typeDatas[m_currentType];
            var curQuality = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, m_currentDiamond.v_quality);
            var nextQuality = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, m_currentDiamond.v_quality + 1);
            // Quality 0 means not yet unlocked. Otherwise, a missing config for quality + 1 means
            // the top quality has been reached.
            m_curState = m_currentDiamond.v_quality == 0 ? enState.unlock : nextQuality == null ? enState.maxLv : enState.normal;
            // Materail items
            m_itemList = DBMgr.GetInstance().V_ItemConfigDB.GetItemByEffect(curQuality.q_effect_type);
            m_itemNums.Clear();
            // Pads to exactly three counts, so m_itemNums[m_currentSel] stays valid even when
            // fewer than three items are configured.
            for (int i = 0; i < 3; i++)
            {
                m_itemNums.Add(i < m_itemList.Count ? MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_itemList[i].q_id) : 0);
            }
        }

        /// <summary>
        /// Draws the whole panel for the current type from the fields refreshData set, then updates
        /// the function-open red dot and the global value from the ring model's overall dot state.
        /// </summary>
        private void refreshUI()
        {
            refreshTab();
            if (m_currentDiamond == null || m_curTypeData == null)
                return;
            var quality = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, m_currentDiamond.v_quality);
            var nextQuality = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, m_currentDiamond.v_quality + 1);
            // 状态UI
            m_state.F_SetState((int)m_curState, false);
            // 进度UI
            m_progressDescLabel.text = m_curState == enState.unlock ? Localization.Get("magic_ring_unlock1") : Localization.Get("magic_ring_unlock5");
            // The text clamps exp to the requirement, for example 130 of 100 reads "100/100",
            // while the bar gets the raw ratio.
            m_progress.text = Mathf.Min(m_currentDiamond.v_exp, quality.q_exp) + "/" + quality.q_exp;
            setProgressValue((float)m_currentDiamond.v_exp / quality.q_exp);
            // 按钮UI
            setBtnEnable(m_curState != enState.maxLv, m_funcBtn, m_funBtnLabel);
            m_isToRelease = false;
            // A sealed type whose exp has reached the requirement turns the button into the unseal
            // action, which onFunClick checks through m_isToRelease.
            if (m_currentDiamond.v_quality == 0 && m_currentDiamond.v_exp >= quality.q_exp)
            {
                m_isToRelease = true;
                m_funBtnLabel.text = Localization.Get("magic_ring_unlock6");
            }
            else if (m_currentDiamond.v_quality == 0)
            {
                m_funBtnLabel.text = Localization.Get("magic_ring_btnText2");
            }
            else
            {
                m_funBtnLabel.text = Localization.Get("magic_ring_btnText3");
            }
            // 属性UI
            UIAttriItem[] attriItems = null;
            CAttriList curAttrs = quality.F_GetAttriList();
            CAttriList nextAttrs = nextQuality == null ? null : nextQuality.F_GetAttriList();
            // Each state writes into its own set of attribute slots. In the unlock state the next
            // quality's attributes are shown as the current ones, with no comparison values.
            if (m_curState == enState.unlock)
            {
                m_unlockDescLabel.text = m_curTypeData.V_unlockText;
                attriItems = m_unlockAreaAttrs;
                // 将属性往后移一位
                curAttrs = nextAttrs;
                nextAttrs = null;
            }
            else if (m_curState == enState.normal)
            {
                m_nameLabel3.text = m_curTypeData.V_name;
                attriItems = m_normalAreaAttrs;
            }
            else if (m_curState == enState.maxLv)
            {
                m_maxAreaLabel.text = m_curTypeData.V_name;
                attriItems = m_maxAreaAttrs;
            }
            // Slots beyond the length of the attribute list get null, so extra slots are set
            // empty.
            for (int i = 0; i < attriItems.Length; i++)
            {
                UIAttriItem item = attriItems[i];
                CAttri curAttr = curAttrs != null && i < curAttrs.V_attris.Count ? curAttrs.V_attris[i] : null;
                CAttri nextAttr = nextAttrs != null && i < nextAttrs.V_attris.Count ? nextAttrs.V_attris[i] : null;
                item.Set(curAttr, nextAttr);
            }
            // 材料UI
            refreshItemArea();
            
            // 模型UI
            refreshModelArea();
            refreshSkillArea();

            // The dot state is written to the function-open tip and also stored as a global value
            // in text form.
            bool showDot = RingMgr.GetInstance().v_model.F_IsShowDot();
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.GodWeapon, showDot);
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.GodRebuild, showDot.ToString());
        }

        /// <summary>
        /// Hides any tab whose type has no data entry or a null one. Visible tabs show their
        /// quality and their own dot.
        /// </summary>
        private void refreshTab()
        {
            Dictionary<int, DiamondData> allData = RingMgr.GetInstance().v_model.v_diamonds;
            for (int i = 0; i < m_tab.Count; i++)
            {
                DiamondBtn btn = m_tab.Get<DiamondBtn>(i);
                DiamondData data = null;
                if (!allData.TryGetValue(i, out data) || data == null)
                {
                    btn.gameObject.SetActive(false);
                    continue;
                }
                btn.gameObject.SetActive(true); // 如果已经解锁或者解锁等级达到才显示该神兵
                btn.F_SetQuality(data.v_quality);
                btn.V_dot.SetActive(RingMgr.GetInstance().v_model.F_IsShowDotByType(i));
            }
        }

        /// <summary>
        /// Hides every model first, so only the current type's model can end up visible.
        /// </summary>
        private void refreshModelArea()
        {
            foreach (var modelWrap in m_models)
            {
                modelWrap.SetActive(false);
            }
            // Sealed types show no model, only the unlock-progress object whose index matches the
            // current type.
            if (m_curState == enState.unlock)
            {
                for (int i = 0; i < m_unlockList.Count; i++)
                {
                    m_unlockList[i].gameObject.SetActive(m_currentType == i);
                }
                return;
            }
            // 普通神兵和进阶满的神兵显示模型
            string modelName = m_curTypeData.V_modelName;
            SimpleModelWrap simpleModel = m_models[m_currentType];
            // A load in progress will call this method again from its callback, so nothing is done
            // now.
            if (simpleModel.State == SimpleModelWrap.enState.loading)
                return;
            if (simpleModel.State == SimpleModelWrap.enState.unload)
            {
                // Asynchronous load. When it finishes the callback places, parents and scales the
                // model, then calls this method again, which now takes the loaded branch below.
                simpleModel.Load(modelName, (model2) =>
                {
                    if (model2 == null)
                        return;
                    // Unity's null check on this is true once the panel has been destroyed, so the
                    // newly loaded model is released rather than attached.
                    if (this == null)
                    {
                        model2.Clear();
                        return;
                    }
                    GameObject modelObj = model2.Model;
                    if (modelObj != null)
                    {
                        if (modelName== "magic_dagger")
                            modelObj.transform.position = m_ringRoot.transform.position + new Vector3(0, 0.1f, 0);
                        else
                            modelObj.transform.position = m_ringRoot.transform.position;
                        modelObj.transform.parent = this.transform;
                        modelObj.transform.localScale = Vector3.one * 360;
                    }
                    // Hooks the background's render callback so onBgRender can draw the model's
                    // meshes after the background.
                    m_back.onRender += onBgRender;
                    refreshModelArea();
                });
                return;
            }
            // 控制模型交互
            simpleModel.SetActive(base.gameObject.activeSelf);
            GameObject model = simpleModel.Model;
            if (model != null)
            {
                m_touchRotate.F_SetCurTarget(model);
                model.transform.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// Sets whether the button can be clicked and switches the label text and outline colors
        /// between an enabled pair and a disabled pair.
        /// </summary>
        private void setBtnEnable(bool pIsEnable, UIButton btn, UILabel label)
        {
            btn.isEnabled = pIsEnable;
            label.color = pIsEnable ? new Color32(255, 247, 216, 255) : new Color32(191, 191, 191, 255);
            label.effectColor = pIsEnable ? new Color32(0, 91, 11, 255) : new Color32(69, 69, 69, 255);
        }

        /// <summary>
        /// True while Update animates the bar after an upgrade. Normal refreshes are then ignored
        /// by setProgressValue so they do not override the animation.
        /// </summary>
        private bool m_isPlaying;
        private void setProgressValue(float value, bool isForce = false)
        {
            // Only Update passes isForce, so during an animation it is the only caller that can
            // move the bar.
            if (m_isPlaying && !isForce)
                return;
            m_progressBar.value = value;
            if (m_unlockProgLabel.gameObject.activeInHierarchy)
            {
                // Clamped to 100 percent and truncated, for example 0.456 shows "45%" and 1.3
                // shows "100%".
                m_unlockProgLabel.text = (int)(100 * Mathf.Min(value, 1)) + "%";
                if (m_unlockList[m_currentType])
                    m_unlockList[m_currentType].F_SetProgress(Mathf.Min(value, 1));
            }
        }

        /// <summary>
        /// Redraws the three material slots from m_itemList and m_itemNums, then the name and
        /// ownership limit of the selected one. It stops with an error unless exactly three items
        /// are configured.
        /// </summary>
        private void refreshItemArea(params object[] pParam)
        {
            if (m_itemList.Count != 3)
            {
                Debuger.LogError("神兵的材料类型必须为三种，请检查配置");
                return;
            }
            // Set icons
            for (int i = 0; i < m_materialItems.Length; i++)
            {
                UIMaterialItem item = m_materialItems[i];
                int ownedCount = m_itemNums[i];
                CItem itemDef = m_itemList[i];
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, itemDef.q_item_icon);
                int quality = UtilItem.F_GetItemRealQuality(itemDef);
                // A zero count is wrapped in NGUI color markup; other counts are shown as plain
                // numbers.
                item.num.text = ownedCount == 0 ? "[ff0000]" + ownedCount + "[-]" : string.Empty + ownedCount;
                AtlasHelper.GetInstance().F_ChangeImageAtlas(item.icon, iconPath);
                if (quality > 1)
                {
                    item.quality.spriteName = UtilItem.F_GetItemQualitySprName(quality);
                    item.quality.gameObject.SetActive(true);
                }
                else
                {
                    item.quality.gameObject.SetActive(false);
                }
                // The mask marks the selected slot; onDiamondBaptize also uses it as the parent
                // for the material effect.
                item.mask.SetActive(i == m_currentSel);
            }
            // Set text
            CItem curItem = m_itemList[m_currentSel];
            m_itemDescLabel.text = m_curState == enState.unlock ? Localization.Get("magic_ring_unlock7") : Localization.Get("magic_ring_quality2");
            m_ItemNameLabel.text = string.Format(Localization.Get("magic_ring_desc5"), curItem.q_name);
            // The limit is the part of q_item_limit before the first underscore, or "0" when the
            // field is empty.
            string limitNum = string.IsNullOrEmpty(curItem.q_item_limit) ? "0" : curItem.q_item_limit.Split('_')[0];
            int ownNum = BagMgr.GetInstance().V_BagModel.F_GetBagLimitById(curItem.q_id);
            m_leftNumLabel.text = ownNum + "/" + limitNum;
            // The label color depends on whether the bag value for this item is below that limit.
            m_leftNumLabel.color = ownNum < int.Parse(limitNum) ? new Color32(30, 255, 0, 255) : new Color32(255, 0, 0, 255);
        }

        /// <summary>
        /// Bag change and add events reload all data, so material counts and the button stay up to
        /// date.
        /// </summary>
        private void getItem(params object[] pParam)
        {
            refreshAll();
        }

        /// <summary>
        /// Without the selected material, and with no unseal pending, the click only shows
        /// information. Otherwise it sends either an unseal request or an upgrade request that uses
        /// the selected material.
        /// </summary>
        private void onFunClick()
        {
            bool isLack = m_itemNums[m_currentSel] == 0;
            if (isLack && !m_isToRelease)
            {
                if (m_itemList != null && m_itemList[m_currentSel] != null)
                {
                    // 个数已达上限也不让弹窗
                    CItem cItem = m_itemList[m_currentSel];
                    int limitNum = int.Parse(string.IsNullOrEmpty(cItem.q_item_limit) ? "0" : cItem.q_item_limit.Split('_')[0]);
                    int ownNum = BagMgr.GetInstance().V_BagModel.F_GetBagLimitById(cItem.q_id);
                    // A limit of 0 never blocks. Once the bag value for the item reaches a
                    // positive limit, a system message is shown with the item name put into its
                    // placeholder, instead of the acquisition tip.
                    if (limitNum > 0 && ownNum >= limitNum)
                    {
                        var tmsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999033);
                        if (tmsg != null)
                        {
                            object[] tmsgParams = new object[] { tmsg.q_system_message.Replace("[#s1]", cItem.q_name) };
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tmsgParams);
                        }
                        return;
                    }
                    UtilTip.F_ShowTip(new CPackItem(m_itemList[m_currentSel]), EM_ItemTipType.WaysForAchieving);
                }
            }
            else
            {
                // 解除封印时针对当前选中的神兵m_currentType
                if (m_isToRelease)
                {
                    RingMgr.GetInstance().v_diamond.F_ReqRemoveSeal(m_currentType);
                    m_isToRelease = false;
                }
                else
                {
                    // Checks that the selection has a matching item before using its id in the
                    // upgrade request.
                    if (m_itemList != null && m_itemList.Count > m_currentSel)
                    {
                        RingMgr.GetInstance().v_diamond.F_ReqBaptize(m_currentType, m_itemList[m_currentSel].q_id);
                    }
                }
            }
        }

        /// <summary>
        /// An argument carries the type that was just unlocked. That case plays the unlock effect,
        /// blocks input with a mask window, then refreshes and closes the mask after one second.
        /// Without an argument the panel only refreshes.
        /// </summary>
        private void onDiamondChange(params object[] pArgs)
        {
            if (pArgs.Length > 0)
            {
                int modelType = (int)pArgs[0];
                m_unlockEffect.transform.position = m_unlockList[modelType].F_GetUnlockPos();
                // Deactivating before the delayed reactivation 100 ms later makes the effect start
                // again from its new position.
                m_unlockEffect.SetActive(false);
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinUIMask, false, mask =>
                {
                    WinUIMask unlockMask = mask as WinUIMask;
                    if (unlockMask != null)
                    {
                        TimerHeap.AddTimer(1000, 0, () =>
                        {
                            // The timers can fire after the panel is destroyed; Unity's bool check
                            // on this skips the work then.
                            if (this)
                            {
                                refreshAll();
                                UIManager.GetInstance().F_CloseWin(EM_WinType.WinUIMask);
                            }
                        });
                    }
                }, true, false, false);
                TimerHeap.AddTimer(100, 0, () =>
                {
                    if(this)
                        m_unlockEffect.SetActive(true);
                });
            }
            else
            {
                refreshAll();
            }
        }

        //兵灵技能触发
        private void onUnlockSkill(params object[] pArgs)
        {
            if (pArgs == null || pArgs.Length == 0)
                return;

            int skillId = (int)pArgs[0];    //兵灵技能触发
            for (int i = 0; i < m_skillItemInfo.Count; i++)
            {
                if (m_skillItemInfo[i].DiamondQuality.q_skill == skillId)
                {
                    PlaySkillEffect(m_skillItemInfo[i]);
                    m_skillItemInfo[i].SetLock(false);
                }
            }

            SkillMgr.GetInstance().F_OpenDelaySkill();
        }

        /// <summary>
        /// Expects four ints: exp before, exp after, quality before and quality after. It shows a
        /// floating exp gain, a material effect and a sound, and sets up the bar animation that
        /// Update runs.
        /// </summary>
        private void onDiamondBaptize(params object[] pArgs)
        {
            if (pArgs == null || pArgs.Length != 4)
                return;
            // m_toLevelUp is still set when a new result arrives while the last animation had a
            // level boundary ahead of it. That level-up effect is played here, because the new
            // animation starts from the new values.
            if (m_toLevelUp)
            {
                m_toLevelUp = false;
                GameObject eff = NGUITools.AddChild(m_upgradeEffect.transform.parent.gameObject, m_upgradeEffect.gameObject);
                if(eff != null)
                {
                    eff.transform.localPosition = m_upgradeEffect.transform.localPosition;
                    eff.SetActive(true);
                    TimerHeap.AddTimer(5000, 0, () =>
                    {
                        if(this)
                            GameObject.Destroy(eff);
                    });
                }
            }
            {
                int fromValue = (int)pArgs[0];
                int toValue = (int)pArgs[1];
                int fromLv = (int)pArgs[2];
                int toLv = (int)pArgs[3];
                // 设置动态经验label
                int dynamicValue = 0;
                // Same quality: progress runs within one bar, capped at 0.98 so the integer part
                // stays 0. Then Update spawns no level-up effect and the bar does not wrap to 0.
                // Example: 20 to 50 of 100 gives 0.2 to 0.5 and a gain of 30.
                if (fromLv == toLv)
                {
                    dynamicValue = toValue - fromValue;
                    var attrList = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, fromLv);
                    m_fromProValue = (float)fromValue / attrList.q_exp;
                    m_toProValue = Mathf.Min((float)toValue / attrList.q_exp, 0.98f);
                }
                else if (toLv > fromLv)
                {
                    var attrList = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, fromLv);
                    int leftValue = attrList.q_exp - fromValue;
                    m_fromProValue = (float)fromValue / attrList.q_exp;
                    m_toProValue = 1;
                    dynamicValue += leftValue;
                    for (int i = fromLv + 1; i < toLv; i++)
                    {
                        attrList = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, i);
                        dynamicValue += attrList.q_exp;
                        m_toProValue += 1;
                    }
                    // 最后一级的情况要特殊处理
                    attrList = DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(m_currentType, toLv);
                    m_toProValue += (float)toValue / attrList.q_exp;
                    dynamicValue += toValue;
                }
                // The full span to cover. Update adds half of it per second, so any animation
                // lasts about two seconds.
                m_rule = m_toProValue - m_fromProValue;
                m_isPlaying = true;
                // A fresh copy of the hidden template label floats the gain text, and it is
                // destroyed once its position tween has finished.
                GameObject labelObj = NGUITools.AddChild(m_dynamicLabel.transform.parent.gameObject, m_dynamicLabel.gameObject);
                labelObj.gameObject.SetActive(true);
                UILabel label = labelObj.GetComponent<UILabel>();
                label.text = string.Format(Localization.Get("magic_ring_quality4"), dynamicValue);
                TweenPosition tPos = label.GetComponent<TweenPosition>();
                TweenAlpha tAlpha = label.GetComponent<TweenAlpha>();
                if (tPos != null && tAlpha != null)
                {
                    tPos.ResetToBeginning();
                    tPos.PlayForward();
                    tAlpha.ResetToBeginning();
                    tAlpha.PlayForward();
                    TimerHeap.AddTimer((uint)(1000 * tPos.duration), 0, () =>
                    {
                        if(this)
                            GameObject.Destroy(labelObj);
                    });
                }
                GameObject upgradeMask = m_materialItems[m_currentSel].mask;
                // The effect is chosen by the selected slot index and attached under that slot's
                // mask, then destroyed after three seconds.
                GameObject bapEffect = NGUITools.AddChild(upgradeMask, m_baptizeEffList[m_currentSel]);
                bapEffect.SetActive(true);
                TimerHeap.AddTimer(3000, 0, () =>
                {
                    if(this)
                        GameObject.Destroy(bapEffect);
                });
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.CommomComplete);
            }
        }
        /// <summary>
        /// Span of the bar animation, in bars.
        /// </summary>
        float m_rule;
        /// <summary>
        /// Current animated position in bars. The integer part counts levels passed and the
        /// fractional part is what the bar shows.
        /// </summary>
        float m_fromProValue;
        float m_toProValue;
        /// <summary>
        /// True while the animation still has at least one level boundary ahead of it.
        /// </summary>
        bool m_toLevelUp;

        /// <summary>
        /// Puts every mesh of the current model one render queue slot above the background
        /// material, so it draws in front of it.
        /// </summary>
        private void onBgRender(Material mat)
        {
            GameObject model = m_models[m_currentType].Model;
            if (model != null)
            {
                foreach (var render in model.GetComponentsInChildren<MeshRenderer>())
                {
                    render.material.renderQueue = mat.renderQueue + 1;
                }
            }
        }

        void Update()
        {
            // Moves the animated position on each frame. Each time its integer part goes up, a
            // level boundary has been crossed and a copy of the upgrade effect plays for five
            // seconds.
            if (m_isPlaying)
            {
                float lastValue = m_fromProValue;
                m_fromProValue += m_rule * Time.deltaTime / 2;
                if ((int)m_fromProValue - (int)lastValue > 0)
                {
                    GameObject eff = NGUITools.AddChild(m_upgradeEffect.transform.parent.gameObject, m_upgradeEffect.gameObject);
                    if(eff != null)
                    {
                        eff.transform.localPosition = m_upgradeEffect.transform.localPosition;
                        eff.SetActive(true);
                        TimerHeap.AddTimer(5000, 0, () =>
                        {
                            if(this)
                                GameObject.Destroy(eff);
                        });
                    }
                }
                // At the target the animation stops and a full refresh replaces the animated value
                // with the real data.
                if (m_fromProValue >= m_toProValue)
                {
                    m_fromProValue = m_toProValue;
                    m_isPlaying = false;
                    m_toLevelUp = false;
                    refreshAll();
                }
                if (m_isPlaying)
                {
                    // A boundary is still ahead when the remaining distance is larger than the
                    // target's fractional part. Example: to 2.1 and from 1.5 leaves 0.6, which is
                    // more than 0.1, so it is true.
                    m_toLevelUp = m_toProValue - m_fromProValue > m_toProValue - ((int)m_toProValue);
                    // Passing the fraction only makes the bar wrap from full to empty at each
                    // level.
                    setProgressValue(m_fromProValue % 1, true);
                }
            }
            // Turns the current model by one degree per frame, so speed depends on frame rate.
            // This replaces the identity rotation that refreshModelArea sets.
            m_angle += 1;
            GameObject model = m_models[m_currentType].Model;
            if (model != null)
            {
                model.transform.localRotation = Quaternion.Euler(0, m_angle, 0);
            }
        }

        /// <summary>
        /// Shows one skill item for each skill config of the current type and hides unused items,
        /// or hides the whole skill area when the type has none.
        /// </summary>
        private void refreshSkillArea()
        {
            CDiamondQuality[] curSkills = RingMgr.GetInstance().v_model.GetDiamondSkillByType(m_currentType);

            if (curSkills == null || curSkills.Length == 0)
            {
                m_skillRootSlot.SetActive(false);
                return;
            }
            else
                m_skillRootSlot.SetActive(true);
            for (int i = 0; i < m_skillItemInfo.Count; ++i)
            {
                CDiamondQuality data = i < curSkills.Length ? curSkills[i] : null;

                DiamondSkillItem item = m_skillItemInfo[i];
                if (data == null)
                {
                    item.Object.SetActive(false);
                    continue;
                }
                else
                    item.Object.SetActive(true);

                // A skill counts as locked while the type's current quality is below the quality
                // that skill requires.
                item.Refresh(data, data.q_skill, m_currentDiamond.v_quality < data.q_quality);
            }
        }

        /// <summary>
        /// Each item's effect plays only once: it is destroyed five seconds later and the reference
        /// is cleared, so later calls do nothing.
        /// </summary>
        private void PlaySkillEffect(DiamondSkillItem item)
        {
            if (item.Effect != null)
            {
                item.Effect.SetActive(true);
                GameObject.Destroy(item.Effect, 5f);
                item.Effect = null;
            }
        }
    }
}
