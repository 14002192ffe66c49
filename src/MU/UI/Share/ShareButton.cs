/*
 * Shows a share button only while the share-with-friends function is open, and every frame
 * switches between two child objects based on the remaining cooldown of the shared share button
 * group. When the FaceBookMgr model's effect flag is set, enabling the button clears that flag and
 * loads an effect asset as a child of the button. A click hides that effect, opens a screenshot
 * window for the configured window type with the button type passed as an int, and starts the
 * group cooldown.
 */
using Core.Asset;
using MU.CoolDown;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using System;
using UnityEngine;

namespace MU.UI.Share
{
    public class ShareButton : MonoBehaviour
    {
        [SerializeField]
        private ShareButtonType m_BtnType;

        [SerializeField]
        private EM_WinType m_WinType;

        [SerializeField]
        private GameObject m_ShareButton_a;

        [SerializeField]
        private GameObject m_ShareButton_d;

        private GameObject m_ShareEffect;

        void Awake()
        {
           
        }


       /// <summary>
       /// Hiding the object here also stops cooldown refreshes, because Unity does not call Update
       /// on inactive objects.
       /// </summary>
       void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.ShareWithFriends))
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }

            this.UpdateCD();
        }


        void OnEnable()
        {
            // The flag is cleared before the asynchronous load, so enabling the button again loads
            // no second copy unless something else sets the flag.
            if (FaceBookMgr.GetInstance().v_model.V_bShowEffect)
            {
                FaceBookMgr.GetInstance().v_model.V_bShowEffect = false;

                String kName = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "public/tx_guide_button");

                AssetManager.GetInstance().F_GetAsset(kName, (Obj) =>
                {
                    // Unity's overloaded null check catches a button destroyed before loading
                    // finished; the loaded object is then destroyed rather than left orphaned.
                    if (this != null)
                    {
                        m_ShareEffect = (GameObject)Obj;
                        m_ShareEffect.transform.parent = transform;
                        m_ShareEffect.transform.localPosition = Vector3.zero;
                        m_ShareEffect.transform.localRotation = Quaternion.identity;
                        m_ShareEffect.transform.localScale = Vector3.one;
                    }
                    else UnityEngine.Object.Destroy(Obj);
                },true);
            }
        }



        public void F_Share()
        {
            // A zero window type makes the click do nothing: no screenshot, no cooldown and the
            // effect stays visible.
            if (m_WinType != 0)
            {
                Screenshot.F_CreateScreenshotWin(m_WinType,(int)m_BtnType, this.gameObject);
                CoolDown.CoolDownMgr.GetInstance().F_ClickBtnCoolDownGroup(EM_BtnCDGroup.ShareCD);

                //隐藏分享按钮特效
                if (this.m_ShareEffect != null)
                {
                    this.m_ShareEffect.SetActive(false);
                }
            }
        }


        void Update()
        {
            this.UpdateCD();
        }


        /// <summary>
        /// A remaining time of zero or less shows m_ShareButton_a; any positive value, for example
        /// 3, shows m_ShareButton_d instead.
        /// </summary>
        private void UpdateCD()
        {
            var cdInfo = CoolDownMgr.GetInstance().F_GetBtnGroupCDInfo(EM_BtnCDGroup.ShareCD);
            var cd = cdInfo.F_GetLastCDTime();
            if (cd <= 0)
            {
                m_ShareButton_a.SetActive(true);
                m_ShareButton_d.SetActive(false);
            }
            else
            {
                m_ShareButton_a.SetActive(false);
                m_ShareButton_d.SetActive(true);
            }
        }
    }
}
