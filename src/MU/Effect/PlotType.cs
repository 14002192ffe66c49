/*
 * Plot step kinds: None is 0, then the Plot_ members run 1 to 18 in declared order.
 */
namespace MU.Effect
{
	public enum PlotType
	{
		None,
		Plot_Ani,
		Plot_Sound,
		Plot_DelayShow,
		Plot_Trans,
		Plot_BlackChat,
		Plot_CallBack,
		Plot_Pause,
		Plot_Shake,
		Plot_BlackWord,
		Plot_ShowName,
		Plot_Bezier,
		Plot_NpcChat,
		Plot_BlackHead,
		Plot_Role,
		Plot_JobShow,
		Plot_BlackText,
		Plot_Black,
		Plot_BlackMovie
	}
}
