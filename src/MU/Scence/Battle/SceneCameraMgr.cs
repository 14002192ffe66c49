using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// The battle scene's camera: it keeps its offset to the user it follows.
	/// </summary>
	public class SceneCameraMgr : MonoBehaviour
	{
		public Camera M_MainCamera;
		public GameObject V_CameraObj;
		public float m_rotationY;
		public Vector3 V_Offset = new Vector3(0f, 10f, -8f);

		public GameObject V_ActiveCameraObj
		{
			get { return V_CameraObj; }
		}

		public void F_SetScenceCameraActive(bool pActive)
		{
			if (V_CameraObj != null)
			{
				V_CameraObj.SetActive(pActive);
			}
		}

		/// <summary>
		/// Puts the camera back behind the user.
		/// </summary>
		public void F_ResetCameraToUser()
		{
			UserView user = BattleMgr.GetInstance().V_AllViewMgr != null ? BattleMgr.GetInstance().V_AllViewMgr.V_UserView : null;
			if (user != null && V_CameraObj != null)
			{
				V_CameraObj.transform.position = user.transform.position + V_Offset;
				V_CameraObj.transform.LookAt(user.transform);
			}
		}
	}
}
