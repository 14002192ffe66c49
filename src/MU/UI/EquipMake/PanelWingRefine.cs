/*
 * Shows the equipped wing on the wing refine tab and sends refine requests for it. RefreshWingIcon
 * is the central refresh: it reads the worn wing, then RefreshInfo fills the model view, material
 * slots and per-stat labels, and RefreshQuality plays a level-up effect when the quality rises. It
 * runs on Start, on every wing equip change and from F_Refresh. m_ItemId holds the current wing's
 * ID for the refine button; 0 means no wing is worn. Each stat setter returns whether that stat
 * has reached its cap, and those results are combined into the all-full state.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using UnityEngine;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;

namespace MU.UI.EquipMake
{
    /// <summary>
    /// Start must run before the equip-change event can reach this panel, because Start is where
    /// the handler is bound.
    /// </summary>
    public class PanelWingRefine : BaseTabPanel
    {

        [SerializeField] private UIButton m_AddBtn;
        [SerializeField] private WingRefineItemIcon m_CurIcon;

        /// <summary>
        /// Material slots, filled in the same order as the entries of the refine config's q_consume
        /// string. They must be at least as many as those entries.
        /// </summary>
        [SerializeField] private List<EquipMakeCastItem> m_CastItems = new List<EquipMakeCastItem>();

        [SerializeField] private UIButton m_RefineBtn;
        [SerializeField] private UISprite m_RefineBtnBg;
        [SerializeField] private UILabel m_RefineBtnLabel;

        [SerializeField] private UILabel m_AttDescLabel;
        [SerializeField] private UILabel m_AttLabel;
        [SerializeField] private UILabel m_HPLabel;
        [SerializeField] private UILabel m_ReduceHurtLabel;
        [SerializeField] private UILabel m_VampireLabel;
        [SerializeField] private UILabel m_RefineValLabel;

        [SerializeField] private UILabel m_AttAddLabel;
        [SerializeField] private GameObject m_AttFullObj;
        [SerializeField] private UILabel m_HPAddLabel;
        [SerializeField] private GameObject m_HPFullObj;
        [SerializeField] private UILabel m_ReduceHurtAddLabel;
        [SerializeField] private GameObject m_ReduceHurtFullObj;
        [SerializeField] private UILabel m_VampireAddLabel;
        [SerializeField] private GameObject m_VampireFullObj;
        [SerializeField] private GameObject m_AllFullObj;


        [SerializeField] private GameObject m_InfoObj;

        [SerializeField] private UITexture m_ShowTexture;
        [SerializeField] private UIGrid m_AttrGrid;

        [SerializeField] private GameObject m_ModelShowPrefab;

        [SerializeField] private UIPlayAnimation m_RefineEff;
        [SerializeField] private UIPlayAnimation m_LvUpEff1;
        [SerializeField] private UIPlayAnimation m_LvUpEff2;

        /// <summary>
        /// ID of the worn wing, copied from the equip item. 0 means none is worn, and
        /// OnRefineBtnClick checks for that value.
        /// </summary>
        private long m_ItemId = 0;

        /// <summary>
        /// Wing quality seen on the last refresh. -1 means no wing has been seen yet, so the first
        /// refresh never plays the level-up effect.
        /// </summary>
        private int m_CurQuality = -1;

        /// <summary>
        /// Created lazily by SetModel from m_ModelShowPrefab. It is instantiated without a parent,
        /// so OnDestroy has to destroy it explicitly.
        /// </summary>
        private WingRefineModelShow m_ModelShow;


        void Start()
        {
            // Init must come before BindModel so the equip-change subscription is tied to the
            // player's model.
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.EquInfoChange, OnEquipChange);

            EventDelegate.Add(m_AddBtn.onClick, OnAddWing);
            EventDelegate.Add(m_RefineBtn.onClick, OnRefineBtnClick);

            // Draws the initial state immediately instead of waiting for the first equip-change
            // event.
            RefreshWingIcon();
        }

        protected override void OnDestroy()
        {
            if(null != m_ModelShow)
            {
                GameObject.Destroy(m_ModelShow.gameObject);
            }
            base.OnDestroy();
        }

        void OnEnable()
        {
            // Registers this panel with the equip-make window each time it is enabled, but only if
            // that window currently exists.
            WinEquipMake panel = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != panel) { panel.F_SetWingRefinePanel(this); }
        }

        void InitModelShow()
        {
            GameObject objRoleShow = GameObject.Instantiate(m_ModelShowPrefab);
            if(null != objRoleShow)
            {
                m_ModelShow = objRoleShow.GetComponent<WingRefineModelShow>();
                if(null != m_ModelShow)
                {
                    // The preview is displayed by routing the model camera's texture into
                    // m_ShowTexture.
                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                }
            }
        }
        /// <summary>
        /// Creates the preview object on first use, then loads the model with the TouchRotate
        /// component on the display texture, so dragging the texture can drive the model.
        /// </summary>
        void SetModel(string modelName)
        {
            if (null == m_ModelShow)
            {
                InitModelShow();
            }
            if (null != m_ModelShow)
            {
                TouchRotate touch = m_ShowTexture.GetComponent<TouchRotate>();
                m_ModelShow.F_SetModel(modelName, touch);
            }
        }

        bool SetHurtText(int hurt, CWingRefine cfg, int maxDef)
        {
            // Integer division happens first, then a float division. For example, hurt = 1234
            // becomes 123, then 12.3, which shows as "12.3%". The last digit is dropped, not
            // rounded.
            m_AttLabel.text = string.Format("{0:#0.0}%", hurt / 10 / 10.0f);
            
            bool bFull = false;
            // At or above the cap from q_value, the "full" marker replaces the add-range label,
            // and true is returned.
            if (hurt >= maxDef)
            {
                bFull = true;
                m_AttFullObj.SetActive(true);
                m_AttAddLabel.gameObject.SetActive(false);
            }
            else
            {
                m_AttFullObj.SetActive(false);
                m_AttAddLabel.gameObject.SetActive(true);
                m_AttAddLabel.UpdateAnchors();
                // q_add_injure is read as "min_max". For example, "50_150" shows
                // "+(0.5%-1.5%...)". With a null cfg or fewer than two parts, the label text is
                // left unchanged.
                string[] valDef = null != cfg ? cfg.q_add_injure.Split('_') : new string[0];
                if(valDef.Length > 1)
                {
                    float minVal = float.Parse(valDef[0]);
                    float maxVal = float.Parse(valDef[1]);
                    m_AttAddLabel.text = string.Format("+({0:#0.0}%-{1:#0.0}%{2})", minVal/100f, maxVal/100f, Localization.Get("equipmake_Random"));
                }
            }
            return bFull;
        }

        /// <summary>
        /// Same pattern as SetHurtText, except the current value and the "min_max" range from q_hp
        /// are shown as raw numbers, with no scaling.
        /// </summary>
        bool SetHPTxt(int def, CWingRefine cfg, int maxDef)
        {
            bool bFull = false;
            m_HPLabel.text = def.ToString();
            m_HPAddLabel.UpdateAnchors();
            if(def >= maxDef)
            {
                bFull = true;
                m_HPFullObj.SetActive(true);
                m_HPAddLabel.gameObject.SetActive(false);
            }
            else
            {
                m_HPFullObj.SetActive(false);
                m_HPAddLabel.gameObject.SetActive(true);
                string[] valDef = null != cfg ? cfg.q_hp.Split('_') : new string[0];
                if (valDef.Length > 1)
                {
                    m_HPAddLabel.text = string.Format("+({0}-{1}{2})", valDef[0], valDef[1], Localization.Get("equipmake_Random"));
                }
            }
            return bFull;
        }

        bool SetReduceHurtTxt(int val, CWingRefine cfg, int maxVal)
        {
            bool bFull = false;
            // A value of 0 or less means this stat has not been gained yet. The placeholder text
            // is shown, both markers are hidden, and false is returned, which prevents the
            // all-full state.
            if (val > 0)
            {
                // The localized format receives val / 100. For example, 250 is passed as 2.5.
                m_ReduceHurtLabel.text = string.Format(Localization.Get("wingRefine_desc1"), val / 100.0f);
            }
            else
            {
                m_ReduceHurtLabel.text = Localization.Get("design_compound_WingRefine_text1");
                m_ReduceHurtFullObj.SetActive(false);
                m_ReduceHurtAddLabel.gameObject.SetActive(false);

                return false;
            }
            
            m_ReduceHurtAddLabel.UpdateAnchors();

            if (val >= maxVal)
            {
                bFull = true;
                m_ReduceHurtFullObj.SetActive(true);
                m_ReduceHurtAddLabel.gameObject.SetActive(false);
            }
            else
            {
                m_ReduceHurtFullObj.SetActive(false);
                m_ReduceHurtAddLabel.gameObject.SetActive(true);

                // q_attribute is a ';'-separated list of "propertyId_min_max" entries. Only the
                // first entry for damage reduction that has at least three parts sets the range
                // label. Min and max are divided by 100.
                string[] arrAttributes = null != cfg ? cfg.q_attribute.Split(';') : new string[0];
                for (int i = 0; i < arrAttributes.Length; ++i)
                {
                    string[] arrVs = arrAttributes[i].Split('_');
                    if(arrVs.Length > 2 && int.Parse(arrVs[0]) == (int)EM_Property.MEL_DAMAGE_REDUCE)
                    {
                        m_ReduceHurtAddLabel.text = string.Format("+({0:#0.0}%-{1:#0.0}%{2})", int.Parse(arrVs[1]) / 100f, int.Parse(arrVs[2]) / 100f, Localization.Get("equipmake_Random"));
                        break;
                    }
                }
            }

            return bFull;
        }

        /// <summary>
        /// Mirrors SetReduceHurtTxt, but for the lifesteal (ATTACK_RECOVER_HP) stat and its own
        /// localized keys.
        /// </summary>
        bool SetVampireTxt(int val, CWingRefine cfg, int maxVal)
        {
            bool bFull = false;
            if (val > 0)
            {
                m_VampireLabel.text = string.Format(Localization.Get("wingRefine_desc2"), val / 100.0f);
            }
            else
            {
                m_VampireLabel.text = Localization.Get("design_compound_WingRefine_text1");
                m_VampireFullObj.SetActive(false);
                m_VampireAddLabel.gameObject.SetActive(false);

                return false;
            }
            
            m_VampireAddLabel.UpdateAnchors();
            if (val >= maxVal)
            {
                bFull = true;
                m_VampireFullObj.SetActive(true);
                m_VampireAddLabel.gameObject.SetActive(false);
            }
            else
            {
                m_VampireFullObj.SetActive(false);
                m_VampireAddLabel.gameObject.SetActive(true);

                string[] arrAttributes = null != cfg ? cfg.q_attribute.Split(';') : new string[0];
                for (int i = 0; i < arrAttributes.Length; ++i)
                {
                    string[] arrVs = arrAttributes[i].Split('_');
                    if (arrVs.Length > 2 && int.Parse(arrVs[0]) == (int)EM_Property.ATTACK_RECOVER_HP)
                    {
                        m_VampireAddLabel.text = string.Format("+({0:#0.0}%-{1:#0.0}%{2})", int.Parse(arrVs[1]) / 100f, int.Parse(arrVs[2]) / 100f, Localization.Get("equipmake_Random"));
                        break;
                    }
                }
            }

            return bFull;
        }

        void SetRefineVal(int val)
        {
            m_RefineValLabel.text = string.Format("{0}%", val);
        }

        /// <summary>
        /// Clears every material slot. RefreshWingIcon calls this first, so slots that RefreshInfo
        /// does not refill stay empty.
        /// </summary>
        void HideCastItems()
        {
            for (int i = 0; i < m_CastItems.Count; ++i)
            {
                m_CastItems[i].F_ClearInfos();
            }
        }
        /// <summary>
        /// Toggles between the "add wing" button and the wing icon with its info block. RefreshInfo
        /// and RefreshQuality run only when a wing is worn.
        /// </summary>
        void RefreshWingIcon()
        {
            HideCastItems();

            CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
            if (null == equip)
            {
                m_AddBtn.gameObject.SetActive(true);
                m_CurIcon.gameObject.SetActive(false);
                m_InfoObj.SetActive(false);
                m_ItemId = 0;
            }
            else
            {
                m_AddBtn.gameObject.SetActive(false);
                m_CurIcon.gameObject.SetActive(true);
                m_InfoObj.SetActive(true);
                m_ItemId = equip.V_ID;

                m_CurIcon.F_RefreshAll(equip);

                RefreshInfo(equip);
                
                RefreshQuality(equip);
            }

        }

        void RefreshQuality(CEquipItem equ)
        {
            // Quality is derived from the refine value alone. The effects play only when it rises
            // above the previously seen quality during this panel's lifetime.
            int quality = DBMgr.GetInstance().V_ItemConfigDB.F_GetWingQuality(equ.V_RefineValue);
            if(-1 != m_CurQuality)
            {
                if(m_CurQuality < quality)
                {
                    m_LvUpEff1.Play();
                    m_LvUpEff2.Play();
                    m_CurIcon.F_RefreshQuality(-1);
                }
            }
            // m_CurQuality is only updated when a wing is worn, so removing the wing keeps the
            // last quality.
            m_CurQuality = quality;
        }

        void RefreshInfo(CEquipItem equ)
        {
            SetModel(equ.V_Cfg.q_equip_resource);
            SetRefineVal(equ.V_RefineValue);

            // The refine config is chosen by the wing's model ID and its fight power, so stronger
            // wings can have different costs and ranges.
            CWingRefine refineCfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetWingRefineInfo(equ.V_ModelID, equ.V_FightPower);

            // With no config, or a q_id of 0 or less, the material slots stay cleared. The setters
            // below then receive the config anyway and skip their range text when it is null.
            if(null != refineCfg && refineCfg.q_id > 0)
            {
                //消耗道具
                string[] consume = refineCfg.q_consume.Split(';');
                for (int i = 0; i < consume.Length; ++i)
                {
                    // Each "itemId_count" entry fills the slot at the same index. An entry with
                    // fewer than two parts leaves its slot cleared.
                    string[] consume_item = consume[i].Split('_');
                    if(consume_item.Length > 1)
                    {
                        int id = int.Parse(consume_item[0]);
                        int needNum = int.Parse(consume_item[1]);
                        m_CastItems[i].F_RefreshEx(id);
                        m_CastItems[i].F_SetNeedNum(needNum);
                    }
                }
            }
            // q_value holds "propertyId_cap" pairs separated by ';'. A repeated property ID
            // overwrites the earlier cap. Only stats listed here are displayed and counted toward
            // all-full.
            string[] values = equ.V_Cfg.q_value.Split(';');
            Dictionary<int, int> dicVals = new Dictionary<int, int>();
            for (int i = 0; i < values.Length; ++i)
            {
                string[] arrAttributes = values[i].Split('_');
                if (arrAttributes.Length > 1)
                {
                    dicVals[int.Parse(arrAttributes[0])] = int.Parse(arrAttributes[1]);
                }
            }

            // bAllFull starts true and becomes false as soon as any displayed stat is below its
            // cap. Each setter is still called so its labels are updated. If the wing lists none
            // of the four stats, the result stays true.
            bool bAllFull = true;
            int arrid = (int)EM_Property.MEL_ATTACK;
            if(dicVals.ContainsKey(arrid))
            {
                bool bSub = SetHurtText(equ.V_RefineHurt, refineCfg, dicVals[arrid]);
                if(bAllFull)
                {
                    bAllFull = bSub;
                }
            }

            arrid = (int)EM_Property.HP;
            if(dicVals.ContainsKey(arrid))
            {
                bool bSub = SetHPTxt(equ.V_RefineHP, refineCfg, dicVals[arrid]);
                if (bAllFull)
                {
                    bAllFull = bSub;
                }
            }

            arrid = (int)EM_Property.MEL_DAMAGE_REDUCE;
            if (dicVals.ContainsKey(arrid))
            {
                // The reduce-hurt and lifesteal rows are shown or hidden through their labels'
                // parent objects. Attack and HP rows are never hidden here.
                m_ReduceHurtAddLabel.transform.parent.gameObject.SetActive(true);
                bool bSub = SetReduceHurtTxt(equ.V_RefineReduceHurt, refineCfg, dicVals[arrid]);
                if (bAllFull)
                {
                    bAllFull = bSub;
                }
            }
            else
            {
                m_ReduceHurtAddLabel.transform.parent.gameObject.SetActive(false);
            }

            arrid = (int)EM_Property.ATTACK_RECOVER_HP;
            if (dicVals.ContainsKey(arrid))
            {
                m_VampireLabel.transform.parent.gameObject.SetActive(true);
                bool bSub = SetVampireTxt(equ.V_RefineVampire, refineCfg, dicVals[arrid]);
                if (bAllFull)
                {
                    bAllFull = bSub;
                }
            }
            else
            {
                m_VampireLabel.transform.parent.gameObject.SetActive(false);
            }

            // When every listed stat is capped, the per-stat markers give way to the single
            // all-full marker, and the global refine hint is turned off.
            if(bAllFull)
            {
                m_AttFullObj.SetActive(false);
                m_HPFullObj.SetActive(false);
                m_ReduceHurtFullObj.SetActive(false);
                m_VampireFullObj.SetActive(false);
                m_AllFullObj.SetActive(true);

                SetShowWingRefineVal(false);
            }
            else
            {
                m_AllFullObj.SetActive(false);
            }

            // Rows may have been shown or hidden above, so the grid is repositioned last.
            m_AttrGrid.Reposition();
        }

        void SetShowWingRefineVal(bool val)
        {
            // The flag is stored as the bool's string form ("True" or "False"), and the function's
            // operate tip is refreshed with the same value.
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.WingRefine, val.ToString());
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.WingRefine, val);
        }

        void OnEquipChange(params object[] args)
        {
            // args[0] is expected to be a boxed int for the changed slot. Only wing changes
            // trigger a redraw.
            EM_EquWearType type = (EM_EquWearType)(int)args[0];
            if(type == EM_EquWearType.Wing)
            {
                RefreshWingIcon();
            }
        }

        /// <summary>
        /// Redraws from the current wing data, then plays the refine effect. RefreshQuality, called
        /// inside, may also play the level-up effects.
        /// </summary>
        public void F_Refresh()
        {
            RefreshWingIcon();
            m_RefineEff.Play();
        }

        List<CEquipItem> GetCanWearWingList()
        {
            List<CEquipItem> lst = new List<CEquipItem>();
            // Goes through every equip item in the pack and keeps the wings that
            // UtilItem.CanWearNotTip accepts.
            Dictionary<long, CEquipItem> dicItem = BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems();
            foreach(long id in dicItem.Keys)
            {
                CEquipItem item = dicItem[id];
                if (item.V_EquipType == EM_EquWearType.Wing && UtilItem.CanWearNotTip(item))
                {
                    lst.Add(item);
                }
            }
            return lst;
        }

        /// <summary>
        /// Only slots that are shown are checked, so with no shown slots this returns true. The
        /// first slot that is short returns false.
        /// </summary>
        bool IsCastItemEnough()
        {
            EquipMakeCastItem item = null;
            for (int i = 0; i < m_CastItems.Count; ++i)
            {
                item = m_CastItems[i];
                if(item.V_IsShow)
                {
                    if (!item.F_IsNumEnough())
                    {
                        return false;
                    }
                }
                
            }
            return true;
        }

        void OnAddWing()
        {

            // The list is built before opening the window and captured by the callback, which
            // passes it to the chooser once the window is shown. If the list is empty, a system
            // tip is shown instead.
            List<CEquipItem> lst = GetCanWearWingList();
            if (lst.Count > 0)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinWingRefineChoose, true, (v) =>
                {
                    WinWingRefineChoose chooseView = v as WinWingRefineChoose;
                    chooseView.F_RefreshItemList(lst);
                });
            }
            else
            {
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig((int)ESystemMessageType.Normal_RefineWing4);
                if (null != msg)
                {
                    object[] args = new object[] { msg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
                }
            }
        }

        /// <summary>
        /// The checks run in order: a wing is worn, then enough materials. Each failure shows its
        /// own configured tip, if one exists, and stops. Only then is the refine request sent for
        /// m_ItemId.
        /// </summary>
        void OnRefineBtnClick()
        {
            object[] objs = null;
            //检测是否装备
            if (0 == m_ItemId)
            {
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig((int)ESystemMessageType.Normal_RefineWing1);
                if (null != msg)
                {
                    objs = new object[] { msg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
                return;
            }

            //是否道具足够
            if (!IsCastItemEnough())
            {
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig((int)ESystemMessageType.Normal_RefineWing3);
                if (null != msg)
                {
                    objs = new object[] { msg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
                return;
            }

            //精炼
            if (m_ItemId > 0)
            {
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqRefineWing(m_ItemId);
            }
        }
    }
}
