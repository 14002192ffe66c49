/*
 * Lets the player pick one of two rewards from a carnival reward config and sends the choice to
 * the server. F_RefreshAward splits q_reward at ';' into two "id_count" entries, fills the two
 * icons and preselects the first reward. F_SetSelectedItem is handed the clicked object and
 * switches on its name, "Award1" or "Award2", to move the selection or to show tips when the
 * already selected reward is tapped again. The OK handler sends the config id and the chosen
 * position, then closes the window half a second later.
 */
using System;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Define;
using MU.UI.Base;
using UnityEngine;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data;

namespace MU.UI
{
    public class WinChooseCarnivalReward : BaseWindow
    {
        [SerializeField]
        private UIButton m_BtnOK;
        [SerializeField]
        private UIButton m_BtnCancel;
        [SerializeField]
        private ItemIconBase m_RewardOne;
        [SerializeField]
        private ItemIconBase m_RewardTwo;
        [SerializeField]
        private GameObject m_RewardOneSelected;
        [SerializeField]
        private GameObject m_RewardTwoSelected;
        [SerializeField]
        private GameObject m_RewardOneSelectedEffect;
        [SerializeField]
        private GameObject m_RewardTwoSelectedEffect;
        private CCarnivalReward m_Reward;

        private int rewardOneModelID;
        private int rewardTwoModelID;

        /// <summary>
        /// Both stay -1 until a config is loaded; the OK handler sends no request while either is
        /// -1.
        /// </summary>
        private int chooseRewardID = -1;
        /// <summary>
        /// 1 means the first reward and 2 the second, and this value is sent to the server as the
        /// choice.
        /// </summary>
        private int chooseRewardPos = -1;

        public WinChooseCarnivalReward() { }
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnOK.onClick, OnClickOkBtn);
            EventDelegate.Add(m_BtnCancel.onClick, OnClickCloseBtn);
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChooseCarnivalReward;
        }
           public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

           public void F_RefreshAward(CCarnivalReward reward)
           {
               if (reward == null)
               {
                   return;
               }
               m_Reward = reward;
               // The id is stored before the format is checked, so a q_reward with fewer than two
               // ';' entries leaves the icons and the selected position as they were.
               chooseRewardID = reward.q_id;
               // For a value such as "1001_5;1002_3", icon one shows model 1001 with count 5 and
               // icon two model 1002 with count 3; int.Parse throws on a non-numeric part.
               string[] t = reward.q_reward.Split(';');
               if (t.Length  < 2 ) {
                   return;
               }
               var item = t[0].Split('_');
               if (item.Length > 1)
               {
                   rewardOneModelID = int.Parse(item[0]);
                   int n = int.Parse(item[1]);
                   m_RewardOne.F_Refresh(rewardOneModelID);
                   m_RewardOne.F_SetNum(n);
               }

               item = t[1].Split('_');
               if (item.Length > 1)
               {
                   rewardTwoModelID = int.Parse(item[0]);
                   int n = int.Parse(item[1]);
                   m_RewardTwo.F_Refresh(rewardTwoModelID);
                   m_RewardTwo.F_SetNum(n);
               }

               // The first reward is selected by default, so OK is valid without any tap.
               chooseRewardPos = 1;
               m_RewardOneSelected.SetActive(true);
               m_RewardTwoSelected.SetActive(false);
               m_RewardOneSelectedEffect.SetActive(true);
               m_RewardTwoSelectedEffect.SetActive(false);
      
           }

           public void F_SetSelectedItem(GameObject obj)
           {
               // Selection is keyed on the clicked object's name; any name other than "Award1" or
               // "Award2" is ignored.
               if (obj.name == "Award1")
               {
                   // A second tap on the reward already selected opens its tips instead of
                   // changing anything.
                   if (chooseRewardPos == 1)
                   {
                       m_RewardOne.F_ShowTips();
                   }
                   else
                   {
                       chooseRewardPos = 1;
                   }
                   m_RewardOneSelected.SetActive(true);
                   m_RewardTwoSelected.SetActive(false);
                   m_RewardOneSelectedEffect.SetActive(true);
                   m_RewardTwoSelectedEffect.SetActive(false);
               }
               else if (obj.name == "Award2")
               {
                   if (chooseRewardPos == 2)
                   {
                       m_RewardTwo.F_ShowTips();
                   }
                   else
                   {
                       chooseRewardPos = 2;
                   }
              
                   m_RewardOneSelected.SetActive(false);
                   m_RewardTwoSelected.SetActive(true);
                   m_RewardOneSelectedEffect.SetActive(false);
                   m_RewardTwoSelectedEffect.SetActive(true);
               }
           }

           void OnClickOkBtn()
           {
               if (chooseRewardPos != -1 && chooseRewardID != -1)
               {
                   ActivityMgr.GetInstance().V_NetLogic.F_ReqChooseReward(chooseRewardID, chooseRewardPos);
               }
               // The close is scheduled by method name and runs 0.5 seconds later whether or not a
               // request was sent.
               Invoke("DelayClose", 0.5f);
           }

           private void DelayClose()
           {
               OnClickCloseBtn();
           }
       
    }
}
