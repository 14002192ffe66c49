/*
 * Animates a level-up tip for the eudemon. It shows the old and new levels, and the values of
 * attributes 3001 and 3002 at the old level with their gains at the new one. It reads both level
 * configs from DBMgr and parses their attribute strings with GetAttrVals. It restarts an alpha
 * tween, and OnFinish hides the tip.
 */
using System.Collections.Generic;

using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI.eudemon
{
    public class EudemonLvUpTip : BaseMonoBehaviour
    {
        [SerializeField]
        private TweenAlpha m_Tween;
        [SerializeField]
        private UILabel m_OldLvLabel;
        [SerializeField]
        private UILabel m_CurLvLabel;
        [SerializeField]
        private UILabel m_CurAttLabel;
        [SerializeField]
        private UILabel m_AddAttLabel;

        /// <summary>
        /// Parses "id_value" pairs separated by '|'. "3001_10|3002_20" gives {3001: 10, 3002: 20}.
        /// Entries without '_' are skipped, and a repeated id keeps its last value.
        /// </summary>
        private Dictionary<int, int> GetAttrVals(CMagicbookLevel cfg)
        {
            var dic = new Dictionary<int, int>();

            if (cfg != null && !string.IsNullOrEmpty(cfg.attributes_str))
            {
                string[] infos = cfg.attributes_str.Split('|');

                for (int i = 0; i < infos.Length; i++)
                {
                    string[] val = infos[i].Split('_');
                    if (val.Length > 1)
                        dic[int.Parse(val[0])] = int.Parse(val[1]);
                }
            }

            return dic;
        }

        public void F_Refresh(int oldLv, int lv)
        {
            m_OldLvLabel.text = oldLv.ToString();
            m_CurLvLabel.text = lv.ToString();

            var oldCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonLvConfigInfo(oldLv);
            var curCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonLvConfigInfo(lv);

            // If either config or either attribute is missing, the attribute labels keep their
            // previous text.
            if (oldCfg != null && curCfg != null)
            {
                var oldVals = GetAttrVals(oldCfg);
                var curVals = GetAttrVals(curCfg);

                int att1 = 3001;
                int att2 = 3002;

                if (oldVals.ContainsKey(att1) && oldVals.ContainsKey(att2))
                {
                    m_CurAttLabel.text = string.Format("{0}-{1}", oldVals[att1], oldVals[att2]);

                    if (curVals.ContainsKey(att1) && curVals.ContainsKey(att2))
                    {
                        // Gains are differences between the two levels. Old 10 and 20 with new 15
                        // and 28 show "10-20" and "+5-8".
                        m_AddAttLabel.text = string.Format("+{0}-{1}", curVals[att1] - oldVals[att1], curVals[att2] - oldVals[att2]);
                    }
                }
            }

            // The tween is reset before playing, so a level-up shown mid-fade starts again from
            // the beginning.
            m_Tween.enabled = true;
            m_Tween.ResetToBeginning();
            m_Tween.Play(true);
        }

        public void OnFinish()
        {
            gameObject.SetActive(false);
        }
    }
}
