/*
 * Shows one applicant row in the entrust-apply list. F_Init caches the parent window and
 * RelationInfo, fills the labels through F_RefreshByInfo, stripes the background by row parity and
 * sets the toggle. Selecting the row passes its RelationInfo to the parent through F_SetSelect,
 * and V_Info hands the cached record back to callers.
 */
namespace MU.UI.Puppet
{
    using MU.Data.Net;
    using MU.Scence.Battle;
    using UnityEngine;

    public class EntrustApplyItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_ApplyName;
        [SerializeField]
        private UILabel m_ApplyLevel;
        [SerializeField]
        private UITable m_LevelNode;
        [SerializeField]
        private UISprite m_levelSp;
        [SerializeField]
        private UILabel m_NewTitleLab;
        [SerializeField]
        private UILabel m_ApplyJob;
        [SerializeField]
        private UIToggle m_Toggle;
        [SerializeField]
        private UISprite m_BgSprite;
        /// <summary>
        /// Set by F_Init. Every label in F_RefreshByInfo reads from it, and F_SelectItem does
        /// nothing while it is null.
        /// </summary>
        private RelationInfo m_Info;
        private WinPuppetEntrustApply m_CachParentWin;

        /// <summary>
        /// m_Info is assigned before F_RefreshByInfo runs because that method reads the field. A
        /// default-selected row goes through F_SelectItem so the parent learns of it; otherwise
        /// only the toggle is cleared and the parent is not told.
        /// </summary>
        public void F_Init(WinPuppetEntrustApply ParentWin, RelationInfo Info, bool bDefaultSelectedThis, bool bEvenIndex)
        {
            this.m_CachParentWin = ParentWin;
            this.m_Info = Info;
            this.F_RefreshByInfo(this.m_Info);
            if (bEvenIndex)
            {
                this.m_BgSprite.spriteName = "tongyong_0061";
            }
            else
            {
                this.m_BgSprite.spriteName = "tongyong_0062";
            }
            if (bDefaultSelectedThis)
            {
                this.F_SelectItem(true);
            }
            else
            {
                this.m_Toggle.value = false;
            }
        }

        /// <summary>
        /// Nothing is updated while m_Info is null, so the labels keep whatever they showed before.
        /// </summary>
        public void F_RefreshByInfo(RelationInfo Info)
        {
            if (this.m_Info != null)
            {
                this.m_ApplyName.text = MU.UI.Guild.GuildStrParser.F_FilterName(this.m_Info.playerName);
                this.m_ApplyLevel.text = string.Empty + this.m_Info.level;
                MU.Common.Util.F_SetLevelState(this.m_Info.level, this.m_levelSp, this.m_ApplyLevel, false);
                this.m_LevelNode.Reposition();
                this.m_ApplyJob.text = MU.Common.UtilJob.GetJobNameByJobIdx(this.m_Info.job);
                BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(this.m_Info.newTitleId, this.m_NewTitleLab, null, false, 0x23, null, null);
                Vector3 localPosition = this.m_ApplyName.gameObject.transform.localPosition;
                float x = localPosition.x;
                // When the title label is active, the name starts 10 units past the title's right
                // edge: a title at x 20 with width 50 puts the name at x 80. With no title, the
                // name keeps its x; its y and z never change.
                if (this.m_NewTitleLab.gameObject.activeSelf)
                {
                    x = (this.m_NewTitleLab.gameObject.transform.localPosition.x + this.m_NewTitleLab.CalculateBounds().size.x) + 10f;
                }
                this.m_ApplyName.gameObject.transform.localPosition = new Vector3(x, localPosition.y, localPosition.z);
                // An onlineStatus of 1 gives white labels and a gold job label. Any other value
                // greys the labels and blackens the level sprite.
                if (1 == Info.onlineStatus)
                {
                    this.m_ApplyName.color = Color.white;
                    this.m_ApplyLevel.color = Color.white;
                    this.m_ApplyJob.color = new Color(1f, 0.82f, 0.11f);
                    this.m_NewTitleLab.color = Color.white;
                    this.m_levelSp.color = Color.white;
                }
                else
                {
                    this.m_ApplyName.color = Color.gray;
                    this.m_ApplyLevel.color = Color.gray;
                    this.m_ApplyJob.color = Color.gray;
                    this.m_NewTitleLab.color = Color.gray;
                    this.m_levelSp.color = Color.black;
                }
            }
        }

        /// <summary>
        /// Only a true request with both m_Info and the parent set has any effect. Passing false
        /// changes neither the toggle nor the parent's selection.
        /// </summary>
        public void F_SelectItem(bool bSelect)
        {
            if (bSelect && (this.m_Info != null) && (this.m_CachParentWin != null))
            {
                this.m_CachParentWin.F_SetSelect(this.m_Info);
                this.m_Toggle.value = true;
            }
        }

        public RelationInfo V_Info
        {
            get
            {
                return this.m_Info;
            }
        }
    }
}
