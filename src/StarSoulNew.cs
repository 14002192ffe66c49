/*
 * Draws one soul star whose look depends on how its soul id compares with the player's current
 * soul id from SoulMgr. The four effect prefabs are cloned under this object on the first msgIn
 * call. Each call then toggles the fire and background clones, using the king background and
 * larger sizes when isMax is set.
 */
using UnityEngine;
using MU.Data;
using MU.UI.Base;
using MU.Scence.Battle;

public class StarSoulNew : BaseMonoBehaviour
{
    [SerializeField]
    GameObject m_fire;
    [SerializeField]
    GameObject m_normalBack;
    [SerializeField]
    GameObject m_kingBack;
    [SerializeField]
    GameObject m_twinkle;

    GameObject m_fireObj;
    GameObject m_normalBackObj;
    GameObject m_kingBackObj;
    GameObject m_twinkleObj;

    /// <summary>
    /// Guards init so the prefab clones are made only once per star.
    /// </summary>
    bool m_inited = false;

    public StarSoulNew()
    {
        
    }

    void init()
    {
        m_fireObj = Instantiate(m_fire);
        m_normalBackObj = Instantiate(m_normalBack);
        m_kingBackObj = Instantiate(m_kingBack);
        m_twinkleObj = Instantiate(m_twinkle);

        m_fireObj.transform.parent = transform;
        m_fireObj.transform.localPosition = new Vector3(0, 68);
        m_fireObj.transform.localScale = Vector3.one;
        m_fireObj.SetActive(false);

        m_normalBackObj.transform.parent = transform;
        m_normalBackObj.transform.localPosition = new Vector3(0, 0);
        m_normalBackObj.transform.localScale = Vector3.one;
        m_normalBackObj.SetActive(false);

        m_kingBackObj.transform.parent = transform;
        m_kingBackObj.transform.localPosition = new Vector3(0, 0);
        m_kingBackObj.transform.localScale = Vector3.one;
        m_kingBackObj.SetActive(false);

        m_twinkleObj.transform.parent = transform;
        m_twinkleObj.transform.localPosition = new Vector3(0, 0);
        m_twinkleObj.transform.localScale = Vector3.one;
        // Twinkle is the only clone left visible by default; the others stay hidden until msgIn
        // shows them.
        m_twinkleObj.SetActive(true);
    }

    public void msgIn(MU.Data.Config.CSoul pSoul, bool isMax = false)
    {
        if (!m_inited)
        {
            m_inited = true;
            init();
        }

        // A null soul still triggers init but leaves the current state untouched.
        if (pSoul == null)
        {
            return;
        }

        MU.Scence.Battle.Model.SoulModel data = SoulMgr.GetInstance().V_Model;
        // Max mode toggles only the king background and normal mode only the normal background;
        // the other background stays as it was.
        if (isMax)
        {
            m_twinkleObj.transform.localScale = new Vector3(1.3f, 1.3f);
            // An id lower than the current one counts as passed and gets fire plus background. An
            // equal id gets the background only, and a higher id gets neither.
            if (pSoul.q_id < data.V_CurSoulId)
            {
                m_fireObj.transform.localScale = new Vector3(1.4f, 1.4f);
                m_fireObj.transform.localPosition = new Vector3(0, 103);
                m_fireObj.SetActive(true);
                m_kingBackObj.SetActive(true);
            }
            else if (pSoul.q_id == data.V_CurSoulId)
            {
                m_fireObj.SetActive(false);
                m_kingBackObj.SetActive(true);
            }
            else
            {
                m_fireObj.SetActive(false);
                m_kingBackObj.SetActive(false);
            }
        }
        else
        {
            if (pSoul.q_id < data.V_CurSoulId)
            {
                // Reset to the init values in case an earlier max-mode call enlarged and moved the
                // fire.
                m_fireObj.transform.localScale = new Vector3(1.0f, 1.0f);
                m_fireObj.transform.localPosition = new Vector3(0, 68);
                m_fireObj.SetActive(true);
                m_normalBackObj.SetActive(true);
            }
            else if (pSoul.q_id == data.V_CurSoulId)
            {
                m_fireObj.SetActive(false);
                m_normalBackObj.SetActive(true);
            }
            else
            {
                m_fireObj.SetActive(false);
                m_normalBackObj.SetActive(false);
            }
        }
    }
}
