/*
 * Shows a full-screen splash image through its own orthographic camera and a textured quad, then
 * runs a timed fade. F_Init must come first: it adds the camera and builds the quad, mesh and
 * material. F_ShowLogo then loads the logo texture, sizes the quad and restarts the clock that
 * Update uses to ramp the material's _RimColor alpha and then darken the camera background. Update
 * also rebuilds the quad when the screen resolution changes, and F_Clear destroys what F_Init
 * created and deactivates the object.
 */
using UnityEngine;

/// <summary>
/// 屏幕贴图 (应用比如欢迎界面和结束界面)
/// </summary>
public class ScreenTexture: MonoBehaviour
{

    /// <summary>
    /// 初始化
    /// </summary>
    public bool F_Init()
    {
        //相机
        if (m_Camera == null)
        {
            // Orthographic size 1 makes the view 2 world units tall, and the clip range of -10 to
            // 10 keeps the quad at depth m_fDistance (5) visible.
            m_Camera = gameObject.AddComponent<Camera>();

            m_Camera.clearFlags = CameraClearFlags.SolidColor;
            m_Camera.orthographic = true;
            m_Camera.orthographicSize = 1;
            m_Camera.nearClipPlane = -10;
            m_Camera.farClipPlane = 10;
        }

        //贴图对象
        if (m_TexObj == null)
        {
            m_TexObj = new GameObject("ScreenTexture");
            m_TexObj.transform.parent = transform;
            // This is a world position m_fDistance units along this object's forward axis,
            // measured from the world origin, which matches the depth UpdateSize passes to
            // ScreenToWorldPoint.
            m_TexObj.transform.position = transform.forward * m_fDistance;
            m_TexObj.transform.localRotation = Quaternion.identity;
            m_TexObj.transform.localScale = Vector3.one;

            MeshRenderer Model = m_TexObj.AddComponent<MeshRenderer>();
            Model.receiveShadows = false;
            Model.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            Model.useLightProbes = false;
            Model.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

            //材质球
            Model.material = new Material(Shader.Find("Custom/ModelBase/NormalViewFlashAlpha"));
            Model.material.mainTexture = m_TexImage;

            m_Material = Model.material;
            m_Material.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
            m_Material.SetFloat("_RimValue", 0.0f);
            m_Material.SetColor("_MergeColor", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            m_Material.SetFloat("_MergeWeight", 0.0f);

            MeshFilter Mesh = m_TexObj.AddComponent<MeshFilter>();

            //贴图网格
            m_TexMesh = new Mesh();
            m_TexMesh.name = "TexMesh";

            // Type 0 stretches the quad over the whole screen, and it keeps UpdateSize from
            // reading m_TexImage, which may still be null here.
            m_ScreenType = 0;
            UpdateSize();

            // The UVs follow the vertex order UpdateSize writes: bottom-left, bottom-right,
            // top-left, top-right. The triangles 1-0-3 and 3-0-2 together cover the quad.
            m_TexMesh.uv = new Vector2[] {  new Vector2(0, 0), new Vector2(1, 0),
                                           new Vector2(0, 1), new Vector2(1, 1)};
            m_TexMesh.triangles = new int[] { 1, 0, 3, 3, 0, 2 };

            Mesh.mesh = m_TexMesh;
        }

        return true;
    }

    /// <summary>
    /// 显示贴图
    /// </summary>
    public bool F_ShowLogo()
    {
        //贴图对象
        if (m_TexObj != null)
        {
            m_TexPath = "Tex/gm_logo";
            // Type 1 with zoom 1 shows the logo centred at its pixel size; UpdateSize switches to
            // type 2 if the logo is taller than the screen.
            ShowTex(m_TexPath, 1, 1.0f);

            if (m_Camera != null)
            {
                m_BackColor = Color.white;
                m_Camera.backgroundColor = m_BackColor;
            }

            if (m_Material != null)
            {
                m_Material.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
            }
            // Setting elapsed time to 0 and the start time to now restarts the fade sequence in
            // Update.
            m_fAlpha = 0.0f;
            m_fCurTime = Time.time;

            m_TexObj.SetActive(true);
            gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 显示贴图
    /// </summary>
    private void ShowTex(string Path, int iScreenType, float fTexZoom)
    {
        //贴图对象
        if (m_Material != null)
        {
            //贴图
            m_TexImage = ImageManager.F_CreateImage(Path);
            // If the load fails, the previous texture, type and zoom stay in place and the quad is
            // not resized.
            if (m_TexImage == null)
            {
                Debug.LogError("未找到贴图:" + Path);
                return;
            }

            //材质球
            m_Material.mainTexture = m_TexImage;

            m_fTexZoom = fTexZoom;
            m_ScreenType = iScreenType;

            UpdateSize();
        }
    }

    /// <summary>
    /// 更新大小
    /// </summary>
    private void UpdateSize()
    {
        //贴图网格
        if (m_TexMesh != null && m_Camera != null)
        {
            m_ScreenWidth = Screen.width;
            m_ScreenHeight = Screen.height;

            //屏幕宽度
            float x = 0;
            float y = 0;
            float width = m_ScreenWidth;
            float height = m_ScreenHeight;

            //如果屏幕高度不总满足，则保持宽度的大小上下延长
            if (m_ScreenType == 1 && m_TexImage.height * m_fTexZoom > height)
            {
                m_ScreenType = 2;
            }

            // On a 1280x720 screen, a 512x256 texture at zoom 1 gives width 512, height 256, x 384
            // and y 232. A 1024x1024 texture exceeds 720 in height, so it becomes type 2 and gets
            // a 720x720 quad at x 280, y 0. Types 2 and 3 keep the aspect ratio and can overflow
            // the other axis, giving a negative x or y.
            if (m_ScreenType == 1)
            {
                if (m_TexImage != null)
                {
                    width = m_TexImage.width * m_fTexZoom;
                    height = m_TexImage.height * m_fTexZoom;
                    x = 0.5f * (m_ScreenWidth - width);
                    y = 0.5f * (m_ScreenHeight - height);
                }
            }
            else if (m_ScreenType == 2)
            {
                if (m_TexImage != null)
                {
                    float kWHScale = m_TexImage.width / (float)m_TexImage.height;

                    width = m_ScreenHeight * kWHScale;
                    height = m_ScreenHeight;
                    x = 0.5f * (m_ScreenWidth - width);
                    y = 0.5f * (m_ScreenHeight - height);
                }
            }
            else if (m_ScreenType == 3)
            {
                if (m_TexImage != null)
                {
                    float kWHScale = m_TexImage.height / (float)m_TexImage.width;

                    width = m_ScreenWidth;
                    height = m_ScreenWidth * kWHScale;
                    x = 0.5f * (m_ScreenWidth - width);
                    y = 0.5f * (m_ScreenHeight - height);
                }
            }

            //坐标转换
            Transform tf = m_TexObj.transform;
            m_TexMesh.vertices = new Vector3[]{
                                            tf.InverseTransformPoint(m_Camera.ScreenToWorldPoint(new Vector3(x, y, m_fDistance))),
                                            tf.InverseTransformPoint(m_Camera.ScreenToWorldPoint(new Vector3(x + width, y, m_fDistance))),
                                            tf.InverseTransformPoint(m_Camera.ScreenToWorldPoint(new Vector3(x, y + height, m_fDistance))),
                                            tf.InverseTransformPoint(m_Camera.ScreenToWorldPoint(new Vector3(x + width, y + height, m_fDistance)))};
        }
        else
        {
            m_TexMesh.vertices = new Vector3[]{new Vector3(0,0, m_fDistance),
                                                new Vector3(1, 0, m_fDistance),
                                                new Vector3(0,1, m_fDistance),                                                  
                                                new Vector3(1,1, m_fDistance)};
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void F_Clear()
    {
        // The texture reference is only dropped here, while the mesh, the quad object and the
        // camera component are destroyed.
        if (m_TexImage != null)
        {
            m_TexImage = null;
        }

        if (m_TexMesh != null)
        {
            UnityEngine.Object.Destroy(m_TexMesh);
            m_TexMesh = null;
        }

        m_Material = null;

        if (m_TexObj != null)
        {
           UnityEngine.Object.Destroy(m_TexObj);
            m_TexObj = null;
        }

        if (m_Camera != null)
        {
           UnityEngine.Object.Destroy(m_Camera);
            m_Camera = null;
        }

        // Unity's overloaded comparison reports a destroyed component as null, so deactivation is
        // skipped once this component is already gone.
        if (this != null)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新函数
    /// </summary>
    private void Update()
    {
        //更新大小
        if (m_ScreenWidth != Screen.width || m_ScreenHeight != Screen.height)
        {
            if (m_TexMesh != null && m_Camera != null)
            {
                UpdateSize();
            }
        }

        // m_fAlpha is the number of seconds since F_ShowLogo. From 0 to 1 it raises the _RimColor
        // alpha from 0 to 1. From 1 to 2 no branch runs, so the alpha stays where the last frame
        // left it. From 2 to 3 it lowers the alpha back to 0. From 3 to 3.5 it hides the quad and
        // fades the background. After 3.5 nothing changes until F_ShowLogo restarts the clock.
        if (m_fAlpha < 3.5f)
        {
            m_fAlpha = Time.time - m_fCurTime;

            //淡入
            if (m_fAlpha <= 1.0f)
            {
                m_Color.a = m_fAlpha;
                if (m_Material != null)
                {
                    m_Material.SetColor("_RimColor", m_Color);
                }
            }
            //等待
            else if (m_fAlpha >= 2.0f && m_fAlpha < 3.0f)
            {
                if ((3.0f - m_fAlpha) < 0.0f)
                {
                    m_Color.a = 0.0f;
                }
                else
                {
                    m_Color.a = (3.0f - m_fAlpha);
                }
                if (m_Material != null)
                {
                    m_Material.SetColor("_RimColor", m_Color);
                }
            }
            //淡出开屏界面
            else if (m_fAlpha >= 3.0f)
            {
                //隐藏贴图
                if (m_TexObj != null && m_TexObj.activeSelf)
                {
                    m_TexObj.SetActive(false);
                }

                //淡出屏幕背景
                if (m_Camera != null)
                {
                    // 2 × (3.5 − t) takes each channel from 1 at t = 3 down to 0 at t = 3.5; for
                    // example, t = 3.25 gives 0.5 grey.
                    m_BackColor.r = 2.0f * (3.5f - m_fAlpha);
                    m_BackColor.g = 2.0f * (3.5f - m_fAlpha);
                    m_BackColor.b = 2.0f * (3.5f - m_fAlpha);
                    m_Camera.backgroundColor = m_BackColor;
                }
            }
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    private void OnDestory()
    {
        F_Clear();
    }

    private Camera m_Camera;        //摄像机

    private GameObject m_TexObj;    //贴图对象
    private Mesh m_TexMesh;         //贴图网格
    private Texture2D m_TexImage;   //贴图
    private Material m_Material;    //材质球

    /// <summary>
    /// Holds elapsed seconds, not an alpha value; reaching 3.5 ends the sequence.
    /// </summary>
    float m_fAlpha;                 //透明度
    float m_fCurTime;               //当前时间
    string m_TexPath = string.Empty;//贴图路径

    /// <summary>
    /// 0 means full screen, 1 native size times m_fTexZoom, 2 fit to height, 3 fit to width.
    /// </summary>
    int m_ScreenType;               //贴图显示类型
    float m_fDistance = 5.0f;       //图片的摆放距离
    Color m_Color = Color.white;        //贴图默认颜色
    Color m_BackColor = Color.white;    //贴图背景默认颜色
    int m_ScreenWidth = 1280;
    int m_ScreenHeight = 720;

    float m_fTexZoom = 1.0f;            //贴图缩放值  
}
