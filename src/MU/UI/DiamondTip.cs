using System;
using Core.Panel;
using MU.Define;
using MU.Task;

namespace MU.UI
{
    /// <summary>
    /// The confirmation before spending diamonds (gold) on something: "spend N for …?" in a
    /// two-button alert with a "don't remind me" toggle under pRemindId. Once the player ticked the
    /// toggle for that id (TaskRemind), the spend goes through at once without asking.
    /// </summary>
    public static class DiamondTip
    {
        /// <summary>
        /// Asks to spend pCost of pMoneyType, for pCount × pItemName when a name is given
        /// (pItemId is the item's id); on confirm runs pOnOk. pForceShow asks even when the remind
        /// id is switched off; pHideRemind shows no toggle.
        /// </summary>
        public static void OnDiamondTipShow(Action pOnOk, int pItemId, string pItemName, int pCost, int pCount,
            int pRemindId, EM_Property pMoneyType, bool pForceShow, bool pHideRemind)
        {
            if (!pForceShow && pRemindId > 0 && TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(pRemindId))
            {
                if (pOnOk != null)
                {
                    pOnOk();
                }
                return;
            }
            string desc = string.IsNullOrEmpty(pItemName)
                ? string.Format(Localization.Get("script_DiamondTip_desc0"), pCost)
                : string.Format(Localization.Get("script_DiamondTip_desc1"), pCost, pCount, pItemName);
            int remindId = pHideRemind ? 0 : pRemindId;
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (BaseAlert view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    alert.F_Refresh(desc, string.Empty, string.Empty, string.Empty, remindId);
                }
            }, (type, ret) =>
            {
                if (ret != null && ret.Length > 0 && (bool)ret[0] && pOnOk != null)
                {
                    pOnOk();
                }
            });
        }
    }
}
