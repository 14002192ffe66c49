using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// The battle scene's camera: follows the user and serves the plot camera.
	/// </summary>
	public class SceneCameraMgr : MonoBehaviour
	{
	}
}
