using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	public class EntityFightView : EntityView
	{
	}
}
