/*
 * Periodically shakes a button icon and shows its dots until clicked: Update starts a 600 ms
 * rotation tween every 2 seconds, and SetCaptainShopIconEff turns the dots, the tween and the
 * periodic check on or off together.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Timer;

//招财招人按钮特效
namespace MU.UI
{
    public class ShakeAndEffect : BaseMonoBehaviour
    {
        public bool m_ClickToStopSfx = true;

        //摇摆
        [SerializeField]
        private TweenRotation m_Rota = null;

        private float m_CheckTime = 0;

        [SerializeField]
        List<GameObject> m_Dot = new List<GameObject>();

        private TweenRotation m_CaptainShopIconRota = null;

        protected override void Awake()
        {
            base.Awake();
            this.SetCaptainShopIconEff(true);
        }

        void Update()
        {
            // m_CheckTime holds the next trigger time; 0 fires on the first frame with positive
            // time, and float.MaxValue stops the check.
            if (Time.time - m_CheckTime > 0)
            {
                m_CheckTime = Time.time + 2;
                //旋转和触发摇摆特效
                if (this.m_CaptainShopIconRota != null && this.m_CaptainShopIconRota.gameObject.activeSelf)
                {
                    this.m_CaptainShopIconRota.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    this.m_CaptainShopIconRota.enabled = true;
                    TimerHeap.AddTimer(600, 0, () =>
                    {
                        // A click within the 600 ms may have cleared the reference, so the tween
                        // is reset only if the effect is still on.
                        if (this.m_CaptainShopIconRota != null)
                        {
                            this.m_CaptainShopIconRota.enabled = false;
                            this.m_CaptainShopIconRota.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        }
                    });
                }
            }
        }

        void OnClick()
        {
            if (this.m_ClickToStopSfx)
            {
                this.SetCaptainShopIconEff(false);
            }
        }

        private void SetCaptainShopIconEff(bool bOpen)
        {

            for (int i = 0; i < m_Dot.Count; i++)
            {
                m_Dot[i].gameObject.SetActive(bOpen);
            }

            this.m_Rota.value = Quaternion.identity;
            this.m_Rota.enabled = bOpen;
            // Clearing this reference is what stops Update from restarting the shake.
            this.m_CaptainShopIconRota = bOpen ? this.m_Rota : null;
            this.m_CheckTime = bOpen ? 0 : float.MaxValue;
        }
    }
}
