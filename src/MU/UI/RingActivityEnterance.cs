/*
 * Adds a one-time highlight effect to an entrance button. When the KaiFu_LvRank function is open
 * and the server-saved KaiFuActivity flag is not true, a copy of the effect prefab is placed under
 * the button. The first click on it removes the effect and saves the flag as true, so the effect
 * is not added again. Start binds to the function-open model and checks once right away.
 */
using UnityEngine;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Common;
using Core.Timer;
using MU.Define;
using MU.Data.Config;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Data;
using MU.Scence.Battle.Model;
using MU.Manager;

namespace MU.UI
{
    public class RingActivityEnterance : Core.MVC.View
    {
        /// <summary>
        /// Name given to the effect clone; SetBtnOpenEffect and HideBtnOpenEffect find the clone by
        /// this name.
        /// </summary>
        const string m_btnOpenEffectName = "btn_effect";
        [SerializeField]
        private GameObject m_Enterance;

        [SerializeField]
        private GameObject m_BtnOpenEffectSource;

        /// <summary>
        /// Set when the effect is added; a click saves the flag only if this is true.
        /// </summary>
        private bool m_IsKaiFuOpen;

        public RingActivityEnterance()
        {
        }

        void Start()
        {
            Init(FunctionOpenMgr.GetInstance().V_Model);
            BindModel(EM_QFunction.KaiFu_LvRank, OnKaiFuOpen);
            OnKaiFuOpen();
        }

        void OnKaiFuOpen(params object[] pArgs)
        {
            CheckKaiFuState();
        }

        void CheckKaiFuState()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.KaiFu_LvRank))
            {
                string result = DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.KaiFuActivity);
                bool tempResult = false;
                // A missing or empty save counts as false; bool.Parse accepts "True" or "False" in
                // any letter case and throws FormatException on other text.
                if (!string.IsNullOrEmpty(result))
                {
                    tempResult = bool.Parse(result);
                }
                if (!tempResult)
                {
                    SetBtnOpenEffect();
                    m_IsKaiFuOpen = true;
                }
            }
        }

        void SetBtnOpenEffect()
        {
            UIButton tBtn = m_Enterance.GetComponent<UIButton>();
            Transform effectInBtn = m_Enterance.transform.FindChild(m_btnOpenEffectName);
            // The name check stops repeated calls, such as each function-open event, from adding a
            // second effect or a second click handler.
            if (tBtn != null && effectInBtn == null)
            {
                GameObject go = GameObject.Instantiate(m_BtnOpenEffectSource);
                go.transform.parent = tBtn.gameObject.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.name = m_btnOpenEffectName;

                // The UIEventListener goes on the effect clone, not on the button.
                UIEventListener iUIEventListener = go.GetComponent<UIEventListener>();
                if (iUIEventListener == null)
                {
                    go.AddComponent<UIEventListener>();
                }
                EventDelegate.Add(tBtn.onClick, HideBtnOpenEffect);
            }
        }

        void HideBtnOpenEffect()
        {
            // Works on the object the UI camera ray hit for this click rather than on m_Enterance
            // itself; if nothing was hit, nothing happens.
            if (UICamera.GetRayHitObject() != null)
            {
                Transform effectTra = UICamera.GetRayHitObject().transform.FindChild(m_btnOpenEffectName);
                if (effectTra != null)
                {
                    GameObject.Destroy(effectTra.gameObject);
                }
                UIButton tBtn = UICamera.GetRayHitObject().GetComponent<UIButton>();
                if (tBtn != null)
                {
                    // Unregisters itself, so later clicks do not run it again.
                    EventDelegate.Remove(tBtn.onClick, HideBtnOpenEffect);
                }

                if(m_IsKaiFuOpen)
                {
                    // Saves "True" from bool.ToString, which CheckKaiFuState parses back as true,
                    // so the effect is not added again.
                    DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.KaiFuActivity,true.ToString());
                }
            }
        }
    }
}
