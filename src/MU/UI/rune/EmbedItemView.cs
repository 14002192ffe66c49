/*
 * Shows one rune embed slot. F_RefreshPos loads the embedded rune at a position or switches the
 * slot to its empty look. A red dot on an empty slot means the model has a rune that can be
 * embedded. On a filled slot it means the rune can level up with the current exp. Exp changes only
 * re-check filled slots, and pack add/remove events only re-check empty ones. A selected toggle
 * reports the slot position to the parent PanelRuneEmbed.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Define;
using MU.Base.Rune;
using static Core.MVC.Notifier;


namespace MU.UI.rune
{
    public class EmbedItemView : RuneIconBase
    {
        [SerializeField]
        GameObject m_SelectMark;
        [SerializeField]
        UILabel m_LvLabel;
        [SerializeField]
        GameObject m_EmptyEff;
        [SerializeField]
        GameObject m_Dot;

        PanelRuneEmbed m_Parent;
        /// <summary>
        /// Stays -1 until F_RefreshPos assigns a slot, and is the value reported to the parent on
        /// click.
        /// </summary>
        int m_Pos = -1;
        /// <summary>
        /// Chooses which dot rule RefreshDot uses and which model events are allowed to refresh
        /// this slot.
        /// </summary>
        bool m_IsNull = true;

        void Start()
        {
            Init(RuneMgr.GetInstance().V_Model);
            BindModel(EM_RuneEventType.RuneCurExpChange, OnCurExpChange);
            BindModel(EM_RuneEventType.PackRuneRemove, OnPackRuneChange);
            BindModel(EM_RuneEventType.PackRuneAdd, OnPackRuneChange); 
        }

        private void SetLvText(int lv)
        {
            string txt = string.Format("Lv.{0}", lv);
            m_LvLabel.text = txt;
        }

        /// <summary>
        /// Returns false when there is no config or the rune is at max level. Otherwise it returns
        /// true once current exp reaches the level's q_exp_max, e.g. a cap of 100 with 120 exp
        /// returns true.
        /// </summary>
        private bool CheckCanUpLv()
        {
            if (m_Cfg != null)
            {
                if (m_Cfg.q_level == m_Cfg.q_max_level)
                {
                    return false;
                }

                if (m_Cfg.q_exp_max <= RuneMgr.GetInstance().V_Model.V_RuneCurExp)
                {
                    return true;
                }
            }
            return false;
        }

        private void ShowDot(bool show)
        {
            m_Dot.SetActive(show);
        }

        private void RefreshDot()
        {
            if (m_IsNull)
            {
                if (RuneMgr.GetInstance().V_Model.F_HasEmbedRune())
                {
                    ShowDot(true);
                }
                else
                {
                    ShowDot(false);
                }
            }
            else
            {
                if (CheckCanUpLv())
                {
                    ShowDot(true);
                }
                else
                {
                    ShowDot(false);
                }
            }
        }

        public void F_RefreshPos(int pos)
        {
            m_Pos = pos;
            // A null result means nothing is embedded at this position.
            CRuneDataObj obj = RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(pos);
            if (obj != null)
            {
                m_IsNull = false;
                F_Refresh(obj.V_ModelID);
                if (m_Cfg != null)
                {
                    SetLvText(m_Cfg.q_level);
                }
                m_EmptyEff.SetActive(false);
            }
            else
            {
                m_IsNull = true;
                // The config is dropped so the empty slot keeps no stale rune data from an earlier
                // refresh.
                m_Cfg = null;
                m_EmptyEff.SetActive(true);
                m_LvLabel.text = string.Empty;
                F_Clear();
            }
            // The dot is recomputed only after m_IsNull and m_Cfg match the new slot state.
            RefreshDot();
        }

        public void F_SetSelect(bool isSelect)
        {
            UIToggle toggle = this.GetComponent<UIToggle>();
            if (null != toggle)
            {
                toggle.value = isSelect;
            }
        }

        public void F_SetParent(PanelRuneEmbed parent)
        {
            m_Parent = parent;
        }

        /// <summary>
        /// Receives the toggle's new value, and only a true value forwards the position.
        /// F_SetParent must have been called first.
        /// </summary>
        public void F_OnClick(bool val)
        {
            if (val)
            {
                m_Parent.F_SetSelectPos(m_Pos);
            }
        }

        private void OnCurExpChange(params object[] args)
        {
            if (!m_IsNull)
            {
                RefreshDot();
            }
        }

        private void OnPackRuneChange(params object[] args)
        {
            if (m_IsNull)
            {
                RefreshDot();
            }
        }
    }
}
