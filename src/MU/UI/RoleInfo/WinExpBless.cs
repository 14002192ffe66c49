/*
 * Shows the experience blessing panel: the bless level, its progress bar, the current and
 * next-level attribute bonuses, the player's own experience, and the cost labels for two of the
 * bless choices. Setup waits until the window's open effect has finished. It then binds handlers
 * for the player's EXP and LEVEL properties and for the bless model's Level and Exp, and draws
 * everything once. Bless changes redraw the level and the bar through Refresh. Player experience
 * and level changes recompute the costs and whether the bless button is enabled. The three choice
 * buttons only store the selected type. The bless button checks the player's GOLD against that
 * type's cost before sending the request through the welfare-hall net logic.
 */
using System;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Entity;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.RoleInfo
{
    public class WinExpBless : BaseWindow
    {
        [SerializeField]
        private UILabel m_LvLabel;
        [SerializeField]
        private UISlider m_ExpBar;
        [SerializeField]

        private UILabel m_ExpBarLabel;
        [SerializeField]
        private UISlider m_ReverseExpBar;
        [SerializeField]
        private UILabel m_CurRoleExpLabel;
        [SerializeField]
        private UILabel m_CurrentGongJiLi;
        [SerializeField]
        private UILabel m_CurrentFangYu;
        [SerializeField]
        private UILabel m_CurrentShengMing;
        [SerializeField]
        private UILabel m_CurrentBaoJI;
        [SerializeField]
        private UILabel m_NextLevelGongJiLi;
        [SerializeField]
        private UILabel m_NextLevelFangYu;
        [SerializeField]
        private UILabel m_NextLevelShengMing;
        [SerializeField]
        private UILabel m_NextLevelBaoJI;
        [SerializeField]
        private UILabel m_OnePointFiveDiamond;
        [SerializeField]
        private UILabel m_TwoDiamond;
        [SerializeField]
        private UIButton m_OneExpBlessBtn;
        [SerializeField]
        private UIButton m_OnePointFiveBlessBtn;
        [SerializeField]
        private UIButton m_TwoBlessBtn;
        [SerializeField]
        private UIButton m_ExpBlessBtn;
        [SerializeField]
        private UILabel m_ExpBlessBtnLabel;
        [SerializeField]
        private UIPlayAnimation m_LevelUpEff;

        /// <summary>
        /// Selected bless choice. It starts as OneMultiple and is changed only by the three choice
        /// buttons; its integer value is what F_OnClickExpBlessBtn sends.
        /// </summary>
        private EM_ExpBlessType m_ExpBlessType = EM_ExpBlessType.OneMultiple;

        /// <summary>
        /// Base for the OnePointFiveMutiple cost, loaded lazily from the first '_'-separated field
        /// of global config 7007. Zero also means 'not loaded', so while the config is missing or
        /// holds 0, the lookup repeats on every read.
        /// </summary>
        private int m_GoldBase1
        {
            get
            {
                if (goldBase1 == 0)
                {
                    CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7007);
                    if (global != null)
                    {
                        var str = global.q_string_value.Split('_');
                        if (str.Length > 0)
                        {
                            goldBase1 = int.Parse(str[0]);
                        }
                    }
                }
                return goldBase1;
            }
        }

        /// <summary>
        /// Same lazy load as m_GoldBase1, but from config 7008; it feeds the TwoMutiple cost.
        /// </summary>
        private int m_GoldBase2
        {
            get
            {
                if (goldBase2 == 0)
                {
                    CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7008);
                    if (global != null)
                    {
                        var str = global.q_string_value.Split('_');
                        if (str.Length > 0)
                        {
                            goldBase2 = int.Parse(str[0]);
                        }
                    }
                }
                return goldBase2;
            }
        }

        /// <summary>
        /// Experience scale factor. Config 7012 holds 'a_b' and the value is a raised to b, so
        /// '10_4' gives 10000. The bless-level and player-level q_exp values are both multiplied by
        /// it. With fewer than two fields it stays 0 and is looked up again on the next read.
        /// </summary>
        private long m_ExpBase
        {
            get
            {
                if (expBase == 0)
                {
                    CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7012);
                    if (global != null && !string.IsNullOrEmpty(global.q_string_value))
                    {
                        var strs = global.q_string_value.Split('_');
                        if (strs.Length > 1)
                        {
                            expBase = (long)UnityEngine.Mathf.Pow(int.Parse(strs[0]), int.Parse(strs[1]));
                        }
                    }
                }
                return expBase;
            }
        }
        private int goldBase1;
        private int goldBase2;
        private long expBase;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinExpBless;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void F_OnClickCloseBtn()
        {
            OnClickCloseBtn();
        }

        private CGlobal m_ExpBlessOneMultiple;
        private bool m_isPress;
        /// <summary>
        /// Costs computed by RefreshGold for the OnePointFive and Two choices. They stay 0 until a
        /// player-level config row is found.
        /// </summary>
        private int m_NeedGold1 = 0;
        private int m_NeedGold2 = 0;

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// If the load effect has already finished, setup runs now; otherwise OnAnimFinish is
        /// deferred to the effect-finish callback, so bindings and the first draw happen after it.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            if (V_Isloaded)
            {
                OnAnimFinish();
            }
            else
            {
                EventDelegate.Add(V_OnEffectFinish, OnAnimFinish);
            }
        }

        void OnAnimFinish()
        {            
            // Init attaches the window to the welfare-hall model before BindModel registers the
            // bless Level and Exp handlers on it.
            this.Init(WelfareHallMgr.GetInstance().V_Model);
            m_ExpBlessOneMultiple = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7006);
            //绑定Model属性改变监听方法
            string modelName = BattleMgr.GetInstance().V_UserModel.GetModelName();
            // Player-model handlers are keyed by model name plus property name; OnDestroy must
            // build the same keys to remove them.
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(string.Format("{0}{1}", modelName, EM_Property.EXP), OnCurExpChange);
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(string.Format("{0}{1}", modelName, EM_Property.LEVEL), OnRoleLvChange);
            this.BindModel(EM_ExpBless.Level, OnBlessLvChange);
            this.BindModel(EM_ExpBless.Exp, OnBlessExpChange);
            EventDelegate.Add(m_OneExpBlessBtn.onClick, F_OnClickOneMutipleBtn);
            EventDelegate.Add(m_OnePointFiveBlessBtn.onClick, F_OnClickOnePointFiveMutipleBtn);
            EventDelegate.Add(m_TwoBlessBtn.onClick, F_OnClickTwoMutipleBtn);
            EventDelegate.Add(m_ExpBlessBtn.onClick, F_OnClickExpBlessBtn);
            // Initial draw. Refresh runs first because it sets m_IsFullLv, which RefreshRoleExp
            // (reached through OnCurExpChange) reads to decide whether the bless button is
            // enabled.
            this.Refresh(null);
            OnCurExpChange(null);
            OnRoleLvChange(null);
        }

        /// <summary>
        /// Removes the two player-model handlers, using the key strings built the same way as in
        /// OnAnimFinish.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            string modelName = BattleMgr.GetInstance().V_UserModel.GetModelName();
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(string.Format("{0}{1}", modelName, EM_Property.EXP), OnCurExpChange);
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(string.Format("{0}{1}", modelName, EM_Property.LEVEL), OnRoleLvChange);
        }
        /// <summary>
        /// Reads the bless level and exp from the welfare-hall model. With no model it falls back
        /// to level 0 and exp 0, so the level-0 config row is shown.
        /// </summary>
        private void Refresh(params object[] arg1)
        {
            var model = WelfareHallMgr.GetInstance().V_Model;
            int blessLv = 0;
            long blessExp = 0;
            if (model != null)
            {
                blessLv = model.V_BlessLv;
                blessExp = model.V_BlessCurExp;

            }
            RefreshInfoItem(blessLv, blessExp);
        }

        /// <summary>
        /// Looks up the config row for the bless level and redraws the attribute columns, the level
        /// text and the bar. If no row exists, nothing is redrawn and an error is logged.
        /// </summary>
        private void RefreshInfoItem(int blessLv, long blessExp)
        {
            CBlessLevel cfg = DBMgr.GetInstance().V_BlessLevelConfigDB.GetBlessLevelConfig(blessLv);
            if (cfg != null)
            {
                RefreshCurLvInfo(cfg);
                RefreshNextLvInfo(cfg);
                m_LvLabel.text = blessLv.ToString();
                RefreshExpBar(blessExp, cfg);
            }
            else
            {
                Debuger.LogError("经验祝福面板信息更新出错");
            }
        }

        /// <summary>
        /// True when the current bless level has no next level (q_nextlevel_id is 0). RefreshExpBar
        /// sets it, and RefreshRoleExp uses it to keep the bless button disabled at max level.
        /// </summary>
        private bool m_IsFullLv;

        private void RefreshExpBar(long curExp, CBlessLevel cfg)
        {
            m_ExpBar.gameObject.SetActive(true);
            if (cfg.q_nextlevel_id != 0)
            {
                m_IsFullLv = false;
                string s = curExp.ToString();
                // The next-level requirement is the row's q_exp scaled by m_ExpBase. For example,
                // q_exp 5 with base 100 needs 500, so curExp 300 shows both numbers, fills the bar
                // to 0.6 and the reverse bar to 0.4. The division is done in double so the ratio
                // is not truncated.
                long nextRequireExp = cfg.q_exp * m_ExpBase;
                m_ExpBarLabel.text = string.Format("{0}/{1}", MU.Common.Util.F_NumString(curExp), MU.Common.Util.F_NumString(nextRequireExp));
                float expRatio = (float)(curExp / (double)nextRequireExp);
                m_ExpBar.value = expRatio;
                m_ReverseExpBar.value = 1 - expRatio;
            }
            else
            {
                m_IsFullLv = true;
                m_ExpBarLabel.text = "MAX";
                m_ExpBar.value = 1;
                m_ReverseExpBar.value = 0;
                // At max level the bar is pinned full, and RefreshRoleExp runs here so the bless
                // button is disabled right away.
                RefreshRoleExp();
            }
        }

        /// <summary>
        /// q_attribute is a list of 'type_value' pairs separated by ';', for example
        /// '1_120;2_80;64_250'. Types 1, 2 and 3 copy the value text into the GongJiLi, FangYu and
        /// ShengMing labels. Type 64 divides by 100 and appends '%', so 250 shows '2.5%'. Parsing
        /// stops at the first pair whose type is not an integer, and labels for types that are
        /// absent keep their previous text.
        /// </summary>
        private void RefreshCurLvInfo(CBlessLevel cfg)
        {
            if (cfg.q_attribute == null)
            {
                m_CurrentGongJiLi.text = "0";
                m_CurrentFangYu.text = "0";
                m_CurrentShengMing.text = "0";
                m_CurrentBaoJI.text = "0";
                return;
            }
            string[] s = cfg.q_attribute.Split(';');
            for (int i = 0; i < s.Length; i++)
            {
                string[] tmp = s[i].Split('_');
                int type = 0;
                if(!int.TryParse(tmp[0], out type))
                {
                    return;
                }
                switch(type)
                {
                    case 1:
                        m_CurrentGongJiLi.text = tmp[1];
                        break;
                    case 2:
                        m_CurrentFangYu.text = tmp[1];
                        break;
                    case 3:
                        m_CurrentShengMing.text = tmp[1];
                        break;
                    case 64:
                        m_CurrentBaoJI.text = string.Format("{0}%", (int.Parse(tmp[1])/100f));
                        break;
                }
            }
        }

        /// <summary>
        /// At max level every next-level label shows the localized max-level text. Otherwise the
        /// next row's q_attribute is parsed with the same pair format and type codes as
        /// RefreshCurLvInfo. If the next row is missing, the labels are left unchanged.
        /// </summary>
        private void RefreshNextLvInfo(CBlessLevel cfg)
        {
            if(cfg.q_nextlevel_id == 0)
            {
                m_ExpBarLabel.text = Localization.Get("design_ExpBless_Zhufumanji");
                m_NextLevelBaoJI.text = Localization.Get("design_ExpBless_YiManji");
                m_NextLevelFangYu.text = Localization.Get("design_ExpBless_YiManji");
                m_NextLevelGongJiLi.text = Localization.Get("design_ExpBless_YiManji");
                m_NextLevelShengMing.text = Localization.Get("design_ExpBless_YiManji");
            }
            else
            {
                CBlessLevel nextCfg = DBMgr.GetInstance().V_BlessLevelConfigDB.GetBlessLevelConfig(cfg.q_nextlevel_id);
                if(nextCfg != null)
                {
                    string[] s = nextCfg.q_attribute.Split(';');
                    for (int i = 0; i < s.Length; i++)
                    {
                        string[] tmp = s[i].Split('_');
                        int type = 0;
                        if (!int.TryParse(tmp[0], out type))
                        {
                            return;
                        }
                        switch(type)
                        {
                            case 1:
                                m_NextLevelGongJiLi.text = tmp[1];
                                break;
                            case 2:
                                m_NextLevelFangYu.text = tmp[1];
                                break;
                            case 3:
                                m_NextLevelShengMing.text = tmp[1];
                                break;
                            case 64:
                                m_NextLevelBaoJI.text = string.Format("{0}%", (int.Parse(tmp[1])/100f));
                                break;
                        }
                    }

                }
            }         
        }

        /// <summary>
        /// Enables or disables the bless button and switches its label between the normal and
        /// disabled color and outline pair.
        /// </summary>
        private void EnableBlessBtn(bool isEnable)
        {
            m_ExpBlessBtn.isEnabled = isEnable;
            if (!isEnable)
            {
                m_ExpBlessBtnLabel.color = MU.Common.UtilUI.BUTON_DISABLE_COLOR;
                m_ExpBlessBtnLabel.effectColor = MU.Common.UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
            else
            {
                m_ExpBlessBtnLabel.color = MU.Common.UtilUI.BUTON_NORMAL_COLOR;
                m_ExpBlessBtnLabel.effectColor = MU.Common.UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
        }

        /// <summary>
        /// Each cost scales with how much of the current player level's requirement the player's
        /// experience covers: ceil(goldBase * exp / (q_exp * m_ExpBase)). For example, goldBase 10,
        /// exp 260, q_exp 5 and base 100 give 10*260/500 = 5.2, shown as 6. If no row exists for
        /// the player level, the previous costs stay.
        /// </summary>
        private void RefreshGold()
        {
            User modle = BattleMgr.GetInstance().V_UserModel;          
            int level = modle.V_Level;
            long exp = modle.F_GetProperty(EM_Property.EXP);
            CBlessExp bExp = DBMgr.GetInstance().V_BlessExpConfigDB.GetBlessExpConfig(level);
            if (bExp != null)
            {
                m_NeedGold1 = UnityEngine.Mathf.CeilToInt((float)(m_GoldBase1 * exp / (double)(bExp.q_exp * m_ExpBase)));
                m_OnePointFiveDiamond.text = m_NeedGold1.ToString();
                m_NeedGold2 = UnityEngine.Mathf.CeilToInt((float)(m_GoldBase2 * exp / (double)(bExp.q_exp * m_ExpBase)));
                m_TwoDiamond.text = m_NeedGold2.ToString();               
            }
        }

        /// <summary>
        /// The bless button is enabled only when the bless level is below max and the player's
        /// experience is above zero.
        /// </summary>
        private void RefreshRoleExp()
        {
            User modle = BattleMgr.GetInstance().V_UserModel;
            long exp = modle.F_GetProperty(EM_Property.EXP);
            m_CurRoleExpLabel.text = Util.F_Num2String(exp);
            bool result = false;            
            if (!m_IsFullLv && exp > 0)
            {
                result = true;
            }         
            EnableBlessBtn(result);
        }



        /// <summary>
        /// A player experience change affects both the shown experience and the costs.
        /// </summary>
        private void OnCurExpChange(params object[] arg1)
        {
            RefreshRoleExp();
            RefreshGold();
        }

        /// <summary>
        /// A level change selects a different config row in RefreshGold, so only the costs need
        /// recomputing.
        /// </summary>
        private void OnRoleLvChange(params object[] arg1)
        {
            RefreshGold();
        }

        /// <summary>
        /// Redraws the new level first, then plays the level-up effect.
        /// </summary>
        private void OnBlessLvChange(params object[] arg1)
        {
            this.Refresh();
            //经验祝福升级播特效
            m_LevelUpEff.Play(true, false);  
        }

        private void OnBlessExpChange(params object[] arg1)
        {
            this.Refresh();
        }

        public void F_OnClickTipsBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinExpBlessTip, true);
        }

        /// <summary>
        /// The choice buttons only record the type; nothing is sent until the bless button is
        /// pressed.
        /// </summary>
        public void F_OnClickOneMutipleBtn()
        {
            m_ExpBlessType = EM_ExpBlessType.OneMultiple;
        }

        public void F_OnClickOnePointFiveMutipleBtn()
        {
            m_ExpBlessType = EM_ExpBlessType.OnePointFiveMutiple;
        }

        public void F_OnClickTwoMutipleBtn()
        {
            m_ExpBlessType = EM_ExpBlessType.TwoMutiple;
        }

        /// <summary>
        /// OneMultiple has no cost entry, so needGold stays 0 and the check passes for any
        /// non-negative GOLD. If GOLD is below the cost, the buy panel opens with an empty callback
        /// and no request is sent.
        /// </summary>
        public void F_OnClickExpBlessBtn()
        {
            m_isPress = true;
            int needGold = 0;
            if (m_ExpBlessType == EM_ExpBlessType.OnePointFiveMutiple)
            {
                needGold = m_NeedGold1;
            }
            else if (m_ExpBlessType == EM_ExpBlessType.TwoMutiple)
            {
                needGold = m_NeedGold2;
            }
            bool isIngot = false;
            if ((BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) >= needGold))
            {
                isIngot = true;
            }
            if (!isIngot)
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel((EM_AlertType Type, object[] arg) => { });
                return;
            }
            WelfareHallMgr.GetInstance().V_NetLogic.F_ReqExpBlessInto((int)m_ExpBlessType);
        }
    }
}
