/*
 * Passes the effect's V_BeLongId to the battle monster list view's F_DelDeadMonster when started.
 */
using UnityEngine;
using MU.EffectMake;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;

public class DestroyEffect : BaseEffect
{
    public override void F_StartFun(EffectControl pInfo)
    {
        BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_DelDeadMonster(pInfo.V_BeLongId);
    }
}
