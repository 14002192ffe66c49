/*
 * Task logic states from Idle at 0, the default, to Deliver at 6.
 */
namespace MU.Define
{
	public enum TaskLogicType
	{
		Idle,
		WaitPick,
		WaitShoe,
		WaitMoving,
		KillMonster,
		Plot,
		Deliver
	}
}
