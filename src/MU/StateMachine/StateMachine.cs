using MU.Define;
using MU.Entity;

namespace MU.StateMachine
{
	/// <summary>
	/// Entity state machine: holds one state per EM_ActionState and switches between them.
	/// </summary>
	public class StateMachine
	{
	}
}
