/*
 * Builds perspective cameras at far-off positions, each rendering into a 512 by 512 RenderTexture,
 * and places a model in front of one for display on a UITexture. The counter and the camera
 * registry are static, so every instance shares them. When more than one camera is registered,
 * F_ShowNextTexture reuses the first one that still has an object; otherwise it adds one through
 * F_AddCamera and F_AddCamera2. DestroyCameraObject frees a camera's texture and object, and
 * ShotByPerWithHorse uses it too.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU;
using MU.EffectMake;

namespace Core.MVC
{
    /// <summary>
    /// 相机透视投影进行截图
    /// </summary>
    public class ShotByPerspective
    {
        private const int gameObjectInterval = 20;//每删除一个初始相机位置间隔
        private Vector3 cameraPos = new Vector3(1000, 1000, 0);
        /// <summary>
        /// Static, so it is shared with any other instance. F_RemoveCamera lowers it only when the
        /// highest index is removed.
        /// </summary>
        private static int index = -1;
        private const int depthBuffer = 16;//深度缓冲区 UI显示相机用16
        public static Dictionary<int, PerspectiveCameraData> dataList = new Dictionary<int, PerspectiveCameraData>();
        private static ShotByPerspective instance;

        public static ShotByPerspective GetInstance()
        {
            if (instance == null)
            {
                instance = new ShotByPerspective();
            }
            return instance;
        }

        /// <summary>
        /// Adds the given layer plus Player, TransparentFX and Ignore Raycast to the camera's
        /// culling mask.
        /// </summary>
        public int F_AddCamera(string layerMaskName = "Default")
        {
            return F_AddCamera2(layerMaskName, "Player", "TransparentFX", "Ignore Raycast");
        }

        public int F_AddCamera2(params string[] layerMaskName)
        {
            index++;
            GameObject go = new GameObject("cameraShot");
            go.AddComponent<Camera>();
            // Camera i sits at (1000 + 20i, 1001.4, 2.8), pitched 6 degrees down. Its actor goes
            // to (1000 + 20i, 1000.177, 5), 2.2 units ahead along z.
            go.transform.position = cameraPos + new Vector3(gameObjectInterval * index, 1.4f, 2.8f);
            go.transform.localRotation = Quaternion.Euler(new Vector3(6, 0, 0));
            go.GetComponent<Camera>().fieldOfView = 60;
            go.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
            go.GetComponent<Camera>().backgroundColor = new Color32(0, 0, 0, 0);
            // Each name sets its layer's bit; Default (0), TransparentFX (1) and Ignore Raycast
            // (2) alone give 1 | 2 | 4 = 7.
            go.GetComponent<Camera>().cullingMask = layerMaskName.Aggregate(0, (result, item) => result | 1 << LayerMask.NameToLayer(item));
            go.GetComponent<Camera>().aspect = 1f;

            PerspectiveCameraData data = new PerspectiveCameraData();
            data.index = index;
            data.cameraObject = go;
            data.actorAng = Quaternion.Euler(new Vector3(0, 180, -1.54f));
            data.actorPos = new Vector3((gameObjectInterval * index), 0.177f, 5f) + cameraPos;
            data.cameraObject.GetComponent<Camera>().targetTexture = new RenderTexture(512, 512, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            // index stays at or above every key, since F_RemoveCamera only decrements it for the highest slot.
            dataList.Add(index, data);
            return index;
        }

        /// <summary>
        /// An index with no entry gives an empty PerspectiveCameraData.
        /// </summary>
        public PerspectiveCameraData F_GetCamera(int index)
        {
            if (dataList.ContainsKey(index))
            {
                return dataList[index];
            }
            return new PerspectiveCameraData();
        }

        public void F_RemoveCamera(int pIndex)
        {
            if (dataList.ContainsKey(pIndex))
            {
                if (null != dataList[pIndex].cameraObject)
                {
                    DestroyCameraObject(dataList[pIndex].cameraObject);
                }
                dataList.Remove(pIndex);
                if (pIndex == index)
                {
                    index--;
                }
            }
        }

        /// <summary>
        /// Forgets all entries without destroying their objects; F_DestroyAllCamera calls it after
        /// destroying them.
        /// </summary>
        public void F_ClearHistory()
        {
            index = -1;
            dataList.Clear();
        }

        public void F_DestroyAllCamera()
        {
            foreach (KeyValuePair<int, PerspectiveCameraData> kvp in dataList)
            {
                if (null != kvp.Value.cameraObject)
                {
                    DestroyCameraObject(kvp.Value.cameraObject);
                }
            }
            F_ClearHistory();
        }

        /// <summary>
        /// The texture is detached from the camera before it is released and destroyed. Without a
        /// Camera component that step is skipped and only the object is destroyed. Object.Destroy
        /// takes effect at the end of the frame.
        /// </summary>
        internal static void DestroyCameraObject(GameObject cameraObject)
        {
            Camera cam = cameraObject.GetComponent<Camera>();
            if (cam != null && cam.targetTexture != null)
            {
                RenderTexture rt = cam.targetTexture;
                cam.targetTexture = null;
                rt.Release();
                Object.Destroy(rt);
            }
            Object.Destroy(cameraObject);
        }

        public PerspectiveCameraData F_ShowNextTexture(UITexture showTexture, GameObject obj)
        {
            PerspectiveCameraData pCameraData = new PerspectiveCameraData();
            // With two or more entries, the first entry the dictionary enumerates that still has a
            // camera object is reused. With no entry or one entry, a new camera is always added.
            if (dataList.Count > 1)
            {
                int i = 0;
                foreach (PerspectiveCameraData kvp in dataList.Values)
                {
                    if (null != kvp.cameraObject)
                    {
                        pCameraData = kvp;
                        break;
                    }
                    i++;
                }
                // A fresh camera is made when every entry's object is gone.
                if (pCameraData.cameraObject == null)
                {
                    int tIndex = F_AddCamera();
                    pCameraData = F_GetCamera(tIndex);
                }
            }
            else
            {
                int tIndex = F_AddCamera();
                pCameraData = F_GetCamera(tIndex);
            }

            obj.transform.position = pCameraData.actorPos;
            obj.transform.rotation = pCameraData.actorAng;
            if (showTexture != null)
            {
                showTexture.mainTexture = pCameraData.cameraObject.GetComponent<Camera>().targetTexture;
            }
            return pCameraData;
        }
    }
}
