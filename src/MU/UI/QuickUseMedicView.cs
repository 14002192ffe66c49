/*
 * Declares an empty view type deriving from Core.MVC.View.
 */
using MU.Scence.Battle;
using Core.MVC;
using MU.Define;
using Core.Timer;

namespace MU.UI
{
	public class QuickUseMedicView : Core.MVC.View
	{
	}
	
}
