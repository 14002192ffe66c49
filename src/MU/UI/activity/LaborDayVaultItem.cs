/*
 * Shows one vault node on the progress bar and lets the player claim it. The owning window calls
 * F_Init with a 1-based vault id. RefreshVaultState then reads the activity model's shared vault
 * info to set the requirement label and the claim state, and it reruns on every FestivalVault
 * model event. A click sends a claim request only in the CanGet state and otherwise falls back to
 * the base icon click.
 */
using UnityEngine;

namespace MU.UI.activity
{
    public class LaborDayVaultItem : MU.UI.Base.ItemIconBase
    {
        [SerializeField] private GameObject m_HasGetMark;
        [SerializeField] private GameObject m_CanGetMark;
        [SerializeField] private UILabel m_RequireLabel;
        [SerializeField] private Transform m_Tran;

        private int m_ActivityId;
        /// <summary>
        /// 1-based position of this vault. It is 0 until F_Init runs, which keeps RefreshVaultState
        /// from reading the model.
        /// </summary>
        private int m_VaultId;
        private int m_RewardId;
        private int m_Percentage;
        private MU.Data.Config.CItem m_Item;
        /// <summary>
        /// Stays None until a vault id is set, so both marks stay hidden after the refresh done in
        /// Awake.
        /// </summary>
        private EM_GetState m_State = EM_GetState.None;

        private enum EM_GetState
        {
            None = 0,
            CanGet = 1,
            CanNotGet = 2,
            HasGet = 3,
        }

        protected override void Awake()
        {
            base.Awake();
            // Init must come before BindModel so the FestivalVault handler hooks onto the activity
            // model; OnDestroy unbinds the same handler.
            this.Init(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model);
            this.BindModel(MU.Define.EM_ActivityEvent.FestivalVault,this.RefreshVaultState);
            this.RefreshVaultState();
        }
        protected override void OnDestroy()
        {
            this.UnBindModel(MU.Define.EM_ActivityEvent.FestivalVault,this.RefreshVaultState);
            base.OnDestroy();
        }

        private void RefreshVaultState(params object[] param)
        {
            var model = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_LaborDayVaultInfo;

            if (model != null)
            {
                if (this.m_VaultId > 0)
                {
                    // rewardRequire is indexed from 0, so vault 1 reads element 0. A value of 40
                    // shows "40%", while 100 or more shows the localized text instead.
                    this.m_Percentage = model.rewardRequire[this.m_VaultId - 1];
                    if (this.m_Percentage < 100)
                    {
                        this.m_RequireLabel.text = string.Format("{0}%", this.m_Percentage);
                    }
                    else
                    {
                        this.m_RequireLabel.text = Localization.Get("design_festival_vault4");
                    }

                    // Availability wins over receipt: an id in avaliable is claimable even if it
                    // is also in received. Otherwise received means claimed, and neither means not
                    // yet reached.
                    if (!model.avaliable.Contains(m_VaultId))
                    {
                        if (model.received.Contains(m_VaultId))
                        {
                            this.m_State = EM_GetState.HasGet;
                        }
                        else
                        {
                            this.m_State = EM_GetState.CanNotGet;
                        }
                    }
                    else
                    {
                        this.m_State = EM_GetState.CanGet;
                    }
                }
            }


            this.m_CanGetMark.SetActive(this.m_State == EM_GetState.CanGet);
            this.m_HasGetMark.SetActive(this.m_State == EM_GetState.HasGet);
        }

        public void F_Init(int activityId, int vaultId, int rewardId, Vector3 scale, MU.Data.Config.CItem item,
            string iconName)
        {
            this.m_ActivityId = activityId;
            this.m_VaultId = vaultId;
            this.m_RewardId = rewardId;
            this.m_Tran.localScale = scale;
            this.m_Item = item;

            // The base refresh fills the item icon first, so a non-empty iconName then overrides
            // it; the window passes one only for the last vault.
            base.F_Refresh(this.m_Item);
            if (!string.IsNullOrEmpty(iconName))
            {
                this.SetIcon(iconName);
            }

            this.RefreshVaultState();
        }

        protected override void OnClick()
        {
            if (this.m_State == EM_GetState.CanGet)
            {
                if (this.m_VaultId > 0)
                {
                    // The reward id is cast to byte, so it must lie in 0–255 to reach the request
                    // unchanged.
                    MU.Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(this.m_ActivityId, (byte) this.m_RewardId);
                }
            }
            else
            {
                base.OnClick();
            }
        }
    }
}
