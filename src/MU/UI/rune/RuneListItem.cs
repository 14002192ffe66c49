/*
 * Shows one packed rune in a list. F_RefreshInfo stores the rune id, looks up its data and passes
 * the model id to the base class's F_Refresh. It then uses the inherited m_Cfg to write the
 * coloured name and the attribute lines. A click forwards the stored id to the parent WinRuneList
 * set through F_SetParent, so that call has to come before any click.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.rune
{
    public class RuneListItem : RuneIconBase
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_AttrLabel;
        [SerializeField]
        private GameObject m_HasMark;
        private WinRuneList m_Parent;
        /// <summary>
        /// Stays -1 until F_RefreshInfo runs; OnClick ignores ids of 0 or less.
        /// </summary>
        private long m_RuneID = -1;

        /// <summary>
        /// Builds one "localized name + value text" line per attribute, joined with newlines. An
        /// empty q_attr_type leaves the label unchanged, and mismatched list lengths only log the
        /// config error.
        /// </summary>
        private void SetAttrsTxt(MU.Data.Config.CRune cfg)
        {
            if (string.IsNullOrEmpty(cfg.q_attr_type))
            { 
                return; 
            }

            string[] typeArr = cfg.q_attr_type.Split(';');
            string[] valueArr = cfg.q_attr_value.Split(';');
            int length = typeArr.Length;

            List<string> tempList = new List<string>();
            if (length > 0 && valueArr.Length >= length)
            {
                string tempStr = string.Empty;
                for (int i = 0; i < length; i++)
                {
                    int idx = int.Parse(typeArr[i]);
                    tempStr = Localization.Get(string.Format("rune_add_property_{0}", idx));
                    int val = int.Parse(valueArr[i]);
                    string txt = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(idx, val);
                    tempStr += txt;
                    tempList.Add(tempStr);
                }
                if (tempList.Count > 0)
                {
                    m_AttrLabel.text = string.Join("\n", tempList.ToArray());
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
            MU.Base.Rune.CRuneDataObj dateObj = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(id);
            if (dateObj != null)
            {
                F_Refresh(dateObj.V_ModelID);
                if (m_Cfg != null)
                {
                    string nameStr = string.Format("{0} lv.{1}", m_Cfg.q_name, m_Cfg.q_level);
                    // Level 0 shows the bare name without the " lv.0" suffix.
                    if (m_Cfg.q_level == 0)
                    {
                        nameStr = m_Cfg.q_name; 
                    }
                    // The localized entry for the quality is a format string that receives the
                    // name text as {0}.
                    nameStr = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", m_Cfg.q_quality)), nameStr);
                    m_NameLabel.text = nameStr;
                    SetAttrsTxt(m_Cfg);
                }
            }
        }
        /// <summary>
        /// 设置itemView已镶嵌标记
        /// </summary>
        /// <param name="has">is has</param>
        public void F_SetHas(bool has)
        {
            m_HasMark.SetActive(has);
        }

        /// <summary>
        /// 设置item Parent
        /// </summary>
        /// <param name="parent">WinRuneList</param>
        public void F_SetParent(WinRuneList parent)
        {
            m_Parent = parent;
        }

        /// <summary>
        /// NGUI sends OnClick to this object when it is clicked.
        /// </summary>
        private void OnClick()
        {
            if (m_RuneID > 0)
            {
                m_Parent.F_OnClickRuneItem(m_RuneID);
            }
        }
    }
}
