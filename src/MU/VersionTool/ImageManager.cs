using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Textures the game keeps outside the asset bundles: loose images under the res folder (or
/// Resources), the cache record of downloaded images (ImageNode saves a downloaded texture, moves
/// its ImageConfig to the new version and calls F_SaveConfig), the chat GM badge, and the share
/// screenshots written for the SDK.
/// </summary>
public class ImageManager
{
    /// <summary>Cache record, one "name,oldVersion,newVersion" line per image, under the res folder.</summary>
    private const string CONFIG_FILE = "ImageConfig.txt";
    private const string IMAGE_FOLDER = "Image/";
    private const string SHARE_FOLDER = "Share/";

    private static Dictionary<string, ImageConfig> m_ConfigDic = new Dictionary<string, ImageConfig>();
    private static Dictionary<string, Texture2D> m_ImageDic = new Dictionary<string, Texture2D>();

    private static string ConfigPath
    {
        get { return MU.Tool.PathHelper.GetInstance().F_PathCombineRes(CONFIG_FILE); }
    }

    /// <summary>
    /// Reads the cache record saved by F_SaveConfig and forgets the textures loaded before (the
    /// res folder may have new ones after a download).
    /// </summary>
    public static void InitImage()
    {
        m_ConfigDic.Clear();
        m_ImageDic.Clear();
        string path = ConfigPath;
        if (!File.Exists(path))
        {
            return;
        }
        string[] lines = File.ReadAllLines(path);
        for (int i = 0; i < lines.Length; i++)
        {
            string[] values = lines[i].Split(',');
            int oldVersion, newVersion;
            if (values.Length < 3 || string.IsNullOrEmpty(values[0])
                || !int.TryParse(values[1], out oldVersion) || !int.TryParse(values[2], out newVersion))
            {
                continue;
            }
            ImageConfig config = new ImageConfig();
            config.m_strName = values[0];
            config.m_iOldVersion = oldVersion;
            config.m_iNewVersion = newVersion;
            m_ConfigDic[config.m_strName] = config;
        }
    }

    /// <summary>
    /// Writes the cache record back to the res folder.
    /// </summary>
    public static void F_SaveConfig()
    {
        string path = ConfigPath;
        try
        {
            MU.Tool.PathHelper.GetInstance().F_CheckFilePath(path);
            List<string> lines = new List<string>();
            foreach (ImageConfig config in m_ConfigDic.Values)
            {
                lines.Add(config.m_strName + "," + config.m_iOldVersion + "," + config.m_iNewVersion);
            }
            File.WriteAllLines(path, lines.ToArray());
        }
        catch (Exception e)
        {
            Debuger.LogError("保存贴图配置失败:" + path + " " + e.Message);
        }
    }

    /// <summary>
    /// A texture by its file name ("bg.jpg"): the res folder's Image/ copy, else Resources
    /// (path without extension). Loaded once; null when neither has it.
    /// </summary>
    public static Texture2D F_CreateImage(string pPath)
    {
        if (string.IsNullOrEmpty(pPath))
        {
            return null;
        }
        Texture2D tex;
        if (m_ImageDic.TryGetValue(pPath, out tex) && tex != null)
        {
            return tex;
        }
        string file = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(IMAGE_FOLDER + pPath);
        if (File.Exists(file))
        {
            tex = new Texture2D(2, 2);
            if (!tex.LoadImage(File.ReadAllBytes(file)))
            {
                tex = null;
            }
        }
        if (tex == null)
        {
            string resName = pPath;
            int dot = resName.LastIndexOf('.');
            if (dot > 0)
            {
                resName = resName.Substring(0, dot);
            }
            tex = Resources.Load<Texture2D>(resName);
        }
        if (tex != null)
        {
            tex.name = pPath;
            m_ImageDic[pPath] = tex;
        }
        return tex;
    }

    /// <summary>
    /// Shows the GM badge of a chat line only for a speaker with a GM level; a badge drawn as a
    /// texture takes the image of that level (ChatGM&lt;level&gt;.png) when there is one.
    /// </summary>
    public static void F_SetChatGM(GameObject pMark, int pGMLevel)
    {
        if (pMark == null)
        {
            return;
        }
        pMark.SetActive(pGMLevel > 0);
        if (pGMLevel <= 0)
        {
            return;
        }
        UITexture uiTex = pMark.GetComponent<UITexture>();
        if (uiTex != null)
        {
            Texture2D tex = F_CreateImage("ChatGM" + pGMLevel + ".png");
            if (tex != null)
            {
                uiTex.mainTexture = tex;
            }
        }
    }

    /// <summary>
    /// Writes an encoded screenshot under the res folder's Share/ and returns its full path (what
    /// the SDK share is given); empty when it could not be written.
    /// </summary>
    public static string F_SaveShareImage(string pName, byte[] pBytes)
    {
        if (string.IsNullOrEmpty(pName) || pBytes == null)
        {
            return string.Empty;
        }
        string path = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(SHARE_FOLDER + pName);
        try
        {
            MU.Tool.PathHelper.GetInstance().F_CheckFilePath(path);
            File.WriteAllBytes(path, pBytes);
        }
        catch (Exception e)
        {
            Debuger.LogError("保存分享图片失败:" + path + " " + e.Message);
            return string.Empty;
        }
        return path;
    }
}
