/*
 * Holds the language versions and matching game names offered under one PID, with m_VersionIndex
 * selecting the current entry in both lists at once. The platform setters map a device language
 * string to chs or english and point the index at the first entry of that type, or at 0 when none
 * matches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 版本语言类型配置
/// </summary>
public class PidVersion
{
    /// <summary>
    /// PID 账号下馆类型唯一标示
    /// </summary>
    public int m_iPid;
    /// <summary>
    /// 账号下语言版本当前列表下标索引
    /// </summary>
    public int m_VersionIndex;
    /// <summary>
    /// 账号下游戏标示
    /// </summary>
    public int m_iGid = 17;
    /// <summary>
    /// 账号下语言版本型列表
    /// </summary>
    public List<VersionType> m_VersionList = new List<VersionType>();
    /// <summary>
    /// 账号下游戏名字列表
    /// </summary>
    public List<string> m_NameList = new List<string>();
    /// <summary>
    /// 当前选择语言版本
    /// </summary>
    public VersionType V_Version
    {
        get
        {
            // An empty list or an index at or past the end yields none instead of an entry.
            if (m_VersionList.Count > 0 && m_VersionIndex < m_VersionList.Count)
            {
                return m_VersionList[m_VersionIndex];
            }
            return VersionType.none;
        }
    }
    /// <summary>
    /// 当前选择语言游戏名称
    /// </summary>
    public string V_GameName
    {
        get
        {
            if (m_NameList.Count > 0 && m_VersionIndex < m_NameList.Count)
            {
                return m_NameList[m_VersionIndex];
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// 设置IOS的语言
    /// </summary>
    /// <param name="lang"></param>
    public void F_SetLanguageIos(string lang)
    {
        VersionType equalType = VersionType.none;
        // Only a string containing zh- counts as Chinese: zh-Hans-CN gives chs, while a bare zh or
        // any other value gives english.
        if (lang.IndexOf("zh-") >= 0)
        {
            equalType = VersionType.chs;
        }
        else
        {
            equalType = VersionType.english;
        }

        for (int i = 0; i < m_VersionList.Count; i++)
        {
            if (m_VersionList[i] == equalType)
            {
                m_VersionIndex = i;
                return;
            }
        }
        // With no entry of the wanted type the index falls back to 0, which on an empty list makes
        // V_Version return none.
        m_VersionIndex = 0;
    }

    /// <summary>
    /// 设置Android的语言
    /// </summary>
    /// <param name="lang"></param>
    public void F_SetLanguageAndroid(string lang)
    {
        Debuger.Log("-------------获取到手机系统语言为：" + lang);
        VersionType equalType = VersionType.none;
        // Matches zh anywhere, no hyphen needed, so zh_CN and zh both give chs, unlike the iOS
        // setter.
        if (lang.IndexOf("zh") >= 0)
        {
            equalType = VersionType.chs;
        }
        else
        {
            equalType = VersionType.english;
        }

        for (int i = 0; i < m_VersionList.Count; i++)
        {
            if (m_VersionList[i] == equalType)
            {
                m_VersionIndex = i;
                return;
            }
        }
        m_VersionIndex = 0;
    } 
}
