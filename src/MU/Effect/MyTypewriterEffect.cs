using UnityEngine;

/// <summary>
/// Typewriter for the plot dialogue labels: shows the label's text a few characters at a time
/// (charsPerSecond), waiting delayOnPeriod seconds after a sentence end. NGUI colour tags such as
/// "[ff0000]" and "[-]" are shown whole, never cut.
/// </summary>
public class MyTypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public float delayOnPeriod = 0f;
    public bool keepFullDimensions = false;

    private UILabel m_Label;
    private string m_FullText = string.Empty;
    private int m_CurrentOffset;
    private float m_NextChar;
    private bool m_Active;

    public bool isActive
    {
        get { return m_Active; }
    }

    /// <summary>
    /// Starts again from the first character of the label's current text.
    /// </summary>
    public void ResetToBeginning()
    {
        if (m_Label == null)
        {
            m_Label = GetComponent<UILabel>();
        }
        m_FullText = m_Label != null ? (m_Label.text ?? string.Empty) : string.Empty;
        m_CurrentOffset = 0;
        m_NextChar = 0f;
        m_Active = true;
        if (m_Label != null)
        {
            m_Label.text = string.Empty;
        }
    }

    /// <summary>
    /// Shows the whole text at once.
    /// </summary>
    public void Finish()
    {
        if (!m_Active)
        {
            return;
        }
        m_Active = false;
        m_CurrentOffset = m_FullText.Length;
        if (m_Label != null)
        {
            m_Label.text = m_FullText;
        }
    }

    private void Update()
    {
        if (!m_Active || m_Label == null)
        {
            return;
        }
        if (m_CurrentOffset >= m_FullText.Length)
        {
            m_Active = false;
            m_Label.text = m_FullText;
            return;
        }
        if (m_NextChar > Time.time)
        {
            return;
        }

        float delay = 1f / Mathf.Max(1, charsPerSecond);
        // Colour tags are taken whole so a half tag never shows.
        while (m_CurrentOffset < m_FullText.Length && m_FullText[m_CurrentOffset] == '[')
        {
            int close = m_FullText.IndexOf(']', m_CurrentOffset);
            if (close < 0)
            {
                break;
            }
            m_CurrentOffset = close + 1;
        }
        if (m_CurrentOffset < m_FullText.Length)
        {
            char c = m_FullText[m_CurrentOffset];
            m_CurrentOffset++;
            if (c == '.' || c == '!' || c == '?' || c == '。' || c == '！' || c == '？')
            {
                delay += delayOnPeriod;
            }
        }
        m_NextChar = Time.time + delay;
        m_Label.text = m_FullText.Substring(0, m_CurrentOffset);
    }
}
