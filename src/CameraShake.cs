/*
 * Plays camera shake animations on an Animator supplied through F_SetAnimator, which must be
 * called first or F_StartShake does nothing. Each shake name ends in a digit giving its level. A
 * new shake is dropped while a stronger or equal shake is still running, and otherwise restarts
 * from the start. The current name and level are kept so later requests can be compared against
 * them.
 */
using UnityEngine;

public class CameraShake : BaseMonoBehaviour
{
    private string m_shakeAnim = string.Empty;              //当前正在播放的Shake动画
    private int m_CurShakeLv;
    private Animator m_Animator;

    void Start()
    {
    }

    /// <summary>
    /// 开始抖动
    /// </summary>
    /// <param name="qShkeAnim"></param>
    public void F_StartShake(string qShkeAnim)
    {
        if (m_Animator != null)
        {
            if (m_Animator.isActiveAndEnabled && m_Animator.GetBool(qShkeAnim))
            {
                // The level is the name's last character, so "shake3" gives 3; a name not ending
                // in a digit makes int.Parse throw.
                string qLevel = qShkeAnim.Substring(qShkeAnim.Length - 1);
                int qIntLevel = int.Parse(qLevel);
                AnimatorStateInfo qCurInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
                // If the last shake's state on layer 0 is still playing (normalizedTime below 1),
                // only a higher level cuts in. For example, with level 2 running, level 1 is
                // ignored and level 3 restarts.
                if (qCurInfo.IsName(m_shakeAnim) && qCurInfo.normalizedTime < 1f)
                {
                    if (qIntLevel > m_CurShakeLv)
                    {
                        m_Animator.Play(qShkeAnim, 0, 0.0f);
                        // A zero-time Update applies the new state immediately rather than on the
                        // next frame.
                        m_Animator.Update(0.0f);
                        m_CurShakeLv = qIntLevel;
                        m_shakeAnim = qShkeAnim;
                    }
                }
                else
                {
                    m_Animator.Play(qShkeAnim, 0, 0.0f);
                    m_Animator.Update(0.0f);
                    m_CurShakeLv = qIntLevel;
                    m_shakeAnim = qShkeAnim;
                }
            }
            else
            {
                Debuger.LogError(m_Animator.ToString() + "的动作文件中不存在动作：" + qShkeAnim);
            }
        }
    }


    public void F_SetAnimator(Animator pAnim)
    {
        m_Animator = pAnim;
    }
}
