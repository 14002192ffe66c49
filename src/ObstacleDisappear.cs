/*
 * After F_PlayDestroy, adds up frame time and destroys the GameObject once 1.5 seconds have
 * passed. Calling F_PlayDestroy again restarts the count from zero.
 */
using UnityEngine;

public class ObstacleDisappear : MonoBehaviour
{
    [SerializeField]
    private Animator m_animation;

    private bool m_toDestroy = false;

    private float m_time = 0;

    public void F_PlayDestroy(string aniName)
    {
        m_toDestroy = true;
        m_time = 0;
    }

    void Update()
    {
        if (m_toDestroy == true)
        {
            m_time += Time.deltaTime;

            if (m_time >= 1.5f)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
