/*
 * Icon item that plays a scale-in from 2.5 times size down to normal over 0.21 seconds. The
 * TweenScale is added on the first call and reused after that, with the caller's callback as its
 * finish handler each time. F_OnEnd turns the effect object on and disables the tween.
 */
using UnityEngine;

namespace MU.UI.Base
{
	public class DungeonDoneItem : ItemIconBase
	{
	    [SerializeField]
	    private TweenScale m_Tween;
	    [SerializeField]
	    private UIWidget m_Frame;
        [SerializeField]
        private GameObject m_EffObj;
        [SerializeField]
        private UILabel m_LevelLab;

	    private Vector3 m_StartScale = new Vector3(2.5f, 2.5f, 1);

	    
	    private void PlayEff()
	    {
	        if (!m_EffObj.activeSelf)
	        {
	            m_EffObj.SetActive(true);
	        }
	    }

	    public void F_SetLevelLab(int pLevel)
	    {
	        // Level 5 shows as "Lv5".
	        m_LevelLab.text = "Lv"+ pLevel.ToString();
	    }

        public void F_BeginTween(EventDelegate.Callback ev)
	    {
	        if (m_Tween == null)
	        {
	            m_Frame.alpha = 1;
	            m_Tween = gameObject.AddComponent<TweenScale>();
	            m_Tween.from = m_StartScale;
	            m_Tween.to = Vector3.one;
	            m_Tween.duration = 0.21f;
	            m_Tween.SetOnFinished(ev);
	            m_Tween.PlayForward();
	        }
	        else
	        {
	            // enabled is set back to true because F_OnEnd disables the tween. from is assigned
	            // again after ResetToBeginning so every replay starts from 2.5 times size.
	            m_Frame.alpha = 1;
	            m_Tween.enabled = true;
	            m_Tween.SetOnFinished(ev);
	            m_Tween.ResetToBeginning();
	            m_Tween.from = m_StartScale;
	            m_Tween.PlayForward();
	        }
	    }

	    public void F_OnEnd()
	    {
            PlayEff();
	        m_Tween.enabled = false;
	    }

	}

}
