/*
 * Displays one dragon grade entry in a list: its name and a level label that compares the player's
 * current grade with the highest grade the grade database holds for that dragon. F_Refresh stores
 * the grade config and the optional player record, fills the step values and then rebuilds the
 * label, so RefreshLabel only gives correct text after a refresh. Callers read the stored config
 * and record back through the two read-only properties. F_Select shows selection by scale, offset
 * and transparency, and the mark and dot objects are toggled by callers.
 */
namespace MU.UI.Skillbook
{

    using Core.Panel;
    using MU;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Manager;
    using MU.UI;
    using UnityEngine;

    public class EragonPreviewItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private GameObject m_Mark;
        [SerializeField]
        private UIWidget m_Widget;
        [SerializeField]
        private UILabel m_LvLabel;
        [SerializeField]
        private GameObject m_NewMark;
        [SerializeField]
        private GameObject m_Dot;
        private bool m_IsNew;
        private int m_Step;
        [HideInInspector]
        public int V_CurStep;
        [HideInInspector]
        public int V_MaxStep;
        private PlayerDragonInfo m_DragonInfo;
        private CDragonGrade m_CurCfg;

        private void SetIsNew(bool isNew)
        {
            this.m_IsNew = isNew;
            this.m_NewMark.SetActive(this.m_IsNew);
        }

        /// <summary>
        /// True once the current step has reached or passed the maximum, e.g. step 5 of max 5 gives
        /// true. With no player record and a maximum of 0 it is also true.
        /// </summary>
        public bool F_IsFullLv()
        {
            return (this.V_CurStep >= this.V_MaxStep);
        }

        /// <summary>
        /// A null cfg returns at once and leaves the earlier config, steps and labels unchanged. A
        /// null pInfo means the player has no record, so the step is 0.
        /// </summary>
        public void F_Refresh(CDragonGrade cfg, PlayerDragonInfo pInfo = null)
        {
            if (cfg != null)
            {
                this.m_CurCfg = cfg;
                this.m_DragonInfo = pInfo;
                if (pInfo == null)
                {
                    this.V_CurStep = 0;
                }
                else
                {
                    this.V_CurStep = pInfo.grade;
                }
                // The maximum must be set before RefreshLabel, because every label branch compares
                // against it.
                this.V_MaxStep = DBMgr.GetInstance().V_EragonGradeDB.F_GetMaxStep(cfg.q_dragon_id);
                this.m_NameLabel.text = cfg.q_name;
                this.RefreshLabel();
            }
        }

        /// <summary>
        /// Selected: full size, opaque, widget at (1,1,1). Unselected: 0.8 scale, widget moved 30
        /// units left and drawn at 0.6 alpha.
        /// </summary>
        public void F_Select(bool isSel)
        {
            if (isSel)
            {
                base.transform.localScale = Vector3.one;
                this.m_Widget.transform.localPosition = Vector3.one;
                this.m_Widget.alpha = 1f;
            }
            else
            {
                this.m_Widget.alpha = 0.6f;
                base.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                this.m_Widget.transform.localPosition = new Vector3(-30f, 0f, 0f);
            }
        }

        public void F_ShowMark(bool show)
        {
            this.m_Mark.SetActive(show);
        }

        public void F_ShowDot(bool isShow)
        {
            this.m_Dot.SetActive(isShow);
        }

        /// <summary>
        /// Step 0 shows text "decs9". A step between 1 and max−1 shows "decs10" filled with the
        /// step, e.g. step 4 of max 10. A step equal to max shows "decs11". A step above max or
        /// below 0 leaves the old text. If max is 0, step 0 takes the first branch.
        /// </summary>
        public void RefreshLabel()
        {
            if (this.V_CurStep == 0)
            {
                this.m_LvLabel.text = Localization.Get("design_Eudemon_decs9");
            }
            else if ((this.V_CurStep > 0) && (this.V_CurStep < this.V_MaxStep))
            {
                this.m_LvLabel.text = string.Format(Localization.Get("design_Eudemon_decs10"), this.V_CurStep);
            }
            else if (this.V_CurStep == this.V_MaxStep)
            {
                this.m_LvLabel.text = Localization.Get("design_Eudemon_decs11");
            }
        }

        /// <summary>
        /// Null when the last F_Refresh got no player record.
        /// </summary>
        public PlayerDragonInfo V_DragonInfo
        {
            get
            {
                return this.m_DragonInfo;
            }
        }

        public CDragonGrade V_CurCfg
        {
            get
            {
                return this.m_CurCfg;
            }
        }
    }
}
