/*
 * Editor helper that captures a top-down image of a map. F_OnClickInit places this object over the
 * map, points it straight down and configures its camera to a pixel rect of V_MapWH.
 * F_OnClickScreenShot renders that camera into an offscreen texture and saves the result as a PNG
 * in the project's Resources folder.
 */
using System.IO;
using UnityEngine;

namespace MU.MapEdit
{
    public class ScreenShot:MonoBehaviour
    {
        public Vector2 V_MapWH = new Vector2(100, 100);
        public float V_ScreenShotScale=1f;

        public void F_OnClickInit()
        {
            // A zero width or height would give an empty pixel rect, so setup is refused.
            if (V_MapWH.x == 0 || V_MapWH.y == 0)
            {
                Debug.LogError("截图的宽高不能为0，无法初始化");
                return;
            }

            this.transform.localPosition = new Vector3(V_MapWH.x/4, 0, V_MapWH.y/4);
            // A 90 degree turn about x points the camera's forward axis straight down.
            this.transform.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));

            if (GetComponent<Camera>() != null)
            {
                GetComponent<Camera>().clearFlags = CameraClearFlags.Nothing;
                GetComponent<Camera>().ResetProjectionMatrix();
                GetComponent<Camera>().nearClipPlane = -100;
                GetComponent<Camera>().farClipPlane = 1000;
                GetComponent<Camera>().orthographicSize = 74;
                GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
                GetComponent<Camera>().pixelRect = new Rect(0, 0, V_MapWH.x, V_MapWH.y);
            }
        }

        public void F_OnClickScreenShot()
        {
            if (GetComponent<Camera>() != null)
            {
                CaptureCamera(GetComponent<Camera>(), V_MapWH);
            }
        }

        private Texture2D CaptureCamera(Camera pCamera, Vector2 pRect)
        {
            // Output size is the map size times V_ScreenShotScale, so 100 by 100 at scale 2 gives
            // a 200 by 200 pixel image.
            Rect tRect = new Rect(0, 0, pRect.x * V_ScreenShotScale, pRect.y * V_ScreenShotScale);

            RenderTexture tRender = new RenderTexture((int)tRect.width,(int)tRect.height,0);
            pCamera.targetTexture = tRender;
            pCamera.Render();
            RenderTexture.active = tRender;

            Texture2D tTexture2D = new Texture2D((int)tRect.width, (int)tRect.height, TextureFormat.RGB24, false);
            // ReadPixels reads from RenderTexture.active, which is why it is set just above; both
            // are reset afterwards so the camera draws to the screen again.
            tTexture2D.ReadPixels(tRect,0,0);
            tTexture2D.Apply();
            pCamera.targetTexture = null;
            RenderTexture.active = null;

            byte[] tBytes = tTexture2D.EncodeToPNG();
            // The same file name is used on every capture, so each shot overwrites the previous
            // one.
            string tFileName = Application.dataPath+ "/Resources/ScreenShot.png";
            File.WriteAllBytes(tFileName,tBytes);

            Debug.Log("截图完毕，输出目录为：" + tFileName);

            return tTexture2D;
        }

    }
}
