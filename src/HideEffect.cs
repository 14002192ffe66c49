/*
 * HideEffect looks up the battle fight view for the effect's V_BeLongId when started and switches
 * it from shown to hidden, doing nothing if no view is found. HideEffectSimple switches off its
 * own GameObject V_delay seconds after each time it is enabled.
 */
using UnityEngine;
using MU.EffectMake;

using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
public class HideEffect : BaseEffect
{
    public override void F_StartFun(EffectControl pInfo)
    {
        EntityFightView l_pEntityFightView =
            BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(pInfo.V_BeLongId);
        if (l_pEntityFightView != null)
        {
            l_pEntityFightView.F_SetShowToHide();
        }
    }
}
public class HideEffectSimple : MonoBehaviour
{
    public float V_delay = 1.0f;
    private float m_beginTime = 0;
    void OnEnable()
    {
        // The timer restarts on every enable, so a reused object waits the full delay again; e.g.
        // with a delay of 1.0 and an enable at time 10, it turns off on the first frame at or
        // after time 11.
        m_beginTime = Time.time;
    }

    void Update()
    {
        if (Time.time - m_beginTime >= V_delay)
        {
            gameObject.SetActive(false);
        }
    }
}
