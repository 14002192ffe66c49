/*
 * Keeps one lazily created table of button styles keyed by integer id; callers reach it through
 * GetInstance and look up a ButtonTypeObj with getTypeObj.
 */
using UnityEngine;
using System.Collections.Generic;


public class ButtonType
{
    // 管理全部按钮配置
    static ButtonType _instance;

    public Dictionary<int, ButtonTypeObj> m_ButtonTypeDic = new Dictionary<int, ButtonTypeObj>();

    public ButtonType()
    {

        // Arguments follow the constructor's order, not the field order: font colors 0x000000 and
        // 0x333333, outline colors 0xFFFFFF and 0xDDDDDD, pressed scale 0.95. Id 2 holds the same
        // values.
        m_ButtonTypeDic.Add(1, new ButtonTypeObj(22, "0x000000", "0x333333",
                                            "0xFFFFFF", "0xDDDDDD", 0.95f));

        m_ButtonTypeDic.Add(2, new ButtonTypeObj(22, "0x000000", "0x333333",
                                            "0xFFFFFF", "0xDDDDDD", 0.95f));
    }

    public static ButtonType GetInstance()
    {
        // The table is built on the first call, and later calls return that same table.
        if (_instance == null)
        {
            _instance = new ButtonType();
        }
        return _instance;
    }

    public ButtonTypeObj getTypeObj(int id)
    {
        if (m_ButtonTypeDic.ContainsKey(id))
        {
            return m_ButtonTypeDic[id];
        }

        // An id with no entry, such as 3, gives null, so callers must check the result.
        return null;
    }
}

public class ButtonTypeObj
{
    public string NormalOutlineColor = "000000";
    public string DownOutlineColor = "333333";
    public string NormalFontColor = "FFFFFF";
    public string DownFontColor = "DDDDDD";
    public float PressScale = 0.9f;
    public int FontSize = 22;

    /// <summary>
    /// The constructor sets every field, so the field initializers never survive.
    /// </summary>
    public ButtonTypeObj(int FontSize, string NormalFontColor, string DownFontColor,
                        string NormalOutlineColor, string DownOutlineColor, float PressScale)
    {
        this.NormalOutlineColor = NormalOutlineColor;
        this.DownOutlineColor = DownOutlineColor;
        this.NormalFontColor = NormalFontColor;
        this.DownFontColor = DownFontColor;
        this.PressScale = PressScale;
        this.FontSize = FontSize;
    }
}
