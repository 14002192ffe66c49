using Core.Panel;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI
{
	/// <summary>
	/// The AR window (prefab AR/WinARApp): while it is open the user's views are shown under the AR
	/// root and clicks on the map are ignored (V_IsInAR). V_FunctionOpen is set when the server opens
	/// the AR function; the first opening of the window clears its reminder dot.
	/// </summary>
	public class WinARApp : BaseWindow
	{
		/// <summary>
		/// True from the window's start until it is destroyed.
		/// </summary>
		public static bool V_IsInAR;

		/// <summary>
		/// The AR function was opened and the window has not been looked at since.
		/// </summary>
		public static bool V_FunctionOpen;

		protected override void Start()
		{
			base.Start();
			V_IsInAR = true;
			if (V_FunctionOpen)
			{
				V_FunctionOpen = false;
				FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.AR_Function, false);
			}
		}

		protected override void OnDestroy()
		{
			V_IsInAR = false;
			base.OnDestroy();
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinArApp;
		}
	}
}
