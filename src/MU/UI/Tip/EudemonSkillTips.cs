/*
 * Shows a tip for one eudemon skill. F_Refresh hides every table row and checks whether the
 * player's battle eudemon owns the skill. It then loads the skill's level-1 config and fills icon,
 * name, cooldown, description and learn requirement. The ownership result colours the requirement
 * line, and for one skill the description is filled with numbers from the eudemon's attack.
 * Finally the table is repositioned and the background is stretched to reach the last row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Data.Config;

using Core.Panel;
using MU.Tool;
using MU.Manager;
using MU.Base.Eudemon;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;

namespace MU.UI.Tip
{
    public class EudemonSkillTips : BaseWindow
    {
        //召唤兽分析技能ID
        private const int NEED_ANALYSIS_MODELID = 1006;

        [SerializeField]
        private UISprite m_Icon;

        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UITable m_Table;

        [SerializeField]
        private UILabel m_CDLabel;

        [SerializeField]
        private UILabel m_Desclabel;

        [SerializeField]
        private UILabel m_TipLabel;

        [SerializeField]
        private UISprite m_Bg;

        private int m_ModelID;          //技能MODEl
        private int m_Lv;               //技能强化等级
        private int m_MaxLv;            //技能最大强化等级

        private MU.Data.Config.CMagicbookSkill m_CurCfg;
        /// <summary>
        /// Starts locked, and F_Refresh clears it when the player's eudemon has this skill. While
        /// it stays set, SetTipInfo shows the requirement in red.
        /// </summary>
        private bool m_IsLock = true;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.EudemonSkillTips;
        }
        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName))
                return;
            string lPath = PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.SkillIcon, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, lPath, false, pIconName, null);
        }

        private void SetName(string txt)
        {
            m_NameLabel.text = txt;
        }

        private void SetCDTxt(int cdTime)
        {
            // Cooldown is in milliseconds: 1500 becomes 1.5 followed by the localized seconds
            // suffix.
            float lSecond = cdTime / 1000.0f;
            m_CDLabel.text = lSecond.ToString() + Localization.Get("eudemon_Time_Second");
        }

        //显示文字解析
        private string GetEffectTxt(MU.Data.Config.CMagicbookSkill cfg)
        {
            // Config text stores line breaks as a literal backslash and n, which become real
            // newlines here. This plain text is the result unless attack values are filled in
            // below.
            string txt = cfg.tips.Replace("\\n", "\n");
            if (cfg != null && m_ModelID == 1006)
            {
                EudemonView panelView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
                if (panelView != null)
                {
                    CUserEudemon eudemon = panelView.F_GetUserEudemonInfo();

                    if (eudemon == null)
                    {
                        txt = cfg.tips.Replace("\\n", "\n");
                    }
                    else
                    {
                        List<string> ReplaceValList = new List<string>();
                        // The base is the mean of minimum and maximum attack; for example, 100 and
                        // 200 give 150.
                        float minBelmezaVal = (eudemon.F_GetPropVals(EM_EudemonProp.EUDEMON_ATTACK_MIN).V_Val + eudemon.F_GetPropVals(EM_EudemonProp.EUDEMON_ATTACK_MAX).V_Val) / 2f;

                        string[] attList = cfg.common_value.Split(';');
                        // The computed values, in entry order, are handed to
                        // F_ParseStaticStrByList together with the tips text.
                        if (attList.Length > 0)
                        {
                            for (int attIdx = 0; attIdx < attList.Length; attIdx++)
                            {
                                // Each ';' entry is split on '|', and its second field is a ratio
                                // in ten-thousandths. With a base of 150, a second field of 5000
                                // gives (int)(150 × 0.5) = 75. Entries without a second field add
                                // nothing, and a non-numeric field makes int.Parse throw.
                                string[] att = attList[attIdx].Split('|');
                                if (att.Length > 1)
                                {
                                    int valPro = int.Parse(att[1]);
                                    string val = ((int)(minBelmezaVal * (valPro / 10000.0f))).ToString();
                                    ReplaceValList.Add(val);
                                }
                            }
                            //1.根据参数替换字符
                            txt = MU.Common.Util.F_ParseStaticStrByList(cfg.tips.Replace("\\n", "\n"), ReplaceValList);
                        }
                    }
                }
            }
            return txt;
        }

        private void SetDescText(MU.Data.Config.CMagicbookSkill cfg)
        {
            m_Desclabel.text = GetEffectTxt(cfg);
            m_Desclabel.gameObject.SetActive(true);
        }

        private void SetBaseInfo(MU.Data.Config.CMagicbookSkill cfg)
        {
            if (cfg != null)
            {
                //技能icon
                SetIcon(cfg.icon_id);
                //技能名称
                SetName(cfg.skillname);
                //技能CD
                SetCDTxt(cfg.cd);
            }
        }

        private void SetTipInfo(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            // study_lv holds quality and star joined by '_', such as "3_2", and a value without
            // '_' shows nothing. The quality name is looked up at START_STAR_IDX, while the parsed
            // star only goes into the text.
            string[] strList = txt.Split('_');
            if (strList.Length > 1)
            {
                int Quality = int.Parse(strList[0]);
                int Star = int.Parse(strList[1]);

                CMagicbookQuality q = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(Quality, DBMgr.GetInstance().V_EudemonCofigDB.START_STAR_IDX);
                if (q != null)
                {
                    if (m_IsLock)
                    {
                        m_TipLabel.color = Color.red;
                    }
                    m_TipLabel.text = string.Format(Localization.Get("eudemon_learnTip"), q.q_name, Star);
                    m_TipLabel.gameObject.SetActive(true);
                }
            }
        }

        private void HideAllInfo()
        {
            // Every table row is hidden first, so only the rows this refresh fills become active.
            List<Transform> list = m_Table.GetChildList();
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = list[i].gameObject;
                go.SetActive(false);
            }
        }

        public void F_Refresh(int modelId)
        {
            m_ModelID = modelId;
            HideAllInfo();


            EudemonView panelView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (panelView != null)
            {
                CUserEudemon eudemon = panelView.F_GetUserEudemonInfo();
                if (eudemon != null && eudemon.V_Skills.ContainsKey(m_ModelID))
                {
                    m_IsLock = false;
                }
            }

            // Only level 1 of the skill is read. If that config is missing, every row stays
            // hidden.
            m_CurCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonSkillInfo(m_ModelID, 1);

            if (m_CurCfg != null)
            {
                SetBaseInfo(m_CurCfg);
                SetDescText(m_CurCfg);
                SetTipInfo(m_CurCfg.study_lv);
            }

            // Repositioning first gives the last row its final local position, which the
            // background size below depends on.
            m_Table.Reposition();


            List<Transform> list = m_Table.GetChildList();
            if (list.Count > 0)
            {
                GameObject go = list[list.Count - 1].gameObject;
                UIWidget widget = go.GetComponent<UIWidget>();
                if (null != widget)
                {
                    // Background height is 130 plus the last row's bottom edge measured downward.
                    // A row at y = -200 with height 40 gives 130 + 240 = 370.
                    m_Bg.height = (126 + 4) + (-(int)widget.transform.localPosition.y + widget.height);
                }
            }
        }

        /// <summary>
        /// Clicking the tip closes it.
        /// </summary>
        private void OnClick()
        {
            OnClickCloseBtn();
        }
    }
}
