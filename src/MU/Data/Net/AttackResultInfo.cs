namespace MU.Data.Net
{
/// <summary>
/// The one attack result that ResAttackResultMessage (102102) carries: the same per-target
/// layout as AttackInfo (target id, die, fight result, damage, element damage, carom damage,
/// special result), which the attacker's own result message lists.
/// </summary>
public class AttackResultInfo : AttackInfo {
    public AttackResultInfo()
    {
    }
}
}
