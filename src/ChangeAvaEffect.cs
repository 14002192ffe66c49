/*
 * When the effect starts, finds the battle view of the entity that owns the effect and switches it
 * to the avatar named m_NewAvatorName; does nothing if no view is found.
 */
using MU.EffectMake;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;

public class ChangeAvaEffect : BaseEffect
{
    [SerializeField]
    private string m_NewAvatorName = string.Empty;
    public override void F_StartFun(MU.EffectMake.EffectControl pInfo)
    {
        EntityFightView _cView = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(pInfo.V_BeLongId);
        if(_cView != null)
        {
            _cView.F_ChangeAvater(m_NewAvatorName, null);
        }
    }
}
