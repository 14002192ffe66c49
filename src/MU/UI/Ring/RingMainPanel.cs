/*
 * Tab panel for the ring entry: it shows a focus effect when the ring model sends RingGet and
 * hides the effect once the ring window is opened. The effect is created from m_FocusEffect on the
 * first F_ShowFocusRing call and reused on every later call.
 */
using UnityEngine;
using MU;
using Core.MVC;
using Core.Panel;
using MU.Define;
using MU.Common;

namespace MU.UI.Ring {
    public class RingMainPanel : BaseTabPanel {
        [SerializeField]
        UISprite m_RingIcon;

        [SerializeField]
        UISprite m_Mark;

        [SerializeField]
        GameObject m_FocusEffect;

        UISpriteAnimation m_SpriteAin;

        GameObject m_EffectShowing;

        void Start ()
        {
            // Binds the panel to the ring manager's model so that the RingGet message turns the
            // focus effect on.
            Init (MU.Ring.RingMgr.GetInstance ().v_model);
            BindModel (EM_RingModelMsg.RingGet, OnResRingStateNotify);
        }

        void OnResRingStateNotify (params object[] args)
        {
            F_ShowFocusRing (true);
        }

        public void F_OpenRingView ()
        {
            UIManager.GetInstance ().F_ShowWin (EM_WinType.WinRing, false, null, true, false, false);
            F_ShowFocusRing (false);
        }

        public void F_ShowMark (bool bShow)
        {
            m_Mark.gameObject.SetActive (bShow);
        }

        public void F_ShowFocusRing (bool isShow)
        {
            // Created only once, then parented under this panel with a fixed offset and scale;
            // later calls just toggle it.
            if (m_EffectShowing == null) {
                m_EffectShowing = Instantiate (m_FocusEffect);
                m_EffectShowing.transform.parent = gameObject.transform;
                m_EffectShowing.transform.localPosition = new Vector3 (8, 0, 0);
                m_EffectShowing.transform.localScale = new Vector3 (0.78f, 0.78f, 0.78f);
            }
            if (isShow) {
                m_EffectShowing.SetActive (true);
            }
            else {
                m_EffectShowing.SetActive (false);
            }
        }


    }



}
