/*
 * Holds one shared input text and placeholder that outlive any single UIInput. F_Show binds a
 * field, pushes the stored values into it and subscribes to its changes. F_Hide unsubscribes and
 * unbinds, leaving the stored text for the next field.
 */
using UnityEngine;
using System.Collections.Generic;

public class WordInput
{
    private static WordInput _instance = null;
    private UIInput m_Input;
    private VoidDelegate m_CallBack;
    private List<object> m_ItemList;
    private string m_DefaultText = string.Empty;
    private string m_InputText = string.Empty;
    /// <summary>
    /// Setting the text updates the bound field if one is shown; otherwise it is only stored.
    /// </summary>
    public string V_InputText
    {
        get { return m_InputText; }
        set
        {
            m_InputText = value;
            if (m_Input != null)
            {
                m_Input.value = m_InputText;
            }
        }
    }

    public List<object> V_ItemList
    {
        get { return m_ItemList; }
        set { m_ItemList = value; }
    }

    public string V_DefaultText
    {
        get { return m_DefaultText; }
        set
        {
            m_DefaultText = value;
            if (m_Input != null)
            {
                m_Input.defaultText = m_DefaultText;
            }
        }
    }

    public static WordInput GetInstance()
    {
        if (_instance == null)
            _instance = new WordInput();
        return _instance;
    }

    public void F_SetOnChange(VoidDelegate vd)
    {
        m_CallBack = vd;
    }

    public void F_Show(UIInput In)
    {
        m_Input = In;
        m_Input.value = m_InputText;
        m_Input.defaultText = m_DefaultText;
        EventDelegate.Add(m_Input.onChange, OnInputChange);
    }

    public void F_Hide()
    {
        if (m_Input != null)
        {
            EventDelegate.Remove(m_Input.onChange, OnInputChange);
            m_Input = null;
        }
    }

    void OnInputChange()
    {
        // Typed text is copied back only while a callback is set, so without F_SetOnChange the
        // stored text stays at its last assigned value.
        if (m_CallBack != null && m_Input != null)
        {
            m_InputText = m_Input.value;
            m_CallBack();
        }
    }
}
