/*
 * Builds orthographic cameras at far-off positions, each rendering into a 512 by 512
 * RenderTexture, for showing a model on a UITexture. The index counter and registry are static and
 * separate from ShotByPerspective's, but texture and object cleanup goes through
 * ShotByPerspective.DestroyCameraObject. F_ShowNextTexture places the given object at a camera's
 * actor pose and shows that camera's texture. F_ShowCurTexture does the same for camera data the
 * caller already holds.
 */
using System.Collections.Generic;
using UnityEngine;
using MU;
using MU.EffectMake;

namespace MU.UI
{
    /// <summary>
    /// 相机正交投影进行截图
    /// </summary>
    public class ShotByPerWithHorse
    {
        private const int gameObjectInterval = 20;//每删除一个初始相机位置间隔
        private Vector3 cameraPos = new Vector3(1000, 1000, 0);
        /// <summary>
        /// Shared by all instances; it falls by one only when the highest index is removed.
        /// </summary>
        private static int index = -1;
        private const int depthBuffer = 16;//深度缓冲区 UI显示相机用16
        public static Dictionary<int, ShotByPerWithHorseCameraData> dataList = new Dictionary<int, ShotByPerWithHorseCameraData>();
        private static ShotByPerWithHorse instance;

        public static ShotByPerWithHorse GetInstance()
        {
            if (instance == null)
            {
                instance = new ShotByPerWithHorse();
            }
            return instance;
        }

        public int F_AddCamera(string layerMaskName = "Default")
        {
            return F_AddCamera2(layerMaskName, "Player", "TransparentFX", "Ignore Raycast");
        }

        public int F_AddCamera2(params string[] layerMaskName)
        {
            index++;
            GameObject go = new GameObject("cameraShot");
            go.AddComponent<Camera>();
            // Camera i sits at (1000 + 20i, 1003.5, -1.78), pitched 19 degrees down. Its actor
            // goes to (1000 + 20i, 1000.177, 5), about 3.3 units below and 6.78 units ahead along
            // z.
            go.transform.position = cameraPos + new Vector3(gameObjectInterval * index, 3.5f, -1.78f);
            go.transform.localRotation = Quaternion.Euler(new Vector3(19, 0, 0));
            go.GetComponent<Camera>().orthographic = true;
            // orthographicSize is half the view height, so 3.5 frames 7 units from top to bottom.
            go.GetComponent<Camera>().orthographicSize = 3.5f;
            go.GetComponent<Camera>().backgroundColor = new Color32(0, 0, 0, 0);
            go.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
            go.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;

            ShotByPerWithHorseCameraData data = new ShotByPerWithHorseCameraData();
            data.index = index;
            data.cameraObject = go;
            // The actor is turned 135 degrees about y.
            data.actorAng = Quaternion.Euler(new Vector3(0, 135, -1.54f));
            data.actorPos = new Vector3((gameObjectInterval * index), 0.177f, 5f) + cameraPos;
            // A 512 by 512 colour texture with 24-bit depth, freed through DestroyCameraObject.
            data.cameraObject.GetComponent<Camera>().targetTexture = new RenderTexture(512, 512, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            // Add throws if the index is already present.
            dataList.Add(index, data);
            return index;
        }

        /// <summary>
        /// An unknown index gives an empty data object.
        /// </summary>
        public ShotByPerWithHorseCameraData F_GetCamera(int index)
        {
            if (dataList.ContainsKey(index))
            {
                return dataList[index];
            }
            return new ShotByPerWithHorseCameraData();
        }

        public void F_RemoveCamera(int pIndex)
        {
            if (dataList.ContainsKey(pIndex))
            {
                if (null != dataList[pIndex].cameraObject)
                {
                    Core.MVC.ShotByPerspective.DestroyCameraObject(dataList[pIndex].cameraObject);
                }
                dataList.Remove(pIndex);
                // Only the highest index is handed back, so a reused index is never still in use.
                if (pIndex == index)
                {
                    index--;
                }
            }
        }

        /// <summary>
        /// Forgets all entries without destroying their objects; F_DestroyAllCamera calls it
        /// afterwards.
        /// </summary>
        public void F_ClearHistory()
        {
            index = -1;
            dataList.Clear();
        }

        public void F_DestroyAllCamera()
        {
            foreach (KeyValuePair<int, ShotByPerWithHorseCameraData> kvp in dataList)
            {
                if (null != kvp.Value.cameraObject)
                {
                    Core.MVC.ShotByPerspective.DestroyCameraObject(kvp.Value.cameraObject);
                }
            }
            F_ClearHistory();
        }

        public ShotByPerWithHorseCameraData F_ShowNextTexture(UITexture showTexture, GameObject obj)
        {
            ShotByPerWithHorseCameraData pCameraData = new ShotByPerWithHorseCameraData();
            if (dataList.Count > 1)
            {
                int i = 0;
                foreach (ShotByPerWithHorseCameraData kvp in dataList.Values)
                {
                    if (null == kvp.cameraObject)
                    {
                        pCameraData = kvp;
                        break;
                    }
                    i++;
                }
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
            
            // The object takes the chosen camera's actor pose, and the UITexture, when given,
            // shows that camera's texture.
            obj.transform.position = pCameraData.actorPos;
            obj.transform.rotation = pCameraData.actorAng;
            if (showTexture != null)
            {
                showTexture.mainTexture = pCameraData.cameraObject.GetComponent<Camera>().targetTexture;
            }
            return pCameraData;
        }

        /// <summary>
        /// Re-applies a known camera's actor pose and texture to a new object or UITexture.
        /// pCameData must still have its camera object.
        /// </summary>
        public void F_ShowCurTexture(ShotByPerWithHorseCameraData pCameData, UITexture pShowTexture, GameObject pObj)
        {
            pObj.transform.position = pCameData.actorPos;
            pObj.transform.rotation = pCameData.actorAng;
            if (pShowTexture != null)
            {
                pShowTexture.mainTexture = pCameData.cameraObject.GetComponent<Camera>().targetTexture;
            }
        }
    }
}
