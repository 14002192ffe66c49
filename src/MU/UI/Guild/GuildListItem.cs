/*
 * One row of a guild ranking list, drawn twice: an _a set of widgets under m_ActiveObj and a _d
 * set under m_DisactiveObj, with Active choosing which set is visible. F_Refresh copies a
 * GuildShortInfo into both sets and stores it for V_GuildInfo. It then calls SetOrderIcon, which
 * swaps the rank number for an icon sprite for ranks 1 to 3 and tints the m_TestList labels by
 * rank. The row index picks one of two alternating background sprites for m_DisactiveBack.
 */
using UnityEngine;
using MU.Data.Net;

namespace MU.UI.Guild
{
    public class GuildListItem : BaseMonoBehaviour
    {
        #region inspector

        [SerializeField]
        private UISprite m_DisactiveBack = null;

        [SerializeField]
        private GameObject m_ActiveObj = null;
    
        [SerializeField]
        private UILabel m_Order_a = null;

        [SerializeField]
        private UILabel m_GuildName_a = null;

        [SerializeField]
        private UILabel m_ChiefName_a = null;

		[SerializeField]
		private UITable m_tTable;
		[SerializeField]
		private UITable m_tTable_d;

		[SerializeField]
		private UILabel m_newTitleLab;

		[SerializeField]
		private UILabel m_newTitleLab_d;

        [SerializeField]
        private UILabel m_WeekCont_a = null;

        [SerializeField]
        private UILabel m_PeopleNum_a = null;

        [SerializeField]
        private UISprite m_OrderIcon_a = null;

        [SerializeField]
        private GameObject m_DisactiveObj = null;

        [SerializeField]
        private UILabel m_Order_d = null;

        [SerializeField]
        private UILabel m_GuildName_d = null;

        [SerializeField]
        private UILabel m_ChiefName_d = null;

        [SerializeField]
        private UILabel m_WeekCont_d = null;

        [SerializeField]
        private UILabel m_PeopleNum_d = null;

        [SerializeField]
        private UISprite m_OrderIcon_d = null;

        [SerializeField]
        private UILabel m_Level_a = null;

        [SerializeField]
        private UILabel m_Level_d = null;

        /// <summary>
        /// Every label in this array is recolored by SetOrderIcon to the color for the guild's
        /// rank.
        /// </summary>
        [SerializeField]
        private UILabel[] m_TestList = null;

        /// <summary>
        /// The four rank colors default to white, so the rank tint shows no difference until they
        /// are set in the inspector.
        /// </summary>
        [SerializeField]
        private Color m_FirstColor = Color.white;

        [SerializeField]
        private Color m_SecondColor = Color.white;

        [SerializeField]
        private Color m_ThirdColor = Color.white;

        [SerializeField]
        private Color m_OtherColor = Color.white;

        #endregion

        #region field
        /// <summary>
        /// Holds the last non-null info passed to F_Refresh; a null call leaves it unchanged.
        /// </summary>
        private GuildShortInfo m_GuildInfo = null;
        private bool m_bVisible = false;
        #endregion

        #region method
        public bool V_Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
                this.gameObject.SetActive(m_bVisible);
            }
        }

        public GuildShortInfo V_GuildInfo
        {
            get
            {
                return m_GuildInfo;
            }
        }

        /// <summary>
        /// Shows exactly one of the two widget sets: the _a set for true, the _d set for false.
        /// </summary>
        public void Active(bool bActive)
        {
            m_ActiveObj.SetActive(bActive);
            m_DisactiveObj.SetActive(!bActive);
        }

        /// <summary>
        /// Ranks 1, 2 and 3 each set their own icon on both sets, hide the number labels and use
        /// the first, second or third color; e.g. rank 2 gets the second sprite and m_SecondColor.
        /// Any other value (0, negative, 4 or more) hides the icons, shows the numbers and uses
        /// m_OtherColor.
        /// </summary>
        void SetOrderIcon(int Type)
        {
            if (Type == 1)
            {
                m_OrderIcon_a.spriteName = "zhanmeng_0026";
                m_OrderIcon_a.gameObject.SetActive(true);
                m_OrderIcon_d.spriteName = "zhanmeng_0026";
                m_OrderIcon_d.gameObject.SetActive(true);
                m_Order_a.gameObject.SetActive(false);
                m_Order_d.gameObject.SetActive(false);
                for (int i = 0; i < m_TestList.Length; i++)
                {
                    m_TestList[i].color = m_FirstColor;
                }
            }
            else if(Type == 2)
            {
                m_OrderIcon_a.spriteName = "zhanmeng_0027";
                m_OrderIcon_a.gameObject.SetActive(true);
                m_OrderIcon_d.spriteName = "zhanmeng_0027";
                m_OrderIcon_d.gameObject.SetActive(true);
                m_Order_a.gameObject.SetActive(false);
                m_Order_d.gameObject.SetActive(false);
                for (int i = 0; i < m_TestList.Length; i++)
                {
                    m_TestList[i].color = m_SecondColor;
                }
            }
            else if(Type == 3)
            {
                m_OrderIcon_a.spriteName = "zhanmeng_0028";
                m_OrderIcon_a.gameObject.SetActive(true);
                m_OrderIcon_d.spriteName = "zhanmeng_0028";
                m_OrderIcon_d.gameObject.SetActive(true);
                m_Order_a.gameObject.SetActive(false);
                m_Order_d.gameObject.SetActive(false);
                for (int i = 0; i < m_TestList.Length; i++)
                {
                    m_TestList[i].color = m_ThirdColor;
                }
            }
            else
            {
                m_OrderIcon_a.gameObject.SetActive(false);
                m_OrderIcon_d.gameObject.SetActive(false);
                m_Order_a.gameObject.SetActive(true);
                m_Order_d.gameObject.SetActive(true);
                for (int i = 0; i < m_TestList.Length; i++)
                {
                    m_TestList[i].color = m_OtherColor;
                }
            }
        }

        public void F_Refresh(GuildShortInfo Info, int iIndex)
        {
            // A null Info leaves the row's previous text, icons and stored info as they were.
            if(Info != null)
            {
                m_GuildInfo = Info;
                string str = "" + Info.guildRank;
                m_Order_a.text = str;
                m_Order_d.text = str;
                str = GuildStrParser.F_FilterName(Info.guildName);
                m_GuildName_a.text = str;
                m_GuildName_d.text = str;
                str = GuildStrParser.F_FilterName(Info.presidentName);
                m_ChiefName_a.text = str;
                m_ChiefName_d.text = str;

				//使用动态称号进行替换
				MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(Info.newTitleId,
							m_newTitleLab, m_ChiefName_a, false, 35,null,m_tTable);

				// Repeated for the _d label, name and table, so the title appears in whichever set
				// Active shows.
				MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(Info.newTitleId,
							m_newTitleLab_d, m_ChiefName_d, false, 35,null,m_tTable_d);

                // Unlike the hall view, associationBattle is passed here without taking its
                // absolute value.
                m_WeekCont_a.text = "" + Scence.Battle.Model.GuildModel.F_GetAssociationSort(Info.associationSort, Info.associationBattle);
                m_WeekCont_d.text = "" + Scence.Battle.Model.GuildModel.F_GetAssociationSort(Info.associationSort, Info.associationBattle);
                // Shows members over capacity, e.g. memberCount 12 and maxMember 30 give "12/30".
                m_PeopleNum_a.text = "" + Info.memberCount + "/" + Info.maxMember;
                m_PeopleNum_d.text = "" + Info.memberCount + "/" + Info.maxMember;
                m_Level_d.text = m_Level_a.text = Info.guildLevel.ToString();
                SetOrderIcon(m_GuildInfo.guildRank);
                // Even indices use the first background sprite and odd ones the second, so rows 0,
                // 1, 2 alternate. A negative odd index has remainder -1 and takes the odd branch.
                if (iIndex%2==0)
                {
                    m_DisactiveBack.spriteName = "tongyong_0061";
                }
                else
                {
                    m_DisactiveBack.spriteName = "tongyong_0062";
                }
            }
        }

        #endregion
    }
}
