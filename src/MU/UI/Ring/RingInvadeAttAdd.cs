/*
 * Shows a ring's stat bonuses in one of three layouts, chosen by whether the ring is active and
 * whether it has reached its max level. F_Refresh picks which attribute groups and the arrow are
 * visible, moves the current group, and sets the localized titles. It fills each body label
 * through GetString, which turns a config's q_property string into one localized line per
 * recognised bonus.
 */
using System;
using UnityEngine;
using MU;
using Core.MVC;
using Core.Panel;
using MU.Define;
using MU.Common;

namespace MU.UI.Ring {
    public class RingInvadeAttAdd : BaseMonoBehaviour {
        [SerializeField]
        GameObject m_CurAttParent;

        [SerializeField]
        GameObject m_NextAttParent;

        [SerializeField]
        UILabel m_CurTitleLabel;

        [SerializeField]
        UILabel m_CurLabel;

        [SerializeField]
        UILabel m_NextTitleLabel;

        [SerializeField]
        UILabel m_NextLabel;

        [SerializeField]
        GameObject arrow;

        /// <summary>
        /// Where the current group sits when it is shown beside the next-level group; centerPos is
        /// used when it is shown alone at max level.
        /// </summary>
        Vector3 leftPos = new Vector3(-542.21f, -18.2f, 0);

        Vector3 centerPos = new Vector3(-248.3f, -18.2f, 0);

        public void F_Refresh (MU.Base.Ring.RingInvadeData data)
        {
            // An inactive ring shows only the next-level bonuses, so the current group's position
            // is left unchanged here.
            if (!data.V_IsActive) {
                m_NextAttParent.SetActive (true);
                m_CurAttParent.SetActive (false);
                m_NextTitleLabel.text = Localization.Get ("design_invade_ring_desc15");
                m_NextLabel.text = GetString (data.V_NextCfg);
                arrow.SetActive (false);
            }
            else {
                // At max level there is no next level, so the current group is centred and the
                // arrow is hidden.
                if (data.V_Lv == data.V_MaxLv) {
                    m_NextAttParent.SetActive (false);
                    m_CurAttParent.SetActive (true);
                    m_CurAttParent.transform.localPosition = centerPos;
                    m_CurTitleLabel.text = Localization.Get ("design_invade_ring_desc14");
                    m_CurLabel.text = GetString (data.V_Cfg);
                    arrow.SetActive (false);
                }
                else {
                    m_NextAttParent.SetActive (true);
                    m_CurAttParent.SetActive (true);
                    m_CurAttParent.transform.localPosition = leftPos;
                    m_CurTitleLabel.text = Localization.Get ("design_invade_ring_desc3");
                    m_CurLabel.text = GetString (data.V_Cfg);
                    m_NextTitleLabel.text = Localization.Get ("design_invade_ring_desc4");
                    m_NextLabel.text = GetString (data.V_NextCfg);
                    arrow.SetActive (true);
                }
            }
        }

        string GetString (MU.Data.Config.CInvadeRing cfg)
        {
            string txt = string.Empty;
            // Entries are separated by ';' and take the form id_value, so "1_50;3_20" gives the
            // desc11 text followed by 50, then the desc13 text followed by 20. A part that is not
            // an integer makes int.Parse throw.
            string[] atts = cfg.q_property.Split (';');
            for (int i = 0; i < atts.Length; i++) {
                string[] des = atts [i].Split ('_');
                int id = int.Parse (des [0]);
                int addValue = int.Parse (des [1]);
                // Ids other than 1, 2 and 3 add no line.
                switch (id) {
                    case 1:
                        txt += Localization.Get ("design_invade_ring_desc11") + addValue + "\n";
                        break;
                    case 2:
                        txt += Localization.Get ("design_invade_ring_desc12") + addValue + "\n";
                        break;
                    case 3:
                        txt += Localization.Get ("design_invade_ring_desc13") + addValue + "\n";
                        break;
                }
            }
            // Drops the trailing "\n" of the last line; the empty check keeps Substring from
            // getting a negative length.
            if (!string.IsNullOrEmpty (txt))
                txt = txt.Substring (0, txt.Length - 1);
            return txt;
        }
    }
}
