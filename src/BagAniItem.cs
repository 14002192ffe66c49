/*
 * Shows an item icon with a count and plays a pop-in animation. F_BeginTween scales the object
 * from 2.5x down to normal size over 0.21 seconds, and F_OnEnd then shows an effect object that
 * hides itself 0.3 seconds later. Visibility is set through the frame's alpha, and F_EndTween
 * stops both the tween and any pending effect hide.
 */
using UnityEngine;
using MU.Property;
using MU.UI.Base;


public class BagAniItem : MonoBehaviour {

    [SerializeField]
    private UIWidget m_Frame;

    [SerializeField]
    private GameObject m_EffObj;

    [SerializeField]
    private TweenScale m_Tween;

    [SerializeField]
    private ItemIconBase m_item;

    /// <summary>
    /// Starting scale of the pop-in; z stays 1, so only the x and y size shrink toward Vector3.one.
    /// </summary>
    Vector3 m_StartScale = new Vector3(2.5f, 2.5f, 1.0f);


    public void F_RefreshByItemId(int pId, int pNum)
    {
        m_item.ClearItemData();
        m_item.F_Refresh(pId);
        m_item.F_SetNum(pNum);
    }

    public void F_RefreshByItemInfo(CItemBase cItem, int pNum)
    {
        m_item.ClearItemData();
        m_item.F_Refresh(cItem);
        m_item.F_SetNum(pNum);
    }

    public void F_EndTween()
    {
        if (m_Tween != null)
        {
            // The hidden state uses 0.01 alpha rather than zero, the same value F_SetShow uses.
            m_Frame.alpha = 0.01f;
            m_Tween.enabled = false;
        }

        // Cancels the hide scheduled by PlayEff, so that it cannot fire after the effect has
        // already been turned off here.
        CancelInvoke("DelayHideEff");
        m_EffObj.SetActive(false);
    }

    /// <summary>
    /// 设置Item是否显示
    /// </summary>
    /// <param name="pIsShow"></param>
    public void F_SetShow(bool pIsShow)
    {
        if (pIsShow)
        {
            m_Frame.alpha = 1;
        }
        else
        {
            m_Frame.alpha = 0.01f;
        }
    }

    public void F_BeginTween(EventDelegate.Callback ev)
    {
        if (m_Tween == null)
        {
            m_Frame.alpha = 1;
            // The first call creates the tween on demand; later calls reuse the same component.
            m_Tween = gameObject.AddComponent<TweenScale>();
            m_Tween.from = m_StartScale;
            m_Tween.to = Vector3.one;
            m_Tween.duration = 0.21f;
            m_Tween.SetOnFinished(ev);
            m_Tween.PlayForward();
        }
        else
        {
            m_Frame.alpha = 1;
            m_Tween.enabled = true;
            m_Tween.SetOnFinished(ev);
            // Rewinds the reused tween so that each call plays the full shrink from 2.5x to 1
            // again.
            m_Tween.ResetToBeginning();
            m_Tween.from = m_StartScale;
            m_Tween.PlayForward();
        }
    }

    public void F_OnEnd()
    {
        PlayEff();
        // Needs m_Tween to be set, either in the inspector or by an earlier F_BeginTween.
        m_Tween.enabled = false;
    }

    void DelayHideEff()
    {
        m_EffObj.SetActive(false);
    }

    void PlayEff()
    {
        // Starts only when the effect is inactive, so calls within the 0.3 second window neither
        // restart nor extend the hide timer.
        if (!m_EffObj.activeSelf)
        {
            m_EffObj.SetActive(true);
            Invoke("DelayHideEff", 0.3f);
        }
    }
}
