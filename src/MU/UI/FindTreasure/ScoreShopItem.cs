/*
 * Shows one score-shop entry and handles its exchange button. F_InitScoreShopItem stores the
 * entry, fills its icon and writes its score cost into the label. A click compares the player's
 * score with that label and either shows a tip or sends an exchange request with the stored id.
 */
using UnityEngine;
using Core.Net;
using Core;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Data;

namespace MU.UI.FindTreasure
{
    /// <summary>
    /// 积分商店里每一个分项
    /// </summary>
  public  class ScoreShopItem : BaseMonoBehaviour
    {
        [SerializeField]
        TreasureItem m_Icon;
        [SerializeField]
        UIButton m_btnChange;
        [SerializeField]
        UILabel m_needScoreLabel;

        /// <summary>
        /// Set only by F_InitScoreShopItem, so that call must come before a click or
        /// F_GetScoreShopItemType.
        /// </summary>
        CFraction m_item;
        private void Start()
        {
            EventDelegate.Add(m_btnChange.onClick, OnClickChange);
        }

        void OnClickChange()
        {
            int curSocre = FindTreasureMgr.GetInstance().v_model.V_iScore;
            // The cost is parsed back from the label, so the label must hold an integer. For
            // example, a score of 40 against a label of "50" shows the tip and sends nothing.
            if (curSocre < int.Parse(m_needScoreLabel.text))
            {
                UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { Localization.Get("monsterbook_score") }, false, true);
                return;
            }
            FindTreasureMgr.GetInstance().v_net.SendReqExchangeMessage(m_item.q_dfraction_id);
        }

       public void F_InitScoreShopItem( CFraction item ) 
        {
            m_item = item;
            m_Icon.F_InitTreasureItemFromFraction(item);
            m_Icon.F_ChangeIconBack(item.q_type);
            // OnClickChange later reads this text as the cost.
            m_needScoreLabel.text = item.q_dfraction_type.ToString();
        }
       public int F_GetScoreShopItemType() 
        {
            return m_item.q_type;
        }
    }
}
