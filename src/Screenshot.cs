/*
 * Captures the screen into JPG bytes and saves them as share images. F_CreateScreenshotTex renders
 * the scene and UI cameras into a temporary texture, rescales it to the requested size and encodes
 * it. F_CreateScreenshotBattle and F_CreateScreenshotWin call it and save the result through
 * ImageManager. The window variant moves one window onto the "Plot" layer, limits the UI camera to
 * that layer, captures after a timer and then restores everything, keeping one pending capture at
 * a time in static fields.
 */
using Core.Panel;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

/// <summary>
/// 截图
/// </summary>
public class Screenshot
{
    private static uint m_ShareId = 0;

    /// <summary>
    /// 生成截图贴图
    /// </summary>
    /// <param name="iTexWidth">生成贴图的宽度</param>
    /// <param name="iTexHeight">生成贴图的高度</param>
    /// <param name="fTexScale">截取屏幕的缩放系数</param>
    public static byte[] F_CreateScreenshotTex(int iTexWidth, int iTexHeight, float fTexScale, bool bUIRender, bool bSceneRender)
    {
        Vector2 kScreenSize = PhoneHelper.GetInstance().F_GetScreenSize();
        //已16:9为基准
        float w = 1280.0f;
        // The capture width is fixed at 1280 and the height follows the device aspect ratio. A
        // 2340x1080 screen gives 1280 × 1080 / 2340 ≈ 590.8, so scale 1 yields a 1280x591 render
        // texture after rounding up.
        float h = w * kScreenSize.y / kScreenSize.x;
        kScreenSize.x = w;
        kScreenSize.y = h;

        //-------------要限制屏才缩放系数0.1~1
        if (fTexScale < 0.1f)
        {
            fTexScale = 0.1f;
        }
        else if (fTexScale > 1.0f)
        {
            fTexScale = 1.0f;
        }

        //-------------创建渲染贴图
        int iRTWidth = (int)Mathf.Ceil(kScreenSize.x * fTexScale);
        int iRTHeight = (int)Mathf.Ceil(kScreenSize.y * fTexScale);

        RenderTexture RTImage = RenderTexture.GetTemporary(iRTWidth, iRTHeight, 24, RenderTextureFormat.ARGB32);
        //渲染场景
        if (bSceneRender)
        {
            GameObject SceneCameraObj = BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.V_CameraObj;
            if (SceneCameraObj != null)
            {
                SceneCameraObj.GetComponent<Camera>().targetTexture = RTImage;
                SceneCameraObj.GetComponent<Camera>().Render();
                SceneCameraObj.GetComponent<Camera>().targetTexture = null;
            }
        }


        //渲染UI
        if (bUIRender)
        {
            GameObject UICamera = UIManager.GetInstance().M_UICameraGo;
            if (UICamera != null){
                UICamera.GetComponent<Camera>().targetTexture = RTImage;
                UICamera.GetComponent<Camera>().Render();
                UICamera.GetComponent<Camera>().targetTexture = null;
            }
        }

        //-------------限制指定贴图大小
        if (iTexWidth < 8)
        {
            iTexWidth = 8;
        }
        else if (iTexHeight > 4096)
        {
            iTexHeight = 4096;
        }

        //-------------按shader重新渲染画面,输出一张png贴图
        RenderTexture TempRT = RenderTexture.GetTemporary(iTexWidth, iTexHeight, 0);
        // Blit rescales the whole capture to the requested output size.
        Graphics.Blit(RTImage, TempRT);

        //读取贴图像素
        Texture2D kTex = new Texture2D(iTexWidth, iTexHeight, TextureFormat.ARGB32, false);
        // ReadPixels copies from the active render texture, so TempRT is active only for the read
        // and is cleared right after.
        RenderTexture.active = TempRT;
        kTex.ReadPixels(new Rect(0, 0, iTexWidth, iTexHeight), 0, 0);
        kTex.Apply();
        RenderTexture.active = null;

        // Both temporaries go back to the pool, so only the encoded bytes leave this method.
        RenderTexture.ReleaseTemporary(TempRT);
        RenderTexture.ReleaseTemporary(RTImage);

        return kTex.EncodeToJPG();
    }

    private static int m_BattleIndex = 0;
    private static bool m_bOpenScreenshotBattle = false;
    /// <summary>
    /// 当前战场截图
    /// </summary>
    public static  void F_CreateScreenshotBattle()
    {
        // Does nothing unless m_bOpenScreenshotBattle is set. Each capture gets a new name:
        // ShareImage0.jpg, ShareImage1.jpg and so on.
        if (m_bOpenScreenshotBattle)
        {
            byte[] kTex = F_CreateScreenshotTex(1280, 720, 1.0f, true, true);
            if (kTex != null)
            {
                string Path = ImageManager.F_SaveShareImage("ShareImage" + m_BattleIndex++ + ".jpg", kTex);
            }
        }
    }
    /// <summary>
    /// m_TimeId is 0 when no window capture is pending. m_Restore undoes the layer, culling mask
    /// and visibility changes of the pending capture.
    /// </summary>
    static uint m_TimeId = 0;
    static System.Action m_Restore = null;
    /// <summary>
    /// 指定窗口截图
    /// </summary>
    public static void F_CreateScreenshotWin( EM_WinType win,int iType, GameObject IgnoreObj)
    {
        GameObject uCamera = UIManager.GetInstance().M_UICameraGo;
        if (uCamera != null)
        {
            BaseWindow bs = UIManager.GetInstance().F_GetWindowByType(win);
            if (bs != null)
            {
                // A pending capture is cancelled first and its changes are restored, so only the
                // latest request fires.
                if (m_TimeId > 0)
                {
                    TimerHeap.DelTimer(m_TimeId);
                    m_TimeId = 0;
                }
                if (m_Restore != null)
                {
                    // m_Restore is cleared before the old restore runs, so that restore cannot run
                    // twice.
                    System.Action kPrev = m_Restore;
                    m_Restore = null;
                    kPrev();
                }

                int iMask = uCamera.GetComponent<Camera>().cullingMask;

                //隐藏指定对象
                if (IgnoreObj != null)
                {
                    // Hiding the object first also keeps it on its old layer, because ChangeLayer
                    // skips inactive objects.
                    IgnoreObj.SetActive(false);
                }

                //修改显示层
                F_ShotChangeLayer(bs.gameObject, "Plot");

                GameObject ScreenShotBg = bs.V_ScreenShotBG;
                if(ScreenShotBg != null)
                {
                    //把背景也改了
                    F_ShotChangeLayer(ScreenShotBg, "Plot");
                }

                //显示指定层
                uCamera.GetComponent<Camera>().cullingMask = LayerMask.GetMask("Plot");
                // The closure captures the original culling mask, the window and the background.
                // It puts the window back on the "UI" layer, whatever layer it had before.
                System.Action kRestore = () =>
                {
                    uCamera.GetComponent<Camera>().cullingMask = iMask;

                    //还原显示层 
                    F_ShotChangeLayer(bs.gameObject, "UI");

                    if (ScreenShotBg != null)
                    {
                        //把背景也改了
                        F_ShotChangeLayer(ScreenShotBg, "UI");
                    }

                    if (IgnoreObj != null)
                    {
                        //恢复显示
                        IgnoreObj.SetActive(true);
                    }
                };
                m_Restore = kRestore;
                // Captures the UI only, without the scene camera. A negative iType takes the shot
                // but saves and shares nothing. The statics are cleared before restoring, so a
                // later call cannot restore this capture again.
                m_TimeId = TimerHeap.AddTimer(100, 0, () =>
                {
                    byte[] kTex = F_CreateScreenshotTex(1280, 720, 1.0f, true, false);

                    //显示
                    if (kTex != null && iType >= 0)
                    {
                        string Path = ImageManager.F_SaveShareImage("ShareImage" + iType + ".jpg", kTex);

                        PhoneHelper.GetInstance().F_FaceBookShare(iType, Path);
                    }

                    m_Restore = null;
                    m_TimeId = 0;
                    kRestore();
                });
            }
        }
    }

    /// <summary>
    /// 改变层
    /// </summary>
    public static void F_ShotChangeLayer(GameObject Obj, string LayerName)
    {
        int iLayer = LayerMask.NameToLayer(LayerName);
        ChangeLayer(Obj, iLayer);
    }

    /// <summary>
    /// 改变层
    /// </summary>
    private static void ChangeLayer(GameObject Obj, int iLayer)
    {
        // Inactive objects, and everything under them, keep their layer; recursion reaches every
        // active descendant.
        if (Obj != null && Obj.activeSelf)
        {
            if (Obj.layer != iLayer)
            {
                Obj.layer = iLayer;
            }

            foreach (Transform tf in Obj.transform)
            {
                ChangeLayer(tf.gameObject, iLayer);
            }
        }
    }
}
