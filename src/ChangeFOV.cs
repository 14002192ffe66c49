/*
 * Shrinks the field of view of this object's camera when the screen is wider than
 * StandardResolution, offsetting the extra width; at or below that aspect the FOV is left
 * untouched.
 */
using UnityEngine;

public class ChangeFOV : MonoBehaviour
{
	private Camera m_camera = null;

	/// <summary>  
	/// 开始时的摄像机FOV  
	/// </summary>  
	private float StartFOV;

	/// <summary>  
	/// 需要调整至的FOV  
	/// </summary>  
	private float TargetFOV;

	/// <summary>  
	/// 按标准16：9缩放的宽度  
	/// </summary>  
	private float StandardWidth;

	/// <summary>  
	/// 标准16:9的分辨率  
	/// </summary>  
	[SerializeField]
	public float StandardResolution=1.7777778f;

	/// <summary>   
	/// 缩放系数，数值越大，拉伸效果越不明显   
	/// </summary>   
	[SerializeField]
	public float Scale = 150;

	private void Start()
	{
		m_camera = transform.GetComponent<Camera>();

		if (m_camera != null)
		{
			StartFOV = m_camera.fieldOfView;
			TargetFOV = StartFOV;
		}
	}

	private void Update()
	{
		if (m_camera != null)
		{
			if ((Screen.width* 1f) / (Screen.height* 1f) > StandardResolution)
			{
				StandardWidth = Screen.height * StandardResolution;
				// Example: 2560x1080 gives StandardWidth 1920 and excess 640, so 640/150 ≈ 4.27 is
				// subtracted from the StartFOV captured in Start, not from the current FOV.
				TargetFOV = (Screen.width * 1f - StandardWidth) / Scale;

				m_camera.fieldOfView = StartFOV - TargetFOV;
			}
		}
	}
}
