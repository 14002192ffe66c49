namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The tombstone a dead field boss leaves at its refresh area until it revives (Tomb entity,
	/// tag Tag_Tomb). A tap on it makes it the user's target, like an entity in the fight.
	/// </summary>
	public class TombView : EntityFightView
	{
		/// <summary>
		/// Becomes the user's selected target (the user's selection calls back here to show the
		/// select effect).
		/// </summary>
		public override void F_Selected()
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			if (user != null && user.V_SelectView != this)
			{
				user.F_EntitySelected(this);
				return;
			}
			base.F_Selected();
		}
	}
}
