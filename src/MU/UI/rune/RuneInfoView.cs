/*
 * Fills a rune detail panel for the rune embedded at a given slot. F_Refresh looks up the slot's
 * rune data and config, then sets the icon, flash effect, coloured name, attribute text and either
 * the experience needed for the next level or the full-level mark. SetAttrsTxt builds one
 * localized line per attribute from the config's semicolon lists. When a next-level config is
 * given, it also fills the preview labels with current values and the add labels with next-level
 * values. Both label lists are matched to attributes by index, so extra labels stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.rune
{
    public class RuneInfoView : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private GameObject m_FlashEff;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_AttrLabel;
        [SerializeField]
        private UILabel m_NeedExpLabel;
        [SerializeField]
        private GameObject m_FullLvMark;
        /// <summary>
        /// Label i shows attribute i at the current level, and only when a next-level config
        /// exists.
        /// </summary>
        [SerializeField]
        private List<UILabel> m_PreviewAttrLabels = new List<UILabel>();

        /// <summary>
        /// Label i shows attribute i's value at the next level, paired with m_PreviewAttrLabels by
        /// index.
        /// </summary>
        [SerializeField]
        private List<UILabel> m_AttrAddLabels = new List<UILabel>();

        private void HideAllAttrs()
        {
            for (int i = 0; i < m_PreviewAttrLabels.Count; i++)
            {
                m_PreviewAttrLabels[i].gameObject.SetActive(false);
            }
        }

        private void SetAttrsTxt(MU.Data.Config.CRune cfg, MU.Data.Config.CRune nextCfg)
        {
            // Both label lists are hidden first so labels from a rune with more attributes don't
            // stay visible; an empty q_attr_type then returns with m_AttrLabel left as it was.
            HideAllAttrs();
            HideAllAddAttrs();
            if (string.IsNullOrEmpty(cfg.q_attr_type))
            {
                return;
            }

            string[] typeArr = cfg.q_attr_type.Split(';');
            string[] valueArr = cfg.q_attr_value.Split(';');
            int length = typeArr.Length;
            string[] nextAddArr = null;
            if (nextCfg != null )
            {
                nextAddArr = nextCfg.q_attr_value.Split(';');
            }

            List<string> tempList = new List<string>();
            // The two lists must line up: types "1;3" with values "100" give length 2 against one
            // value, so the config error is logged instead. int.Parse throws on any non-integer
            // entry.
            if (length > 0 && valueArr.Length >= length)
            {
                string tempStr = string.Empty;
                for (int i = 0; i < length; i++)
                {
                    int idx = int.Parse(typeArr[i]);
                    tempStr = Localization.Get(string.Format("rune_add_property_{0}", idx));
                    int val = int.Parse(valueArr[i]);
                    string txt = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(idx,val);
                    tempStr += txt;
                    tempList.Add(tempStr);
                    // Attributes past the last label appear only in the combined m_AttrLabel text.
                    if (null != nextCfg && i < m_PreviewAttrLabels.Count)
                    {
                        m_PreviewAttrLabels[i].text = tempStr;
                        m_PreviewAttrLabels[i].gameObject.SetActive(true);
                    }
                    if (nextAddArr != null && i < m_AttrAddLabels.Count)
                    {
                        // The next level's value is read at the same index, so the next config is
                        // expected to list its attributes in the same order.
                        txt = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(idx, int.Parse(nextAddArr[i]));
                        m_AttrAddLabels[i].text = string.Format("{0}", txt);
                        m_AttrAddLabels[i].gameObject.SetActive(true);
                    }
                }
                if (tempList.Count > 0)
                {
                    m_AttrLabel.text = string.Join("\n", tempList.ToArray());
                    // If any line still holds the key prefix, the whole label is cleared rather
                    // than showing the raw key.
                    if (m_AttrLabel.text.Contains("rune_add_property"))
                    {
                        m_AttrLabel.text = string.Empty;
                    }
                }
            }
            else
            {
                Debuger.LogError("配置错误！");
            }
        }

        private void HideAllAddAttrs()
        {
            for (int i = 0; i < m_AttrAddLabels.Count; i++)
            {
                m_AttrAddLabels[i].gameObject.SetActive(false);
            }
        }

        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName)) { return; }
            string fullPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.RuneItem, pIconName);
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, fullPath, true, pIconName, null);
        }

        public void F_RefreshExp()
        {
        }

        private void RefreshFlashEff(MU.Data.Config.CRune cfg)
        {
            if (null == cfg || null == m_FlashEff) { return; }
            bool showFlashEff = false;
            if (cfg.q_rune_type == (int)MU.Define.EM_Rune_Type.QualityUpName)
            {
                showFlashEff = true;
            }
            m_FlashEff.SetActive(showFlashEff);
        }

        public void F_Refresh(int pos)
        {
            // An empty slot leaves every label as it was.
            MU.Base.Rune.CRuneDataObj dateObj = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(pos);
            if (dateObj == null) { return; }
            MU.Data.Config.CRune cfg = MU.Manager.DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(dateObj.V_ModelID);
            if (cfg != null)
            {
                //图标
                SetIcon(cfg.q_resourse);

                RefreshFlashEff(cfg);

                //名字
                string nameStr = string.Format("{0} lv.{1}",cfg.q_name,cfg.q_level);
                nameStr = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", cfg.q_quality)), nameStr);
                m_NameLabel.text = nameStr;

                //属性
                if (cfg.q_level < cfg.q_max_level)
                {
                    // The config whose model id is one above is taken as the next level; if it is
                    // null, SetAttrsTxt fills only m_AttrLabel.
                    MU.Data.Config.CRune  nextCfg = MU.Manager.DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(dateObj.V_ModelID + 1);
                    SetAttrsTxt(cfg, nextCfg);
                    //隐藏满级标记
                    m_FullLvMark.SetActive(false);
                    string valStr = cfg.q_exp_max.ToString();
                    // Experience short of q_exp_max is drawn in red with NGUI colour markup.
                    // Current 30 against 50 gives "[ff0000]30[-]/50", while 60 against 50 gives
                    // "60/50".
                    if (cfg.q_exp_max > MU.Scence.Battle.RuneMgr.GetInstance().V_Model.V_RuneCurExp)
                    {
                        //Exp--不够
                        valStr = string.Format("[ff0000]{0}[-]/{1}", MU.Scence.Battle.RuneMgr.GetInstance().V_Model.V_RuneCurExp, cfg.q_exp_max);
                    }
                    else
                    {
                        //Exp--够
                        valStr = string.Format("{0}/{1}", MU.Scence.Battle.RuneMgr.GetInstance().V_Model.V_RuneCurExp, cfg.q_exp_max);
                    }
                    m_NeedExpLabel.text = valStr;
                    m_NeedExpLabel.gameObject.SetActive(true);
                }
                else
                {
                    HideAllAddAttrs();
                    HideAllAttrs();
                    // With no next config, the preview and add labels stay hidden and only the
                    // combined text is set.
                    SetAttrsTxt(cfg, null);
                    //显示满级标记
                    m_FullLvMark.SetActive(true);
                    m_NeedExpLabel.gameObject.SetActive(false);
                }
            }
        }
    }
}
