/*
 * Adds a name label to the rune icon: after the base refresh, it builds the rune's name, with the
 * level added except for q_rune_type 2 runes. It then wraps that name in a localized color format
 * chosen by quality.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Tool;
using Core.Panel;
using MU.Manager;
using static Core.MVC.Notifier;


namespace MU.UI.rune
{
    /// <summary>
    /// 符文合成展示界面符文控制
    /// </summary>
    public class RuneCompoundShowIcon : RuneIconBase
    {
        [SerializeField]
        private UILabel m_NameLabel;

        private void RefreshName()
        {

            if (null != m_Cfg)
            {
                string name = string.Empty;
                if (m_Cfg.q_rune_type == 2)
                {
                    //特殊符文不显示等级
                    name = m_Cfg.q_name;
                }
                else
                {
                    name = string.Format("{0} lv.{1}", m_Cfg.q_name, m_Cfg.q_level);
                }

                // The quality picks a localization key, e.g. quality 3 reads
                // "rune_nameColor_QualityLv3", and the localized text is used as a format with the
                // name as {0}.
                name = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", m_Cfg.q_quality)), name); 

                m_NameLabel.text = name;
            }
        }

        public override void F_Refresh(int id)
        {
            base.F_Refresh(id);
            RefreshName();
        }
    }

}
