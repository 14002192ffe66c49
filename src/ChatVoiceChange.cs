/*
 * Sets the pitch of a chat voice AudioSource to give a voice effect. A lazily created shared
 * instance maps a voice type to normal pitch 1, or to the low or high bound. Both bounds are read
 * together from global config entry 740, stored as a '|'-separated pair.
 */
using MU.Define;
using UnityEngine;

public class ChatVoiceChange
{
    /// <summary>
    /// Zero means not loaded yet; each getter reloads both bounds while its own value is still zero
    /// or below.
    /// </summary>
    private float m_MinPitch = 0;
    private float m_MaxPitch = 0;

    private static ChatVoiceChange m_Instance;
    public static ChatVoiceChange GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new ChatVoiceChange();
        }
        return m_Instance;
    }

    public float V_MinPitch
    {
        get
        {
            // Both bounds are parsed together, so reading either one fills the other; for a stored
            // value "0.8|1.4", min becomes 0.8 and max 1.4.
            if (m_MinPitch <= 0)
            {
                var conf = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(740);
                string[] temp = conf.q_string_value.Split('|');
                m_MinPitch = float.Parse(temp[0]);
                m_MaxPitch = float.Parse(temp[1]);
            }
            return m_MinPitch;
        }
    }

    public float V_MaxPitch
    {
        get
        {
            if (m_MaxPitch <= 0)
            {
                var conf = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(740);
                string[] temp = conf.q_string_value.Split('|');
                m_MinPitch = float.Parse(temp[0]);
                m_MaxPitch = float.Parse(temp[1]);
            }
            return m_MaxPitch;
        }
    }

    /// <summary>
    /// Any type other than the two named cases, including unknown values, falls back to pitch 1.
    /// </summary>
    public void F_ChangeVoice(AudioSource Aud, int iType)
    {
        switch (iType)
        {
            case (int)EM_ChatVoiceType.LUOLI:
                ChangeLuoLi(Aud);
                break;
            case (int)EM_ChatVoiceType.DASHU:
                ChangeDaShu(Aud);
                break;
            default:
                ChangeYuanSheng(Aud);
                break;
        }
    }

    private void ChangeYuanSheng(AudioSource Aud)
    {
        Aud.pitch = 1;
    }

    private void ChangeLuoLi(AudioSource Aud)
    {
        // The LUOLI effect raises the voice to the upper bound, while DASHU below lowers it to the
        // lower bound.
        Aud.pitch = V_MaxPitch;
    }

    private void ChangeDaShu(AudioSource Aud)
    {
        Aud.pitch = V_MinPitch;
    }
}
