/*
 * Turns a config attribute string into a list of typed, localized attribute entries and formats
 * their values for display. TryParse makes one CAttri per entry, holding type, value, localized
 * name and percent flag. The CDiamondQuality extension runs the parse on q_attr and logs records
 * whose text fails.
 */
using MU.Data.Config;
using System;
using System.Collections.Generic;
public class CAttriList
{
    public List<CAttri> V_attris = new List<CAttri>();
    /// <summary>
    /// Expects "type_value" pairs separated by ';'. "1_100;28_1250" gives type 1 with value 100 and
    /// type 28 with value 1250 shown as a percent. Null or empty input gives an empty list, but any
    /// malformed pair, non-integer part or unlisted type makes the whole result null.
    /// </summary>
    public static CAttriList TryParse(string str)
    {
        CAttriList attriList = new CAttriList();
        if (string.IsNullOrEmpty(str))
        {
            return attriList;
        }
        string[] attriArray = str.Split(';');
        foreach (string temp in attriArray)
        {
            // Empty pieces are skipped, so a trailing ';' is allowed.
            if (string.IsNullOrEmpty(temp))
            {
                continue;
            }
            string[] attri = temp.Split('_');
            // Parts after the second are ignored, so "1_100_5" reads as type 1, value 100.
            if (attri.Length < 2)
            {
                return null;
            }
            CAttri attris = new CAttri();
            if (!int.TryParse(attri[0], out attris.V_type))
            {
                return null;
            }
            if (!int.TryParse(attri[1], out attris.V_val))
            {
                return null;
            }
            switch (attris.V_type)
            {
                case 1:
                    attris.V_name = Localization.Get("magic_ring_attr1");
                    break;
                case 2:
                    attris.V_name = Localization.Get("magic_ring_attr2");
                    break;
                case 3:
                    attris.V_name = Localization.Get("magic_ring_attr3");
                    break;
                case 27:
                    attris.V_name = Localization.Get("magic_ring_attr8");
                    break;
                case 28:
                    attris.V_name = Localization.Get("magic_ring_attr7");
                    break;
                case 62:
                    attris.V_name = Localization.Get("magic_ring_attr9");
                    break;
                case 34:
                    attris.V_name = Localization.Get("magic_ring_attr10");
                    break;
                default:
                    {
                        return null;
                    }
            }

            // Only types 28 and 62 are displayed as their value divided by 100 with a percent
            // sign.
            attris.V_isPercent = attris.V_type == 28 || attris.V_type == 62;
            attriList.V_attris.Add(attris);
        }
        return attriList;
    }
}
public class CAttri
{
    public int V_type;
    public string V_name;
    public int V_val;
    public Boolean V_isPercent;

    public string F_GetValStr()
    {
        if (V_isPercent)
        {
            // A value of 1250 prints as "12.5%", with one decimal and at least one integer digit.
            return string.Format("{0:#0.0}%", V_val / 100f);
        }
        else
        {
            return string.Format("{0}", V_val);
        }
    }

    /// <summary>
    /// Compares formatted strings rather than raw values, so percent entries that round to the same
    /// tenth, such as 1249 and 1250, count as equal.
    /// </summary>
    public bool Equals(CAttri other)
    {
        if (V_type != other.V_type)
        {
            return false;
        }
        return F_GetValStr() == other.F_GetValStr();
    }
}

public static class CDiamondQualityExpand
{
    public static CAttriList F_GetAttriList(this CDiamondQuality cfg)
    {
        CAttriList attriStrList = CAttriList.TryParse(cfg.q_attr);
        if (attriStrList == null)
        {
            Debuger.LogError(string.Format("CDiamondQuality属性解析失败，请检查是不是格式问题，id:{0}", cfg.q_id));
        }
        // Returns null after logging on parse failure, so callers must check for null.
        return attriStrList;
    }
}
