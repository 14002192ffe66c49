/*
 * Reuses DungeonStartCountDownAlert as a separate type and adds no members of its own.
 */
namespace MU.UI
{
	public class DungeonStartCountDownAlertSacred : DungeonStartCountDownAlert
	{
	}
}
