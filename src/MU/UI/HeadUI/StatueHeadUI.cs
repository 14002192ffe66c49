/*
 * Fills a statue's head display from its WorshipStatueModel: the model's V_Idx picks the rank
 * sprite, then F_IsBelong chooses between showing the guide name, player name and declaration, or
 * a placeholder description. F_Refresh reruns the same path after model changes.
 */
using UnityEngine;

namespace MU.UI.HeadUI
{
    public class StatueHeadUI : HeadUIBase
    {

        [SerializeField]
        private UISprite m_RankSprite;
        [SerializeField]
        private UILabel m_GuideName;

        [SerializeField]
        private UILabel m_PlayerName;
        [SerializeField]
        private UILabel m_Declaration;
        [SerializeField]
        private UILabel m_NoneDesc;

        [SerializeField]
        private GameObject textRoot;


        /// <summary>
        /// Indexed by V_Idx, so valid indices are 0 to 4; for example, index 2 yields the sprite
        /// name "tongyong_0301".
        /// </summary>
        private string[] rankSprites = new string[] { "0299", "0300", "0301", "0381", "0382" };


        private MU.Entity.WorshipStatueModel V_Model
        {
            get
            {
                // The cast yields null when the entity is not a WorshipStatueModel, and InitInfo
                // then leaves every widget unchanged.
                return m_Entity as MU.Entity.WorshipStatueModel;
            }
        }

        protected override void SetName(string name)
        {
            base.SetName(name);
        }

        protected override void InitInfo()
        {
            base.InitInfo();

            if (V_Model != null)
            {
                m_RankSprite.spriteName = string.Format("tongyong_{0}", rankSprites[V_Model.V_Idx]);

                if (V_Model.F_IsBelong())
                {
                    textRoot.SetActive(true);

                    m_GuideName.text = V_Model.V_GuideName;
                    m_PlayerName.text = V_Model.V_PlayerName;
                    m_Declaration.text = V_Model.V_Declaration;

                    // textRoot and m_NoneDesc are toggled in opposite directions so only one of
                    // them is visible.
                    m_NoneDesc.gameObject.SetActive(false);
                }
                else
                {
                    m_NoneDesc.gameObject.SetActive(true);
                    textRoot.SetActive(false);
                }
            }
        }

        public void F_Refresh()
        {
            InitInfo();
        }

    }
}
