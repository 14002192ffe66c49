using System;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// The battle scene's camera: it keeps its offset to what it follows (the user, or a plot's
	/// object), can glide to a point, and stops drawing the scene's UI layers (head bars) while a
	/// full-screen window covers it.
	/// </summary>
	public class SceneCameraMgr : MonoBehaviour
	{
		/// <summary>
		/// Layers of the scene's own UI (head bars, names) that the scene camera draws.
		/// </summary>
		public static readonly string[] SCENE_UI_LAYERS = { "HeadUI", "UI" };

		public Camera M_MainCamera;
		public GameObject V_CameraObj;
		public float m_rotationY;
		public Vector3 V_Offset = new Vector3(0f, 10f, -8f);

		private GameObject m_PlotTarget;
		private bool m_Smoothing;
		private Vector3 m_SmoothFrom;
		private Vector3 m_SmoothTo;
		private float m_SmoothTime;
		private float m_SmoothElapsed;
		private Action m_SmoothEnd;

		/// <summary>
		/// The camera is this object's own unless another one was handed on; it is the scene's main
		/// camera (Camera.main, through which a tap in the world is cast).
		/// </summary>
		private void Awake()
		{
			if (V_CameraObj == null)
			{
				V_CameraObj = gameObject;
				M_MainCamera = gameObject.GetComponent<Camera>() ?? gameObject.AddComponent<Camera>();
				gameObject.tag = "MainCamera";
			}
		}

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
		/// Draws (true) or stops drawing (false) the scene's UI layers.
		/// </summary>
		public void F_SetScenceCameraUICullingMask(bool pShow)
		{
			if (M_MainCamera == null)
			{
				return;
			}
			int mask = LayerMask.GetMask(SCENE_UI_LAYERS);
			if (pShow)
			{
				M_MainCamera.cullingMask |= mask;
			}
			else
			{
				M_MainCamera.cullingMask &= ~mask;
			}
		}

		/// <summary>
		/// A plot's object is followed instead of the user (null gives the user back); with
		/// pSetPos the camera jumps behind it at once.
		/// </summary>
		public void F_SetPlotCamera(GameObject pTarget, bool pSetPos)
		{
			m_PlotTarget = pTarget;
			if (pSetPos)
			{
				Transform follow = F_GetFollowTransform();
				if (follow != null && V_CameraObj != null)
				{
					V_CameraObj.transform.position = follow.position + V_Offset;
					V_CameraObj.transform.LookAt(follow);
				}
			}
		}

		public GameObject V_PlotTarget
		{
			get { return m_PlotTarget; }
		}

		/// <summary>
		/// Glides the camera over pTime seconds until it looks at pPos; pEnd runs when it is there.
		/// </summary>
		public void F_SmoothMoveCameraToPos(Vector3 pPos, float pTime, Action pEnd)
		{
			if (V_CameraObj == null)
			{
				if (pEnd != null)
				{
					pEnd();
				}
				return;
			}
			m_SmoothFrom = V_CameraObj.transform.position;
			m_SmoothTo = pPos + V_Offset;
			m_SmoothTime = Mathf.Max(pTime, 0.0001f);
			m_SmoothElapsed = 0f;
			m_SmoothEnd = pEnd;
			m_Smoothing = true;
		}

		private Transform F_GetFollowTransform()
		{
			if (m_PlotTarget != null)
			{
				return m_PlotTarget.transform;
			}
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			return user != null ? user.transform : null;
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

		private void LateUpdate()
		{
			if (V_CameraObj == null)
			{
				return;
			}
			if (m_Smoothing)
			{
				m_SmoothElapsed += Time.deltaTime;
				float t = Mathf.Clamp01(m_SmoothElapsed / m_SmoothTime);
				V_CameraObj.transform.position = Vector3.Lerp(m_SmoothFrom, m_SmoothTo, t);
				if (t >= 1f)
				{
					m_Smoothing = false;
					Action end = m_SmoothEnd;
					m_SmoothEnd = null;
					if (end != null)
					{
						end();
					}
				}
				return;
			}
			Transform follow = F_GetFollowTransform();
			if (follow != null)
			{
				V_CameraObj.transform.position = follow.position + V_Offset;
				V_CameraObj.transform.LookAt(follow);
			}
		}
	}
}
