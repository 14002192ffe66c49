/*
 * Shows rune crystal cost as "owned/needed", in red while the player is short. The view binds to
 * the rune model on Start and re-reads the owned count on each crystal-change event. F_SetNeedNum
 * sets the target. F_IsEnough compares the counts cached by the last refresh. Clicking shows the
 * item tip with ways to obtain it.
 */
using UnityEngine;
using MU.UI.Base;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using static Core.MVC.Notifier;
using MU.Property;
using MU.Data.Config;

namespace MU.UI.rune
{
    public class CrystalItemView : ItemIconBase
    {
        protected int m_NeedNum;
        protected int m_Num;

        protected override void Start()
        {
            base.Start();

            // The model must be attached before BindModel, so the crystal-change event reaches
            // OnCrystalNumChange.
            Init(RuneMgr.GetInstance().V_Model);
            BindModel(EM_RuneEventType.RuneCrystalNumChange, OnCrystalNumChange);
        }

        public void F_SetNeedNum(int needNum)
        {
            m_NeedNum = needNum;
            RefreshNum();
        }

        protected virtual void RefreshNum()
        {
            string txt = string.Empty;
            // m_Num is cached here, so F_IsEnough reflects the count as of the latest RefreshNum
            // rather than the live model.
            m_Num = RuneMgr.GetInstance().V_Model.V_CrystalNum;
            if (m_Num < m_NeedNum)
            {
                // The NGUI colour tag turns only the owned count red, e.g. owning 3 of 5 shows a
                // red "3" followed by "/5".
                txt = string.Format("[ff0000]{0}[-]/{1}", m_Num, m_NeedNum);
            }
            else
            {
                txt = string.Format("{0}/{1}", m_Num, m_NeedNum);
            }

            m_NumLabel.text = txt;
        }

        public bool F_IsEnough()
        {
            return m_Num >= m_NeedNum;
        }

        public override void F_ShowTips()
        {
            if (m_Cfg == null)
            {
                return;
            }
            // A tip item is built from the current config only when one is set, so clicks before
            // an icon is assigned do nothing.
            CPackItem item = new CPackItem(m_Cfg);
            if (item != null)
            {
                UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
            }
        }

        protected override void OnClick()
        {
            F_ShowTips();
        }

        private void OnCrystalNumChange(params object[] args)
        {
            RefreshNum();
        }
    }
}
