using System;
using System.Collections;
using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// Put on a UITexture: renders a camera into a render texture of the screen size times
	/// pScale, blurs it with UITextureBlurEffect and shows the result in the texture, e.g. the
	/// blurred 3D scene behind a ring or dragon panel. With bEndOfFrame the capture waits for the
	/// end of the frame. The callback receives the blurred texture.
	/// </summary>
	public class TextureBlurEffect : BaseMonoBehaviour
	{
		RenderTexture m_Shot;

		public void F_BluerCameraTex(float pScale, GameObject pCamera, Action<Texture> pCallBack, bool bEndOfFrame)
		{
			if (pCamera == null)
				return;
			Camera cam = pCamera.GetComponent<Camera>();
			if (cam == null)
				return;
			if (bEndOfFrame)
				StartCoroutine(CaptureAtEndOfFrame(pScale, cam, pCallBack));
			else
				Capture(pScale, cam, pCallBack);
		}

		IEnumerator CaptureAtEndOfFrame(float pScale, Camera cam, Action<Texture> pCallBack)
		{
			yield return new WaitForEndOfFrame();
			Capture(pScale, cam, pCallBack);
		}

		void Capture(float pScale, Camera cam, Action<Texture> pCallBack)
		{
			int w = Mathf.Max(4, (int)(Screen.width * pScale));
			int h = Mathf.Max(4, (int)(Screen.height * pScale));
			RenderTexture shot = new RenderTexture(w, h, 16);
			RenderTexture old = cam.targetTexture;
			cam.targetTexture = shot;
			cam.Render();
			cam.targetTexture = old;

			UITextureBlurEffect blur = GetComponent<UITextureBlurEffect>();
			if (blur == null)
				blur = gameObject.AddComponent<UITextureBlurEffect>();
			Texture result = blur.F_HandleImage(shot);
			Destroy(shot);

			if (m_Shot != null)
				Destroy(m_Shot);
			m_Shot = result as RenderTexture;
			UITexture tex = GetComponent<UITexture>();
			if (tex != null)
				tex.mainTexture = result;
			if (pCallBack != null)
				pCallBack(result);
		}

		void OnDestroy()
		{
			if (m_Shot != null)
			{
				Destroy(m_Shot);
				m_Shot = null;
			}
		}
	}
}
