/*
 * A popup window whose only control is an OK button wired to close it. The open check always
 * returns true after calling ShowSecondLevelWindowEffect, and the window reports itself to the
 * window system as WinMineTaskTips.
 */
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    public class WinMineTaskTips : BaseWindow
    {
        #region attribute
        [SerializeField]
        private UIButton m_btnOk;
        #endregion

        #region public function
        #endregion

        #region private function
        // Use this for initialization
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_btnOk.onClick, F_OnCloseToDo);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMineTaskTips;
        }
        #endregion
    }
}
