/*
 * Shows its own game object until the user model's attestation result equals 2, then hides it. The
 * check runs once on Start and again on each attestation result change event, so the object can
 * show again if the value later moves away from 2.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using Core.MVC;
using MU.Data.Net;
using static Core.MVC.Notifier;
namespace MU.UI
{
    public class CheckMobileAttestation : View
    {
        public CheckMobileAttestation()
            : base()
        {

        }
        void Start()
        {
            Init(BattleMgr.GetInstance().V_UserModel);

            BindModel(EM_PlayerEvent.AttestationResultChange,OnAttestationResultChange);

            CheckState();
        }

        void OnAttestationResultChange(params object[] args)
        {
            CheckState();
        }

        void CheckState()
        {
            int result = BattleMgr.GetInstance().V_UserModel.V_AttestationResult;

            // Any value other than 2, such as 0 or 1, keeps the object shown.
            if (result != 2)
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
