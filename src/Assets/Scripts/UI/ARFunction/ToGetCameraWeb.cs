/*
 * Shows a device camera feed on a UITexture background, sized to a 1280-wide rectangle with the
 * screen's aspect ratio. The webCamera property picks the second device when m_isBack is false and
 * more than one device exists, otherwise the first, and creates and caches one WebCamTexture per
 * choice. cameraSwitch, ToRunCamera, PauseCamera and StopCamera all drive playback through that
 * property. Update flips the texture when the video rotation angle moves between 0 and 180, and
 * OnDestroy stops the active texture and destroys both cached ones.
 */
namespace Assets.Scripts.UI.ARFunction
{
    using System;
    using UnityEngine;

    public class ToGetCameraWeb : MonoBehaviour
    {
        private WebCamTexture _webcamTexFront;
        private WebCamTexture _webcamTexBack;
        public UITexture m_myBackGroundTexture;
        public bool m_isBack = true;
        /// <summary>
        /// Default request size; Awake replaces it whenever a background texture is assigned.
        /// </summary>
        private int m_width = 0x500;
        private int m_height = 720;
        private string m_deviceName = string.Empty;
        /// <summary>
        /// Is 1 while the 180-degree flip from Update is applied and 0 otherwise, so each flip
        /// happens once per rotation change.
        /// </summary>
        private int rotateIndex = 0;

        private void Awake()
        {
            if (this.m_myBackGroundTexture != null)
            {
                // Forces the back camera at start, whatever value the inspector set.
                this.m_isBack = true;
                this.rotateIndex = 0;
                if (!this.m_isBack)
                {
                    this.m_myBackGroundTexture.transform.localScale = new Vector3(this.m_myBackGroundTexture.transform.localScale.x * -1f, this.m_myBackGroundTexture.transform.localScale.y, this.m_myBackGroundTexture.transform.localScale.z);
                }
                Vector2 vector = MU.Tool.PhoneHelper.GetInstance().F_GetScreenSize();
                float width = 1280f;
                // Keeps the screen's aspect ratio at a fixed width, e.g. a 1920x1080 screen gives
                // 1280 * 1080 / 1920 = 720.
                float scaledHeight = width * vector.y / vector.x;
                vector.x = width;
                vector.y = scaledHeight;
                float ceilWidth = Mathf.Ceil(vector.x);
                float ceilHeight = Mathf.Ceil(vector.y);
                // These sizes are used both for the widget and for any WebCamTexture created
                // later, so they must be set before webCamera is first read.
                this.m_width = (int) ceilWidth;
                this.m_height = (int) ceilHeight;
                this.m_myBackGroundTexture.width = this.m_width;
                this.m_myBackGroundTexture.height = this.m_height;
            }
        }

        public void cameraSwitch()
        {
            // Switching needs a second device, because webCamera only returns a front texture when
            // at least two exist.
            if ((WebCamTexture.devices.Length > 1) && (this.webCamera != null))
            {
                if (this.webCamera.isPlaying)
                {
                    this.webCamera.Stop();
                }
                // The stop above acts on the old camera; after this toggle, webCamera resolves to
                // the other device's texture.
                this.m_isBack = !this.m_isBack;
                if (this.m_myBackGroundTexture.mainTexture != this.webCamera)
                {
                    this.m_myBackGroundTexture.mainTexture = this.webCamera;
                }
                // Negating the x scale mirrors the image horizontally on every switch.
                this.m_myBackGroundTexture.transform.localScale = new Vector3(this.m_myBackGroundTexture.transform.localScale.x * -1f, this.m_myBackGroundTexture.transform.localScale.y, this.m_myBackGroundTexture.transform.localScale.z);
                this.webCamera.Play();
            }
        }

        private void OnDestroy()
        {
            if (this.webCamera != null)
            {
                this.webCamera.Stop();
            }
            // Both cached textures may exist after switching, so each is destroyed separately.
            if (this._webcamTexFront != null)
            {
                UnityEngine.Object.Destroy(this._webcamTexFront);
            }
            if (this._webcamTexBack != null)
            {
                UnityEngine.Object.Destroy(this._webcamTexBack);
            }
        }

        public void PauseCamera()
        {
            if (this.webCamera != null)
            {
                this.webCamera.Pause();
            }
        }

        public void StopCamera()
        {
            if ((this.webCamera != null) && this.webCamera.isPlaying)
            {
                this.webCamera.Stop();
            }
        }

        public void ToRunCamera()
        {
            // Playback only starts when the texture is not already playing, so repeated calls do
            // nothing.
            if (((this.m_myBackGroundTexture != null) && (this.webCamera != null)) && !this.webCamera.isPlaying)
            {
                if (this.m_myBackGroundTexture.mainTexture != this.webCamera)
                {
                    this.m_myBackGroundTexture.mainTexture = this.webCamera;
                }
                this.webCamera.Play();
            }
        }

        private void Update()
        {
            if ((this.m_myBackGroundTexture != null) && (this.webCamera != null))
            {
                // Negating both the x and y scale turns the image by 180 degrees. rotateIndex
                // stops the same angle from flipping it again on every frame.
                if ((this.webCamera.videoRotationAngle == 180) && (this.rotateIndex == 0))
                {
                    this.rotateIndex = 1;
                    this.m_myBackGroundTexture.transform.localScale = new Vector3(this.m_myBackGroundTexture.transform.localScale.x * -1f, this.m_myBackGroundTexture.transform.localScale.y * -1f, this.m_myBackGroundTexture.transform.localScale.z);
                }
                else if ((this.webCamera.videoRotationAngle == 0) && (this.rotateIndex == 1))
                {
                    this.rotateIndex = 0;
                    this.m_myBackGroundTexture.transform.localScale = new Vector3(this.m_myBackGroundTexture.transform.localScale.x * -1f, this.m_myBackGroundTexture.transform.localScale.y * -1f, this.m_myBackGroundTexture.transform.localScale.z);
                }
            }
        }

        /// <summary>
        /// Reading this property also updates m_deviceName. Each texture keeps the size it was
        /// created with, even if m_width or m_height change later.
        /// </summary>
        public WebCamTexture webCamera
        {
            get
            {
                WebCamDevice[] devices = WebCamTexture.devices;
                if (devices.Length <= 0)
                {
                    return null;
                }
                if ((devices.Length > 1) && !this.m_isBack)
                {
                    this.m_deviceName = devices[1].name;
                    if (this._webcamTexFront == null)
                    {
                        this._webcamTexFront = new WebCamTexture(this.m_deviceName, this.m_width, this.m_height);
                    }
                    return this._webcamTexFront;
                }
                this.m_deviceName = devices[0].name;
                if (this._webcamTexBack == null)
                {
                    this._webcamTexBack = new WebCamTexture(this.m_deviceName, this.m_width, this.m_height);
                }
                return this._webcamTexBack;
            }
        }
    }
}
