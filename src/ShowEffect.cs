/*
 * Looks up the battle fight view for the effect's V_BeLongId when started and switches it from
 * hidden to shown. A missing view is simply skipped, so the effect does nothing.
 */
using UnityEngine;
using MU.EffectMake;

using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;

public class ShowEffect : BaseEffect
{
    public override void F_StartFun(EffectControl pInfo)
    {
        EntityFightView l_pEntityFightView =
            BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(pInfo.V_BeLongId);
        if (l_pEntityFightView != null)
        {
            l_pEntityFightView.F_SetHideToShow();
        }
    }
}
