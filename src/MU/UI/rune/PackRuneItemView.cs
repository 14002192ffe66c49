/*
 * Displays one rune in the rune pack. It shows a quality-coloured name and a stat summary, and
 * tracks whether the rune is picked for the parent PanelRunePack's selection list. F_RefreshInfo
 * looks the rune up by its pack id and fills the labels from its config. F_SetSelectEx is the
 * click path: it updates the mark and adds or removes the id in the parent's list. F_SetSelect
 * only changes the mark, so the parent can set state without being called back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Define;
using MU.Base.Rune;


namespace MU.UI.rune
{
    public class PackRuneItemView : RuneIconBase
    {
        [SerializeField]
        UILabel m_NameLabel;
        [SerializeField]
        UILabel m_AttrLabel;
        [SerializeField]
        GameObject m_SelectMark;

        long m_RuneID;
        bool m_IsSelect;

        PanelRunePack m_Parent;

        private void SetAttrsTxt(CRune cfg)
        {

            // Essence runes (type 2) show only their swallow exp value instead of stat lines.
            if (cfg.q_rune_type == 2)
            {
                m_AttrLabel.text = string.Format(Localization.Get("rune_Essence_Tip"), cfg.q_swallow);
                return;
            }

            // With no stat types the label is left unchanged.
            if (string.IsNullOrEmpty(cfg.q_attr_type))
            {
                return;
            }

            // Types and values pair by index, e.g. types "1;3" with values "50;20" give two lines:
            // property 1 with 50 and property 3 with 20.
            string[] attrs = cfg.q_attr_type.Split(';');
            string[] attrValues = cfg.q_attr_value.Split(';');

            int len = attrs.Length;

            List<string> txts = new List<string>();
            // Extra values beyond the type count are ignored, and fewer values than types logs an
            // error and leaves the label unchanged.
            if (len > 0 && attrValues.Length >= len)
            {
                string txt = string.Empty;
                for (int i = 0; i < len; i++)
                {
                    // int.Parse throws on a non-numeric entry, so both fields must hold plain
                    // integers.
                    int attr = int.Parse(attrs[i]);
                    txt = Localization.Get(string.Format("rune_add_property_{0}", attr));

                    int val = int.Parse(attrValues[i]);

                    string valTxt = RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(attr, val);
                    txt += valTxt;
                    txts.Add(txt);
                }

                if (txts.Count > 0)
                {
                    m_AttrLabel.text = string.Join("\n", txts.ToArray());
                    // If any line still holds the raw "rune_add_property" key text, the whole
                    // label is blanked rather than showing it.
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

        public void F_RefreshInfo(long id)
        {
            m_RuneID = id;
            // An unknown id leaves every label as it was.
            CRuneDataObj info = RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(id);
            if (info != null)
            {
                F_Refresh(info.V_ModelID);
                if (m_Cfg != null)
                {
                    string name = string.Empty;
                    // Essence runes and level-0 runes show the bare name, and other runes show
                    // e.g. "Name lv.3".
                    if (m_Cfg.q_rune_type == 2)
                    {
                        name = m_Cfg.q_name;
                    }
                    else
                    {
                        name = string.Format("{0} lv.{1}", m_Cfg.q_name, m_Cfg.q_level);
                        if (m_Cfg.q_level == 0)
                        {
                            name = m_Cfg.q_name;
                        }
                    }

                    // The name is passed into a localized format chosen by quality, which supplies
                    // its colour.
                    name = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", m_Cfg.q_quality)), name);
                    m_NameLabel.text = name;
                    SetAttrsTxt(m_Cfg);
                }
            }
        }

        public void F_SetParent(PanelRunePack parent)
        {
            m_Parent = parent;
        }

        private void ShowTips()
        {

        }

        public void F_SetSelectEx(bool isSelect)
        {
            m_IsSelect = isSelect;
            m_SelectMark.SetActive(isSelect);

            if (isSelect)
            {
                // The parent keeps the set of picked rune ids, so m_Parent must be set before any
                // click.
                m_Parent.F_AddSceenRune(m_RuneID);
            }
            else
            {
                m_Parent.F_RemoveSceenRune(m_RuneID);
            }
        }

        public void F_SetSelect(bool isSelect)
        {
            m_IsSelect = isSelect;
            m_SelectMark.SetActive(isSelect);
        }

        void OnClick()
        {
            // Each click flips the selection and notifies the parent through F_SetSelectEx.
            F_SetSelectEx(!m_IsSelect);
        }
    }
}
