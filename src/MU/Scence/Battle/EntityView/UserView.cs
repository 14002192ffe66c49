using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	public class UserView : PlayerView
	{
	}
}
