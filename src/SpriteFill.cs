/*
 * Drains or fills an NGUI Filled sprite by V_ChangeSpeed each frame, starting at V_StartAmount and
 * stopping at V_EndAmount or at the 0–1 limits. Only a sprite of Filled type is animated. Any
 * other sprite, or no sprite, leaves the component idle.
 */
using UnityEngine;

public class SpriteFill : MonoBehaviour
{
    public float V_StartAmount = 1;
    public float V_EndAmount;
    public float V_ChangeSpeed = 0.01f;

    bool m_StartFilled;

    UISprite m_FilledSprite;
    // Use this for initialization
    void Start()
    {
        m_FilledSprite = GetComponent<UISprite>();
        if (null != m_FilledSprite && m_FilledSprite.type == UIBasicSprite.Type.Filled)
        {
            m_StartFilled = true;
            m_FilledSprite.fillAmount = V_StartAmount;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame, not per second; e.g. a start of 1, an end of 0.3 and a speed of
        // 0.01 reach 0.3 after about 70 frames. A negative speed fills the sprite upward instead.
        if (m_StartFilled)
        {
            m_FilledSprite.fillAmount -= V_ChangeSpeed;
            // The 0–1 clamps run before the end check, so a target outside that range stops at the
            // limit.
            if (m_FilledSprite.fillAmount <= 0)
            {
                m_FilledSprite.fillAmount = 0;
                m_StartFilled = false;
            }
            if (m_FilledSprite.fillAmount >= 1)
            {
                m_FilledSprite.fillAmount = 1;
                m_StartFilled = false;
            }
            // Once a step passes the end amount, the sprite snaps to it and stops. The speed's
            // sign decides which side counts as passed.
            if (V_ChangeSpeed > 0 && V_EndAmount > m_FilledSprite.fillAmount)
            {
                m_FilledSprite.fillAmount = V_EndAmount;
                m_StartFilled = false;
            }
            if (V_ChangeSpeed < 0 && V_EndAmount < m_FilledSprite.fillAmount)
            {
                m_FilledSprite.fillAmount = V_EndAmount;
                m_StartFilled = false;
            }
        }
    }
}
