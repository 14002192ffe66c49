/*
 * Sizes a bar sprite's width in proportion to val/maxVal and can animate the change with NGUI
 * TweenWidth. The full width is read from the sprite the first time it is needed, so the sprite
 * must still be at full width before the first set. F_SetValue snaps the bar while m_MaxVal is
 * zero and tweens once a previous value is stored. F_ClearInfo zeroes m_MaxVal so the next
 * F_SetValue snaps again.
 */
using UnityEngine;

public class MyUISlider : MonoBehaviour
{
    /// <summary>
    /// Write-only. F_SetValue overwrites m_GrowTime on every call, so a value set here is replaced
    /// before F_SetValue's tweens use it.
    /// </summary>
    public float v_GrowTime
    {
        set
        {
            m_GrowTime = value;
        }
    }


    [SerializeField]
    UISprite m_FG;
    [SerializeField]
    UISprite m_GrowImg;
    [SerializeField]
    GrowDir m_Dir;

    /// <summary>
    /// Zero means the full width has not been captured yet.
    /// </summary>
    int m_ImgBaseWidth;
    int m_MaxVal;
    int m_CurVal;

    float m_GrowTime = 0.8f;
    TweenWidth t1;

    public enum GrowDir
    {
        Forward,
        Negative,
    }
    public void F_SetValueEx(int val, int maxVal)
    {
        if (m_ImgBaseWidth == 0)
        {
            m_ImgBaseWidth = m_FG.width;
        }
        if (val > 0)
        {
            m_FG.alpha = 1;
            // Values at or above maxVal fill the bar. Otherwise, for example, val 3 with maxVal 10
            // and base width 200 gives (int)(0.3 * 200) = 60.
            if (val >= maxVal)
            {
                m_FG.width = m_ImgBaseWidth;
            }else
            m_FG.width = (int)((float)val / maxVal * m_ImgBaseWidth);
        }else
        {
            // A val of zero or less hides the bar rather than leaving a zero-width sprite visible.
            m_FG.width = 0;
            m_FG.alpha = 0;
        }
        // Storing these lets a later F_SetValue tween from this state.
        m_CurVal = val;
        m_MaxVal = maxVal;
    }

    public int V_ImgBaseWidth
    {
        get
        {
            if (m_ImgBaseWidth == 0)
            {
                m_ImgBaseWidth = m_FG.width;
            }
            return m_ImgBaseWidth;
        }
    }

    public void F_SetValue(int val,int maxVal,float growTime =0 )
    {
        // A growTime of zero falls back to the 0.8 default.
        if (growTime != 0)
        {
            m_GrowTime = growTime;
        }
        else
        { m_GrowTime = 0.8f; }

        // The float cast keeps the fraction. For example, val 5 of 8 with base width 120 gives 75,
        // and any result above full width is clamped.
        int w1 =(int)( (float)val * V_ImgBaseWidth / maxVal);
        if (w1 > V_ImgBaseWidth)
            w1 = V_ImgBaseWidth;

        if (m_MaxVal == 0) //什么都没设过
        {
            // Stops any running tween and drops its callbacks so they cannot override the snapped
            // width.
            if (t1 != null)
            {
                t1.enabled = false;
                if (t1.onFinished != null)
                {
                    t1.onFinished.Clear();
                }
            }
            m_FG.width=w1;
            if (val > 0)
            {
                m_FG.alpha = 1;
            }
            else
            {
                m_FG.alpha = 0;
            }
        }
        else
        {
            if (m_CurVal == val && m_MaxVal == maxVal)
                return;//没变化


            switch (m_Dir)
            {
                case GrowDir.Forward:
                    if (maxVal > m_MaxVal) //格子数变多
                    {
                        // The bar first fills to full width over half the grow time. The one-shot
                        // callback then restarts it from zero and tweens it to w1 over the other
                        // half.
                        t1 = TweenWidth.Begin(m_FG, m_GrowTime / 2, V_ImgBaseWidth);
                        EventDelegate.Add(t1.onFinished, delegate
                            {
                                // The callback uses the val and w1 captured from this call.
                                t1.ResetToBeginning();
                                m_FG.width = 0;
                                if (val > 0)
                                {
                                    m_FG.alpha = 1;
                                    TweenWidth.Begin(m_FG, m_GrowTime / 2, w1);
                                }
                                else
                                {
                                    m_FG.alpha = 0f;
                                }
                            }, true
                        );
                    }
                    else
                    {
                        if (w1 > 0)
                        {
                            m_FG.alpha = 1;
                            // Cancels a pending two-phase callback so it cannot restart the bar
                            // after this value is set.
                            if (t1 != null && t1.onFinished != null && t1.onFinished.Count > 0)
                            {
                                t1.ResetToBeginning();
                                t1.enabled = false;
                                if (t1.onFinished != null && t1.onFinished.Count > 0)
                                {
                                    t1.onFinished.Clear();
                                }
                            }
                            // A drop in width snaps at once; only growth is tweened.
                            if (m_FG.width > w1)
                            {
                                m_FG.width = w1;
                            }
                            else
                            {
                                t1 = TweenWidth.Begin(m_FG, m_GrowTime, w1);
                            }
                        }
                        else
                        {
                            m_FG.width = 0;
                            m_FG.alpha = 0;
                            if (t1 != null)
                            {
                                t1.ResetToBeginning();
                                t1.enabled = false;
                            }
                        }
                        
                    }
                    break;
                case GrowDir.Negative:
                    // The foreground snaps to w1. m_GrowImg tweens to the same width and hides
                    // when its tween finishes.
                    if (val > 0)
                    {
                        m_FG.alpha = 1;
                        m_GrowImg.alpha = 1;
                        t1 = TweenWidth.Begin(m_GrowImg, m_GrowTime, w1);
                        EventDelegate.Add(t1.onFinished, delegate
                        {
                            m_GrowImg.alpha = 0;
                        }, true
                        );
                    }else{
                        m_FG.alpha = 0; 
                    }
                    m_FG.width = w1;
                    break;
            }
            
        }
        // Not reached when the values are unchanged, because that case returns earlier.
        m_CurVal = val;
        m_MaxVal = maxVal;
    }

    public void F_SetFullVal()
    {
        // Leaves m_CurVal and m_MaxVal unchanged.
        m_FG.width = V_ImgBaseWidth;
        m_FG.alpha = 1;
    }

    public void F_ClearInfo()
    {
        // m_CurVal is left as it is, but the next F_SetValue takes the snap path.
        m_MaxVal=0;
        m_FG.alpha = 0;
        if (m_GrowImg != null)
        {
            m_GrowImg.alpha = 0;
        }
    }
   
}
