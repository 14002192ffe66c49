/*
 * Runs a window where the player types an 11-digit phone number on a pop-up keypad, sends it for
 * attestation, and sees a reward list and the current attestation state. Start binds the window to
 * the user model's AttestationResultChange event, builds the reward icons from a global config
 * string, and then sets the panels from the stored result. Each later result change reruns
 * CheckState, so the panels follow whatever the server reports. Both the attestation request and
 * the gift request go through F_ReqMobileAttestation; the gift request passes an empty string in
 * place of a phone number.
 */
namespace MU.UI.Attestation
{
    using Core.Panel;
    using MU.Common;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Property;
    using MU.Scence.Battle;
    using MU.UI.Base;
    using System;
    using UnityEngine;

    public class WinMobileAttestation : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private GameObject m_TipObj;
        [SerializeField]
        private UILabel m_PhoneLabel;
        [SerializeField]
        private Transform m_Pos;
        [SerializeField]
        private GameObject m_FinishObjs;
        [SerializeField]
        private GameObject m_NotFinishObjs;
        [SerializeField]
        private UILabel m_ResultPhoneLabel;
        [SerializeField]
        private UIButton m_GetBtn;
        [SerializeField]
        private UILabel m_GetBtnLabel;
        [SerializeField]
        private GameObject m_Eff;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMobileAttestation;
        }

        /// <summary>
        /// InitItems runs once here, but CheckState also runs on every AttestationResultChange
        /// notification bound just above, so the state display stays current after the window
        /// opens.
        /// </summary>
        protected override void Start()
        {
            base.Init(BattleMgr.GetInstance().V_UserModel);
            base.BindModel(EM_PlayerEvent.AttestationResultChange, new Core.MVC.Notifier.StandardDelegate(this.OnAttestationResultChange));
            base.Start();
            this.InitItems();
            this.CheckState();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// Maps V_AttestationResult onto the panels. A value of 3 shows the finished group with the
        /// stored phone and the effect. A value of 2 disables the get button, greys its label and
        /// hides the effect. Any other value shows the not-finished group. Branch 2 leaves both
        /// groups as they were.
        /// </summary>
        private void CheckState()
        {
            int vAttestationResult = BattleMgr.GetInstance().V_UserModel.V_AttestationResult;
            if (vAttestationResult == 3)
            {
                this.m_FinishObjs.SetActive(true);
                this.m_NotFinishObjs.SetActive(false);
                this.m_ResultPhoneLabel.text = BattleMgr.GetInstance().V_UserModel.V_AttestationPhone;
                this.m_Eff.SetActive(true);
            }
            else if (vAttestationResult == 2)
            {
                this.m_GetBtn.isEnabled = false;
                this.m_GetBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                this.m_Eff.SetActive(false);
            }
            else
            {
                this.m_FinishObjs.SetActive(false);
                this.m_NotFinishObjs.SetActive(true);
            }
        }

        /// <summary>
        /// The notifier arguments are ignored because CheckState rereads the result from the user
        /// model.
        /// </summary>
        private void OnAttestationResultChange(params object[] args)
        {
            this.CheckState();
        }

        /// <summary>
        /// Spawns one reward icon under the grid. Position is reset to zero and scale to one after
        /// reparenting, and the grid's Reposition in InitItems lays the icons out. If the prefab
        /// has no ItemIconBase, the icon stays unconfigured.
        /// </summary>
        private void CreateItem(int modelId, int count, bool isBind)
        {
            GameObject item = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
            if (null != item)
            {
                item.SetActive(true);
                item.transform.parent = this.m_Grid.transform;
                item.transform.localPosition = new Vector3(0f, 0f, 0f);
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                ItemIconBase component = item.GetComponent<ItemIconBase>();
                if (null != component)
                {
                    component.F_Refresh(modelId);
                    component.F_SetNum(count);
                    component.F_SetBind(isBind);
                }
            }
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        /// <summary>
        /// Reads global config 0x120 as ';'-separated entries, each laid out as modelId_count_bind,
        /// where a bind value of 1 means bound. For example, "1001_5_1;2002_10_0" creates model
        /// 1001 ×5 bound and model 2002 ×10 unbound. Empty entries and entries with fewer than
        /// three fields are skipped, and extra fields are ignored. A non-numeric field makes
        /// int.Parse throw.
        /// </summary>
        private void InitItems()
        {
            CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x120);
            if ((global != null) && !string.IsNullOrEmpty(global.q_string_value))
            {
                string[] strArray = global.q_string_value.Split(new char[] { ';' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strArray[i]))
                    {
                        string[] fields = strArray[i].Split(new char[] { '_' });
                        if (fields.Length > 2)
                        {
                            int modelId = int.Parse(fields[0]);
                            int count = int.Parse(fields[1]);
                            bool isBind = int.Parse(fields[2]) == 1;
                            this.CreateItem(modelId, count, isBind);
                        }
                    }
                }
                // Reposition runs once, after all icons exist, rather than once per item.
                this.m_Grid.Reposition();
            }
        }

        /// <summary>
        /// The label text is sent only if it is exactly 11 characters long. Any other text shows
        /// system message 168001 as a tip, provided that config exists.
        /// </summary>
        public void OnAttestation()
        {
            string phone = this.m_PhoneLabel.text;
            if (!string.IsNullOrEmpty(phone) && (phone.Length == 11))
            {
                SystemSettingMgr.GetInstance().V_NetLogic.F_ReqMobileAttestation(phone);
            }
            else
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(168001);
                if (systemMessageConfig != null)
                {
                    object[] args = new object[] { systemMessageConfig.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                }
            }
        }

        /// <summary>
        /// The gift is requested only when the result is 3, using the attestation call with an
        /// empty phone.
        /// </summary>
        public void OnGetGift()
        {
            int vAttestationResult = BattleMgr.GetInstance().V_UserModel.V_AttestationResult;
            if (vAttestationResult == 3)
            {
                SystemSettingMgr.GetInstance().V_NetLogic.F_ReqMobileAttestation(string.Empty);
            }
        }

        /// <summary>
        /// Opens the keypad alert, moves it to m_Pos, and writes each entered value back into the
        /// phone label.
        /// </summary>
        public void OnOpenKeyBoard()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, view =>
            {
                KeyBoard board = (KeyBoard) view;
                board.transform.position = this.m_Pos.position;
                // The keypad reports a long. A value of 0 clears the label and shows the hint
                // object, and any other value is written as decimal digits, so leading zeros
                // cannot appear. Once the text reaches 11 characters the keypad closes; any value
                // from 10000000000 upward has 11 digits.
                board.F_Init(delegate (long enteredNumber) {
                    this.m_PhoneLabel.gameObject.SetActive(true);
                    if (enteredNumber == 0L)
                    {
                        this.m_TipObj.SetActive(true);
                        this.m_PhoneLabel.text = string.Empty;
                    }
                    else
                    {
                        this.m_TipObj.SetActive(false);
                        this.m_PhoneLabel.text = enteredNumber.ToString();
                    }
                    int length = this.m_PhoneLabel.text.Length;
                    if (!string.IsNullOrEmpty(this.m_PhoneLabel.text) && (this.m_PhoneLabel.text.Length >= 11))
                    {
                        board.F_Close();
                    }
                }, EM_KeyBoardDir.Right);
            }, null, false, false);
        }
    }
}
