/*
 * Shows a captain-shop tip with a countdown to the shop's end time and a periodic wobble on its
 * icon. Awake binds to the activity model's CaptainShopInfo event, and each event and each timer
 * tick while enabled recompute the label from the model's end time. When no time remains, the
 * model is asked to hide the icon. Clicking stops the icon effect and opens the captain shop
 * window.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using Core.MVC;
    using Core.Panel;
    using System.Collections.Generic;
    using UnityEngine;

    public class CaptainShopMessageTip : Core.MVC.View
    {
        /// <summary>
        /// Id of the repeating countdown timer added in OnEnable, kept so OnDisable can remove it.
        /// </summary>
        private uint m_TimeId;
        [UnityEngine.SerializeField]
        private UILabel m_NumLabel;

        [SerializeField]
        private List<GameObject> m_Dot = new List<GameObject>();
        [SerializeField]
        private TweenRotation m_Rota;

        /// <summary>
        /// Time.time at which Update next plays the wobble; 0 makes it play on the next frame and
        /// float.MaxValue stops it.
        /// </summary>
        private float m_CheckTime = 0f;
        private TweenRotation m_CaptainShopIconRota = null;

        protected override void Awake()
        {
            base.Awake();
            Init(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.CaptainShopInfo, OnCaptainShopInfoChangeDeleagte);
            SetCaptainShopIconEff(true);
            m_NumLabel.text = string.Empty;
        }

        void OnEnable()
        {
            m_TimeId = Core.Timer.TimerHeap.AddTimer(0,1000, UpdateLeftTime);
        }

        void OnDisable()
        {
            if (m_TimeId != 0)
                Core.Timer.TimerHeap.DelTimer(m_TimeId);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnBindModel(EM_ActivityEvent.CaptainShopInfo, OnCaptainShopInfoChangeDeleagte);
        }

        private void OnCaptainShopInfoChangeDeleagte(params object[] args)
        {
            SetCaptainShopIconEff(true);
            UpdateLeftTime();
        }

        private void UpdateLeftTime()
        {
            if (MU.Scence.Battle.ActivityMgr.GetInstance() != null && MU.Scence.Battle.ActivityMgr.GetInstance().V_Model != null)
            {
                CaptainShopInfo captainShop = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_CaptainShopInfo;
                // Testing this as a bool is false once the Unity object is destroyed, so a late
                // tick does not touch a dead label.
                if (captainShop != null && this)
                {
                    if (this.gameObject == null)
                        return;
                    // Holds the seconds left until V_EndTime, as returned by F_RemainSec.
                    int l_remainDay = MU.Common.Util.F_RemainSec(captainShop.V_EndTime);
                    if (l_remainDay <= 0)
                    {
                        ClearTip();
                    }
                    else
                    {
                        m_NumLabel.text = MU.Common.Util.F_Time2TimeString2(l_remainDay);
                    }
                }
            }
        }

        void Update()
        {
            // Runs at most once every five seconds: if Time.time is 12.3, the next wobble is due
            // after 17.3.
            if (Time.time - m_CheckTime > 0)
            {
                m_CheckTime = Time.time + 5;
                if (m_CaptainShopIconRota != null && m_CaptainShopIconRota.gameObject.activeSelf)
                {
                    m_CaptainShopIconRota.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    m_CaptainShopIconRota.enabled = true;
                    // A one-shot timer of 600 stops the tween and resets the rotation, so each
                    // wobble is a short burst; the null check covers the effect being switched off
                    // meanwhile.
                    Core.Timer.TimerHeap.AddTimer(600, 0, () => { if (m_CaptainShopIconRota != null) { m_CaptainShopIconRota.enabled = false; m_CaptainShopIconRota.transform.localRotation = Quaternion.Euler(Vector3.zero); } });
                }
            }
        }

        private void ClearTip()
        {
            MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.F_ShowHideCaptainShopIcon();
        }

        private void OnClick()
        {
            SetCaptainShopIconEff(false);
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinCaptainShop, true, null, true, false, false);
        }

        private void SetCaptainShopIconEff(bool bOpen)
        {
            //改变图标特效
            for (int i = 0; i < m_Dot.Count; i++)
            {
                m_Dot[i].gameObject.SetActive(bOpen);
            }

            m_Rota.value = Quaternion.identity;
            m_Rota.enabled = bOpen;
            // Keeping the tween reference only while the effect is on lets Update skip the wobble
            // when it is off.
            m_CaptainShopIconRota = (bOpen ? m_Rota : null);
            m_CheckTime = (bOpen ? 0 : float.MaxValue);
        }
    }
}
