/*
 * When the effect starts, finds a TweenScale on this object and has the battle fight view of the
 * entity with id pInfo.V_BeLongId play it. Does nothing if either is missing.
 */
using UnityEngine;

using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;

public class TweenEffect : MU.EffectMake.BaseEffect
{
	public TweenEffect()
	{

	}

	public override void F_StartFun( MU.EffectMake.EffectControl pInfo )
	{
		TweenScale pTweenScale = this.gameObject.GetComponent<TweenScale>();
		
		if( pTweenScale != null)
		{
			EntityFightView pView = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView( pInfo.V_BeLongId );
			if(pView != null)
			{
				pView.F_PlayTween( pTweenScale );
			}
		}
	}
}
