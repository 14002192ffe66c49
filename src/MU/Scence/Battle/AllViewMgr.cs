using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Holds the scene's view roots (user, players, monsters, npcs, ...) under the UI root;
	/// kept by BattleMgr as V_AllViewMgr.
	/// </summary>
	public class AllViewMgr : MonoBehaviour
	{
	}
}
