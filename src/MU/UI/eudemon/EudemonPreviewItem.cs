/*
 * Shows one eudemon stage row in a preview list. F_Refresh fills the name, level text and quality
 * text from a CMagicbookQuality row and stores the current and max level. It then looks up the
 * local player's eudemon info to decide whether to show a "new" mark and an unlock dot. F_Select
 * switches between a full-size look and a shrunk, faded, shifted look. Selecting a row that shows
 * the new mark and has a positive step hides the mark and records the step through
 * F_AddNewEudemon.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Scence.Battle.EntityView;
using MU.Base.Eudemon;
using MU.Manager;

namespace MU.UI.eudemon
{
    public class EudemonPreviewItem : BaseMonoBehaviour
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        [SerializeField]
        private UILabel m_NameLabel;
        /// <summary>
        /// 标记
        /// </summary>
        [SerializeField]
        private GameObject m_Mark;
        /// <summary>
        /// 激活状态控制组件
        /// </summary>
        [SerializeField]
        private UIWidget m_Widget;
        /// <summary>
        /// 等级情况
        /// </summary>
        [SerializeField]
        private UILabel m_LvLabel;

        [SerializeField]
        private GameObject m_NewMark;
        [SerializeField]
        private GameObject m_Dot;

        /// <summary>
        /// 品阶文字
        /// </summary>
        [SerializeField]
        private UILabel m_QualityLabel;

        /// <summary>
        /// Written by F_Refresh and read by F_IsFullLv and RefreshLabel; both levels are public.
        /// </summary>
        [HideInInspector]
        public int V_CurLv;
        [HideInInspector]
        public int V_MaxLv;

        /// <summary>
        /// Set only through SetIsNew, which also shows or hides the new mark.
        /// </summary>
        private bool m_IsNew = false;
        private int m_Step = 0;

        private void SetIsNew(bool isNew)
        {
            m_IsNew = isNew;
            m_NewMark.SetActive(m_IsNew);
        }

        private void RefreshQuality(int quality)
        {
            m_QualityLabel.text = Localization.Get("design_eudemon_quality_" + quality);
        }

        public bool F_IsFullLv()
        {
            return V_CurLv >= V_MaxLv;
        }

        public void F_Refresh(CMagicbookQuality cfg, int curLv, int maxLv)
        {
            // A null config returns before anything changes, so the row keeps its earlier state.
            if (cfg == null)
            {
                return;
            }

            m_Step = cfg.q_steplv;
            
            m_NameLabel.text = cfg.q_name;
            V_CurLv = curLv;
            V_MaxLv = maxLv;

            RefreshLabel();
            RefreshQuality(cfg.q_level);

            // The view is looked up under the local user's id and cast to EudemonView.
            EudemonView eudemonView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (null != eudemonView)
            {
                CUserEudemon userEuseomInfo = eudemonView.F_GetUserEudemonInfo();
                if (null != userEuseomInfo)
                {
                    // The mark shows when the row is flagged new and its step is not yet in the
                    // player's new-eudemon list. This method only ever turns the mark and dot on,
                    // so a reused row keeps any earlier mark or dot.
                    if (1 == cfg.q_new && !userEuseomInfo.V_NewEudemonList.Contains(m_Step))
                    {
                        SetIsNew(true);
                    }

                    if (userEuseomInfo.F_CanUnlock(m_Step))
                    {
                        F_ShowDot(true);
                    }
                }
            }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        /// <param name="isSel">是否选择</param>
        public void F_Select(bool isSel)
        {
            // Selected rows use scale 1 and alpha 1. Unselected rows use scale 0.8, alpha 0.6 and
            // a widget shifted 30 units left.
            if (isSel)
            {
                transform.localScale = new Vector3(1, 1, 1);
                m_Widget.transform.localPosition = new Vector3(1, 1, 1);
                m_Widget.alpha = 1;

                // Rows with step 0 or below keep their new mark when selected.
                if (m_IsNew && m_Step > 0)
                {
                    SetIsNew(false);

                    EudemonView eudemonView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
                    if (null != eudemonView)
                    {
                        CUserEudemon userEuseomInfo = eudemonView.F_GetUserEudemonInfo();
                        if (null != userEuseomInfo)
                        {
                            userEuseomInfo.F_AddNewEudemon(m_Step);
                        }
                    }
                }
            }
            else
            {
                m_Widget.alpha = 0.6f;
                transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                m_Widget.transform.localPosition = new Vector3(-30f, 0, 0);
            }
        }

        public void F_ShowMark(bool show)
        {
            m_Mark.SetActive(show);
        }

        public void F_ShowDot(bool isShow)
        {
            m_Dot.SetActive(isShow);
        }

        public void RefreshLabel()
        {
            // Level 0 shows the locked text, and a level between 0 and max shows the formatted
            // level; for example, level 3 of 10 formats decs10 with 3. A level equal to max shows
            // the full text. Negative levels or levels above max leave the label unchanged.
            if (V_CurLv == 0)
            {
                m_LvLabel.text = Localization.Get("design_Eudemon_decs9");
            }
            else if (V_CurLv > 0 && V_CurLv < V_MaxLv)
            {
                m_LvLabel.text = string.Format(Localization.Get("design_Eudemon_decs10"), V_CurLv);
            }
            else if (V_CurLv == V_MaxLv)
            {
                m_LvLabel.text = Localization.Get("design_Eudemon_decs11");
            }
        }
    }
}
