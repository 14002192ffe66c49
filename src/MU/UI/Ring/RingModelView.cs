/*
 * Drives a ring preview model. The first model object carries the Animator, and the other two are
 * extras shown only during the "show1" animation. F_PlayAni switches the animation and, for
 * "show1", starts a two-second countdown that Update uses to hide the extras again. The preview
 * camera stays off until F_ShowCamera, and F_CatureScreenShot hands that camera to a blur effect
 * on a target UITexture.
 */
using MU.Scence.Battle;
using UnityEngine;
using Core.Panel;

namespace MU.UI.Ring
{
    public class RingModelView : BaseMonoBehaviour 
    {
        [SerializeField]
        GameObject v_Camera;
        [SerializeField]
        GameObject[] v_ModelObj;

        private Animator m_RoleAni;
        private float m_fTime = 0;
        private bool m_bShowCamera = false;
        private RenderTexture m_RenderTexture = null;
        private Texture2D m_Thumb2d = null;
        /// <summary>
        /// Starts as "show", so a first F_PlayAni("show") call does nothing.
        /// </summary>
        private string m_AniName = "show";

        private float m_fShotScale = 0.8f;

        protected override void Awake()
        {
            base.Awake();
            // v_ModelObj must hold at least three objects, and index 0 supplies the Animator.
            m_RoleAni = v_ModelObj[0].GetComponent<Animator>();
            v_ModelObj[1].SetActive(false);
            v_ModelObj[2].SetActive(false);
            v_Camera.SetActive(m_bShowCamera);
        }

        /// <summary>
        /// Releases the render texture and thumbnail if either was assigned.
        /// </summary>
        void OnDestroy()
        {
            if (m_RenderTexture != null)
            {
                Destroy(m_RenderTexture);
                m_RenderTexture = null;
            }
            if (m_Thumb2d != null)
            {
                Destroy(m_Thumb2d);
                m_Thumb2d = null;
            }
        }

        public void F_ShowCamera()
        {
            m_bShowCamera = true;
            v_Camera.SetActive(m_bShowCamera);
        }

        public void F_PlayAni(string AniName)
        {
            // Asking again for the animation already playing is ignored, so repeated calls do not
            // restart it.
            if (m_AniName != AniName)
            {
                m_AniName = AniName;
                if (m_AniName == "show1")
                {
                    v_ModelObj[1].SetActive(true);
                    v_ModelObj[2].SetActive(true);
                    m_fTime = 2.0f;
                }
                m_RoleAni.Play(m_AniName);
            }
        }

        void Update()
        {
            if (m_fTime > 0)
            {
                m_fTime -= UnityEngine.Time.deltaTime;
                // Fires once per countdown, because m_fTime stays at or below zero afterwards
                // until the next "show1".
                if (m_fTime <= 0)
                {
                    v_ModelObj[1].SetActive(false);
                    v_ModelObj[2].SetActive(false);
                }
            }
        }

        public void F_CatureScreenShot(UITexture Tex)
        {
            if(v_Camera!=null && Tex!=null)
            {
                TextureBlurEffect blurEffect = Tex.GetComponent<TextureBlurEffect>();
                if (blurEffect == null)
                {
                    // The blur component is added on first use and reused afterwards.
                    blurEffect = Tex.gameObject.AddComponent<TextureBlurEffect>();
                }
                blurEffect.F_BluerCameraTex(1, v_Camera, null, false);
            }
        }
    }
}
