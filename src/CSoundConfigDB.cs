/*
 * Caches two sound tables: sound rows keyed by integer id, and UI sound rows keyed by sprite id.
 * F_InitConfigInfo fills both tables and F_UnLoadNoUseConfigInfo empties them. Both lookup methods
 * log an error and return null when a key is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;

public class CSoundConfigDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, CSound> m_SoundDic;
    /// <summary>
    /// This dictionary is created with the object, so it exists before init runs. m_SoundDic stays
    /// null until InitSoundInfo assigns the table returned by CfgManager.
    /// </summary>
    private Dictionary<string, CUisound> m_UISoundDic = new Dictionary<string, CUisound>();

    public CSoundConfigDB()
    {

    }
    public override void F_InitConfigInfo()
    {
        InitSoundInfo();
        InitUISoundInfo();
    }
    /// <summary>
    /// The dictionaries are cleared but not released. Run this before calling F_InitConfigInfo
    /// again, otherwise every UI sound row is treated as a duplicate and logged.
    /// </summary>
    public override void F_UnLoadNoUseConfigInfo()
    {
        if (m_SoundDic != null)
        {
            m_SoundDic.Clear();
        }
        if(m_UISoundDic != null)
        {
            m_UISoundDic.Clear();
        }
    }
    private void InitSoundInfo()
    {
        m_SoundDic = CfgManager.GetInstance().getAllCfgItems<int, CSound>(CSound.TableName);
    }
    private void InitUISoundInfo()
    {
        CUisound data = null;
        CfgManager.GetInstance().Foreach<CUisound>(CUisound.TableName, (obj) =>
        {
            data = obj as CUisound;
            // Rows with a null or empty q_spriteid are skipped. When two rows share a sprite id,
            // the first one is kept and the later ones are only logged.
            if (!String.IsNullOrEmpty(data.q_spriteid))
            {
                if (!m_UISoundDic.ContainsKey(data.q_spriteid))
                {
                    m_UISoundDic.Add(data.q_spriteid, data);
                }
                else
                {
                    Debuger.LogError("出现多个图集id对于不同声音 q_spriteid：" + data.q_spriteid);
                }
            }

            return false;
        });
    }
    public CSound F_GetSound(int id)
    {
        // The null check covers lookups made before init has run.
        if (m_SoundDic != null && m_SoundDic.ContainsKey(id))
        {
            return m_SoundDic[id];
        }
        else
        {
            Debuger.LogError("没有找到指定声音信息，id为：" + id);
            return null;
        }
    }
    public CUisound F_GetUISoundBySpriteName(string name)
    {
        // ContainsKey throws on a null name, so callers must pass a non-null sprite name.
        if (m_UISoundDic.ContainsKey(name))
        {
            return m_UISoundDic[name];
        }
        Debuger.LogError(name + "找不到声音");
        return null;
    }
}
