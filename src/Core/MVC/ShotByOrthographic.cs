/*
 * Creates orthographic cameras far from the scene, each rendering into its own square
 * RenderTexture, and places a model in front of one so a UITexture can show it. F_ShowNextTexture
 * calls F_AddCamera to build a camera and a CameraData entry under a new index. It then moves the
 * given object to that entry's actor pose and puts the camera's texture on the UITexture.
 * F_RemoveCamera and F_DestroyAllCamera release the textures and destroy the camera objects.
 * Adding a camera also passes it to FaceCamera.SetCameraRot and remembers the object that held
 * that role before, which F_RemoveCamera hands back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU;
using MU.EffectMake;

namespace Core.MVC
{
    /// <summary>
    /// 相机正交投影进行截图
    /// </summary>
    public class ShotByOrthographic
    {
        private const int gameObjectInterval = 20;//每删除一个初始相机位置间隔
        /// <summary>
        /// Last index handed out, with -1 meaning none yet. F_RemoveCamera lowers it on every
        /// removal, so F_AddCamera may have to step past keys still in use.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// Base position of camera 0; camera i sits gameObjectInterval * i units along x from here,
        /// e.g. camera 2 at (40, 1000, 0).
        /// </summary>
        private UnityEngine.Vector3 m_CameraPos = new Vector3(0, 1000, 0);
        /// <summary>
        /// Live cameras keyed by the index F_AddCamera returned.
        /// </summary>
        private Dictionary<int, CameraData> m_DataList = new Dictionary<int, CameraData>();
        private const int m_DepthBuffer = 16;//深度缓冲区 UI显示相机用16
        private static ShotByOrthographic instance;

        /// <summary>
        /// The object FaceCamera.V_CameraRote pointed at before the latest F_AddCamera. Only one is
        /// kept, so a second add replaces it.
        /// </summary>
        GameObject m_preObj;
        
        /// <summary>
        /// Layer names OR-ed into the culling mask of each new camera.
        /// </summary>
        string[] m_CameraLayerArr = new string[] {"Default","Player","Entity","TransparentFX","Ignore Raycast","UI"};
        public static ShotByOrthographic GetInstance()
        {
            if (instance == null)
            {
                instance = new ShotByOrthographic();
            }
            return instance;
        }

        /// <summary>
        /// size becomes the camera's orthographicSize, and off_y raises the actor's height before
        /// obj is placed. A new camera is made on every call; the caller keeps the returned data so
        /// it can later remove the camera by its index.
        /// </summary>
        public CameraData F_ShowNextTexture(UITexture showTexture, GameObject obj, float size = 1.0f,float off_y = 0.0f)
        {
            CameraData pCameraData = new CameraData();
            
            int index = F_AddCamera(size);  
            pCameraData = F_GetCamera(index);
            
            pCameraData.actorPos.y += off_y;
            obj.transform.position = pCameraData.actorPos;
            obj.transform.rotation = pCameraData.actorAng;
            
            if (showTexture != null)
            {
                showTexture.mainTexture = pCameraData.cameraObject.GetComponent<Camera>().targetTexture;
            }

            return pCameraData;
        }
        //强行显示展示中可操作的相机
        public void F_SetTextureInfo(CameraData pCamera, UITexture showTexture, GameObject obj)
        {
            obj.transform.position = pCamera.actorPos;
            obj.transform.rotation = pCamera.actorAng;
            if (showTexture != null)
            {
                showTexture.mainTexture = pCamera.cameraObject.GetComponent<Camera>().targetTexture;
            }
        }

        /// <summary>
        /// 删除相机
        /// </summary>
        /// <param name="pIndex"></param>
        public void F_RemoveCamera(int pIndex)
        {
            // The previous FaceCamera target is restored before the lookup, so this happens even
            // when pIndex is not registered.
            if(  m_preObj != null)
            {
                FaceCamera.SetCameraRot(m_preObj);
            }

            if (m_DataList.ContainsKey(pIndex))
            {
                if (null != m_DataList[pIndex].cameraObject)
                {
                    RenderTexture pTexture = m_DataList[pIndex].cameraObject.GetComponent<Camera>().targetTexture;
                    if (pTexture != null)
                    {
                        pTexture.Release();
                        UnityEngine.Object.Destroy(pTexture);
                    }
                    UnityEngine.Object.Destroy(m_DataList[pIndex].cameraObject);
                }
                m_DataList.Remove(pIndex);
                // Any removal lowers the counter, not only removal of the highest index, and
                // F_AddCamera skips occupied keys to make up for it. Example: with keys 0, 1, 2
                // and m_Index 2, removing 0 leaves m_Index 1; the next add steps to 2, finds it
                // taken and uses 3.
                m_Index--;
            }
        }
        /// <summary>
        /// 销毁场景中的所有相机
        /// </summary>
        public void F_DestroyAllCamera()
        {
            // Destroys the camera objects and their RenderTextures, then resets the index to
            // -1.
            foreach (KeyValuePair<int, CameraData> kvp in m_DataList)
            {
                if (null != kvp.Value.cameraObject)
                {
                    RenderTexture pTexture = kvp.Value.cameraObject.GetComponent<Camera>().targetTexture;
                    if (pTexture != null)
                    {
                        pTexture.Release();
                        UnityEngine.Object.Destroy(pTexture);
                    }
                    UnityEngine.Object.Destroy(kvp.Value.cameraObject);
                }
            }
            F_ClearHistory();
        }

        /// <summary>
        /// An unknown index gives a fresh, empty CameraData rather than an error.
        /// </summary>
        private CameraData F_GetCamera(int index)
        {
            if (m_DataList.ContainsKey(index))
            {
                return m_DataList[index];
            }
            return new CameraData();
        }
        /// <summary>
        /// 添加展示相机
        /// </summary>
        private int F_AddCamera(float size)
        {            
            // The next index; when it is already in use, the code moves ahead to a free one.
            m_Index++; 
            while (m_DataList.ContainsKey(m_Index))
            {
                m_Index++;
            }

            GameObject pCamGObj = new GameObject("cameraShot");

            pCamGObj.AddComponent<Camera>();
            var rotationControl = pCamGObj.AddComponent<CameraRotation>();

            // 记录之前的位置
            m_preObj = FaceCamera.V_CameraRote == null ? null : FaceCamera.V_CameraRote.gameObject;

            // The new camera becomes FaceCamera's target right after the old one is saved.
            FaceCamera.SetCameraRot(pCamGObj );

            pCamGObj.transform.position = m_CameraPos + new Vector3(gameObjectInterval * m_Index, 0, 0);
            pCamGObj.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
            pCamGObj.GetComponent<Camera>().backgroundColor = new Color32(0, 0, 0, 0);
            pCamGObj.GetComponent<Camera>().orthographic = true;
            // Nothing farther than 100 units in front of the camera is drawn.
            pCamGObj.GetComponent<Camera>().farClipPlane = 100;

            //LayerMask.NameToLayer将layer类型转换为int，再通过int转为2进制与相机layer比较
            pCamGObj.GetComponent<Camera>().cullingMask = m_CameraLayerArr.Aggregate(0, (result, item) => result | 1 << LayerMask.NameToLayer(item));
            // The mask above ORs one bit per layer in m_CameraLayerArr. A name that is not defined
            // makes NameToLayer return -1, and because C# masks the shift count, 1 << -1 sets bit
            // 31. Aspect 1 matches the square texture made below.
            pCamGObj.GetComponent<Camera>().aspect = 1f;
            pCamGObj.GetComponent<Camera>().orthographicSize = size;

            CameraData data = new CameraData();
            data.index = m_Index;
            data.cameraObject = pCamGObj;
            // The actor is placed 1 unit below its camera and 6 units along z, turned 180 degrees
            // about y; index 0 gives (0, 999, 6).
            data.actorAng = Quaternion.Euler(new Vector3(0, 180, -1.54f));
            data.actorPos = new Vector3((gameObjectInterval * m_Index), -1, 6f) + m_CameraPos;
            // Both sides use the power of two nearest Screen.width, e.g. 1334 gives 1024, so the
            // texture is 1024 by 1024. It is released and destroyed only through F_RemoveCamera or
            // F_DestroyAllCamera.
            data.cameraObject.GetComponent<Camera>().targetTexture = new RenderTexture(Mathf.ClosestPowerOfTwo(Screen.width), Mathf.ClosestPowerOfTwo(Screen.width), m_DepthBuffer, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            m_DataList.Add(m_Index, data);
           
            return m_Index;
        }

        /// <summary>
        /// Forgets every entry without destroying anything; F_DestroyAllCamera calls it after the
        /// objects are destroyed.
        /// </summary>
        private void F_ClearHistory()
        {
            m_Index = -1;
            m_DataList.Clear();
        }
    }
}
