using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 贴图节点  </summary>
public class ImageNode
{
    /// <summary> 贴图名称  </summary>
    public string m_TexName       = string.Empty;
    /// <summary> 加载路径  </summary>
    public string m_LoadUrl       = string.Empty;
    /// <summary> 保存路径  </summary>
    public string m_SavePath      = string.Empty;
    /// <summary> 是否加载中  </summary>
    private bool m_bLoading       = false;
    /// <summary> 贴图  </summary>
    public Texture2D m_Image      = null;
    /// <summary> 需要回调对象回调列表  </summary>
    public List<Action<Texture2D>> m_CallBackList       = new List<Action<Texture2D>>();
    /// <summary> 需要换贴图的UITexture列表  </summary>
    public List<UITexture> m_UITextureList              = new List<UITexture>();
    /// <summary> 贴图配置  </summary>
    public ImageConfig m_Config = null;

    // ================================================================================
    // 描述：加载贴图
    // ================================================================================
	public void F_LoadImage()
    {
        if(m_Image == null)
        {
            // Only one fetch runs at a time. Registrations added while it runs are still served,
            // because LoadFinish reads both lists only when the fetch completes.
            if(m_bLoading == false)
            {
                m_bLoading = true;

                bool bDownload = false;

                // 如果不存在，则需要下载
                if(File.Exists(m_SavePath + m_TexName))
                {
                    // A missing config always forces a download. For example, old 3 and new 4
                    // download, while both at 4 read the cached file.
                    if (m_Config == null || m_Config.m_iNewVersion != m_Config.m_iOldVersion)
                    {
                        bDownload = true;
                    }
                }
                else
                {
                    bDownload = true;                
                }


                if(bDownload == true)
                {
                    CoroutineManager.StartCoroutine(GetImage(m_LoadUrl + m_TexName));
                }
                else
                {
                    // The path is built by plain concatenation, so m_SavePath must end with a
                    // separator.
                    CoroutineManager.StartCoroutine(GetImage("file:///" + m_SavePath + m_TexName));
                }        
            }
        }
        else
        {
            // Already loaded, so the texture is delivered to the current registrants without a new
            // fetch.
            LoadFinish();
        }
    }
    // ================================================================================
    // 描述：判断加载是否完成
    // ================================================================================
    public bool F_LoadFinish()
    {
        if(m_Image != null)
        {
            return true;
        }
        return false;
    }
    // ================================================================================
    // 描述：添加加载完成回调函数
    // ================================================================================
    public void F_AddCallBack(System.Action<Texture2D> callBack)
    {
        if(callBack != null)
        {
            m_CallBackList.Add(callBack);
        }
    }
    // ================================================================================
    // 描述：添加需要换贴图的注册对象
    // ================================================================================
    public void F_AddUITexture(UITexture Tex)
    {
        if(Tex != null)
        {
            m_UITextureList.Add(Tex);
        }
    }
    // ================================================================================
    // 描述：加载完成
    // ================================================================================
    private void LoadFinish()
    {
        // 加载目标的回调函数
        if (m_Image != null)
        {
            for (int i = 0; i < m_CallBackList.Count; i++)
            {
                if (m_CallBackList[i] != null)
                {
                    m_CallBackList[i].Invoke(m_Image);
                }
            }
        }
        // The list is cleared even when no texture arrived, so after a failed load each
        // registration is dropped and must be added again before retrying.
        m_CallBackList.Clear();

        // 更新物件贴图
        if (m_Image != null)
        {
            for (int i = 0; i < m_UITextureList.Count; i++)
            {
                if (m_UITextureList[i] != null)
                {
                    m_UITextureList[i].mainTexture = m_Image;
                }
            }
        }
        m_UITextureList.Clear();
    }
    // ================================================================================
    // 描述：获取贴图
    // ================================================================================
    IEnumerator GetImage(string url)  
    {  
        WWW www = new WWW(url);
          
        yield return www;

        // 成功
        if (string.IsNullOrEmpty(www.error))  
        {  
		    if (this != null)  
            {
                // This is assigned before LoadFinish so that callbacks and widgets receive the new
                // texture.
                m_Image = www.texture;

                LoadFinish();

                if (m_Image != null)
                {
                    if(m_Config != null)
                    {
                        // The PNG is written even when the texture came from the cache. Setting
                        // the old version to the new one makes the next F_LoadImage read the local
                        // file.
                        byte[] bytes = m_Image.EncodeToPNG();
                        File.WriteAllBytes(m_SavePath + m_TexName, bytes);

                        m_Config.m_iOldVersion = m_Config.m_iNewVersion;
                        
                        ImageManager.F_SaveConfig();
                    }
                }

                // Clearing the flag lets a later F_LoadImage start another fetch.
                m_bLoading = false;
            }  
            else  
            {  
                Debuger.LogError("贴图:" + www.url + "下载完后加载模块为空");
            }  
	    }  
        // 失败
        else  
        {  
            if (this != null)  
            {
                // With no texture, LoadFinish only empties both lists.
                LoadFinish();

                m_bLoading = false;
            }

            Debuger.LogError("加载贴图失败:" + www.url + "----" + www.error);
        }  
    }
}
