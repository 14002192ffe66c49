/*
 * Stores one font alongside a table of font names per version; F_AddFontName keeps the first name
 * given for a version and ignores later duplicates, and F_GetFontName returns an empty string for
 * any version never added.
 */
using System.Collections.Generic;
using UnityEngine;


public class FontMap
{
    public Font V_Font {
        get {
            return m_Font;
        }
        set {
            m_Font = value;
        }
    }

    private Font m_Font;
    private Dictionary<VersionType, string> m_FontName = new Dictionary<VersionType, string>();

    public void F_AddFontName(VersionType iVersion, string strName)
    {
        if (!m_FontName.ContainsKey(iVersion))
        {
            m_FontName.Add(iVersion, strName);
        }
    }

    public string F_GetFontName(VersionType iVersion)
    {
        if (m_FontName.ContainsKey(iVersion))
        {
            return m_FontName[iVersion];
        }
        return string.Empty;
    }
}
