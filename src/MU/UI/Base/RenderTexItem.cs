/*
 * Builds an off-screen preview in which a child orthographic camera draws a child backdrop and a
 * shown object into a 512 by 512 RenderTexture, which then appears on a UITexture whose
 * TouchRotate is aimed at that object. F_Init must run first. It loads the backdrop, then creates
 * the camera and texture, then binds the UITexture, in that order so the texture already exists
 * when it is assigned. F_SetLookObj can swap the shown object at any time after that. F_Destroy
 * tears everything down and hands FaceCamera back the object recorded when the camera was made.
 */
namespace MU.UI.Base
{
    using Core.Asset;
    using Core.MVC;
    using MU.EffectMake;
    using System;
    using UnityEngine;

    public class RenderTexItem : BaseMonoBehaviour
    {
        private GameObject m_LookObj;
        private GameObject m_LookCamera;
        private GameObject m_BackObj;
        private RenderTexture m_RenderTex;
        private UITexture m_UITexture;
        private int m_iRenderTexId;
        /// <summary>
        /// Object that FaceCamera.V_CameraRote belonged to before CreateCamera took it over;
        /// F_Destroy passes it back to SetCameraRot.
        /// </summary>
        private GameObject m_preObj;

        /// <summary>
        /// Restores FaceCamera first, then frees the RenderTexture. The texture is not a child
        /// object, so destroying the GameObject would not release it.
        /// </summary>
        public void F_Destroy()
        {
            if (this.m_preObj != null)
            {
                FaceCamera.SetCameraRot(this.m_preObj);
            }
            if (this.m_RenderTex != null)
            {
                UnityEngine.Object.Destroy(this.m_RenderTex);
                this.m_RenderTex = null;
            }
            // Unity's overloaded null check is true once this component is destroyed, so a second
            // call does not touch a dead GameObject.
            if (this != null)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }

        /// <summary>
        /// The id is only stored and exposed through V_iRenderTexId. CreateCamera must run before
        /// SetUITexture, or mainTexture would not be set on the first bind.
        /// </summary>
        public void F_Init(int iId, UITexture Tex, string BackPath, Vector3 vCameraPos, Vector3 vCameraRot)
        {
            this.m_iRenderTexId = iId;
            this.CreateBack(BackPath);
            this.CreateCamera(vCameraPos, vCameraRot);
            this.SetUITexture(Tex);
        }

        /// <summary>
        /// Takes ownership of Obj: the previous shown object is destroyed even if Obj is the same
        /// object or null. Passing null just clears the preview.
        /// </summary>
        public void F_SetLookObj(GameObject Obj, Vector3 vPos, Vector3 vRot, Vector3 vSize)
        {
            if (this.m_LookObj != null)
            {
                UnityEngine.Object.Destroy(this.m_LookObj);
            }
            this.m_LookObj = Obj;
            if (this.m_LookObj != null)
            {
                this.m_LookObj.transform.parent = base.transform;
                this.m_LookObj.transform.localPosition = vPos;
                this.m_LookObj.transform.localRotation = Quaternion.Euler(vRot);
                this.m_LookObj.transform.localScale = vSize;
                // Keeps the drag-rotate control aimed at the new object. If the UITexture is bound
                // later, SetUITexture does this instead.
                if (this.m_UITexture != null)
                {
                    TouchRotate component = this.m_UITexture.GetComponent<TouchRotate>();
                    if (component != null)
                    {
                        component.F_SetCurTarget(this.m_LookObj);
                    }
                }
            }
        }

        /// <summary>
        /// The asset may arrive later through the callback, so m_BackObj can still be null after
        /// F_Init returns.
        /// </summary>
        private void CreateBack(string BackPath)
        {
            if (this.m_BackObj != null)
            {
                UnityEngine.Object.Destroy(this.m_BackObj);
                this.m_BackObj = null;
            }
            if (!string.IsNullOrEmpty(BackPath))
            {
                AssetManager.GetInstance().F_GetAsset(BackPath, delegate (UnityEngine.Object go) {
                    if (go != null)
                    {
                        // The item was destroyed before the asset arrived, so the loaded object is
                        // thrown away instead of being parented to a dead transform.
                        if (this == null)
                        {
                            UnityEngine.Object.Destroy(go);
                            return;
                        }
                        this.m_BackObj = go as GameObject;
                        if (this.m_BackObj != null)
                        {
                            this.m_BackObj.transform.parent = base.transform;
                            this.m_BackObj.transform.localPosition = Vector3.zero;
                            this.m_BackObj.transform.localRotation = Quaternion.identity;
                            this.m_BackObj.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            // The asset loaded but is not a GameObject; an error is logged naming
                            // BackPath.
                            Debuger.LogError("找不到路径为:" + BackPath + " 渲染贴图背景!!!");
                        }
                    }
                }, typeof(GameObject), true, true, false, false, false, false);
            }
        }

        /// <summary>
        /// Re-running this replaces both the camera and its texture, so the UITexture must be bound
        /// again afterwards.
        /// </summary>
        private void CreateCamera(Vector3 vCameraPos, Vector3 vCameraRot)
        {
            if (this.m_LookCamera != null)
            {
                UnityEngine.Object.Destroy(this.m_LookCamera);
                this.m_LookCamera = null;
            }
            if (this.m_RenderTex != null)
            {
                UnityEngine.Object.Destroy(this.m_RenderTex);
                this.m_RenderTex = null;
            }
            this.m_LookCamera = new GameObject("LookCamera");
            this.m_LookCamera.AddComponent<Camera>();
            this.m_LookCamera.AddComponent<EffectMake.CameraRotation>();
            // Recorded before SetCameraRot retargets FaceCamera to the new camera, so F_Destroy
            // can undo it.
            this.m_preObj = (FaceCamera.V_CameraRote == null) ? null : FaceCamera.V_CameraRote.gameObject;
            FaceCamera.SetCameraRot(this.m_LookCamera);
            this.m_LookCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
            this.m_LookCamera.transform.parent = base.transform;
            this.m_LookCamera.transform.localPosition = vCameraPos;
            this.m_LookCamera.transform.localRotation = Quaternion.Euler(vCameraRot);
            this.m_LookCamera.transform.localScale = Vector3.one;
            this.m_LookCamera.GetComponent<Camera>().orthographic = true;
            this.m_LookCamera.GetComponent<Camera>().orthographicSize = 1f;
            // Fully transparent black clear colour, so the UI shows through wherever nothing is
            // drawn.
            this.m_LookCamera.GetComponent<Camera>().backgroundColor = new Color32(0, 0, 0, 0);
            this.m_LookCamera.GetComponent<Camera>().nearClipPlane = 0.1f;
            this.m_LookCamera.GetComponent<Camera>().farClipPlane = 50f;
            // 512 by 512 pixels with a 24-bit depth buffer in ARGB32, which keeps the alpha from
            // the transparent clear colour.
            this.m_RenderTex = new RenderTexture(0x200, 0x200, 0x18, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            this.m_LookCamera.GetComponent<Camera>().targetTexture = this.m_RenderTex;
        }

        /// <summary>
        /// Strips TouchRotate from a previous UITexture only when the new one is a different
        /// object, so rebinding the same texture keeps its component.
        /// </summary>
        private void SetUITexture(UITexture Tex)
        {
            if (this.m_UITexture != null)
            {
                TouchRotate component = this.m_UITexture.GetComponent<TouchRotate>();
                if (component != null && this.m_UITexture != Tex)
                {
                    UnityEngine.Object.Destroy(component);
                }
                this.m_UITexture = null;
            }
            this.m_UITexture = Tex;
            if (this.m_UITexture != null)
            {
                if (this.m_RenderTex != null)
                {
                    this.m_UITexture.mainTexture = this.m_RenderTex;
                }
                TouchRotate rotate2 = this.m_UITexture.GetComponent<TouchRotate>();
                if (rotate2 == null)
                {
                    rotate2 = this.m_UITexture.gameObject.AddComponent<TouchRotate>();
                }
                if (this.m_LookObj != null)
                {
                    rotate2.F_SetCurTarget(this.m_LookObj);
                }
            }
        }

        /// <summary>
        /// Requires F_Init to have created the camera.
        /// </summary>
        public Camera V_Cam
        {
            get
            {
                return this.m_LookCamera.GetComponent<Camera>();
            }
        }

        public int V_iRenderTexId
        {
            get
            {
                return this.m_iRenderTexId;
            }
        }
    }
}
