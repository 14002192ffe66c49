/*
 * Shows the reward icons set for activity 10056 and handles two buttons. One button opens a link
 * from global config, and the other sends a gift code exchange request. On Start, F_Refresh parses
 * the activity's q_items_show string into ItemIconBase icons under the grids of m_GridList.
 * Rewards that do not fit the player's job are skipped.
 */
using System;
using System.Collections.Generic;

using Core.Panel;
using MU.Define;
using MU.Scence.Battle;


namespace MU.UI.activity
{
    public class WinQQVip : BaseWindow
    {
        /// <summary>
        /// Key used to look up this window's activity open config.
        /// </summary>
        private const int ACTIVITY_ID = 10056;

        [UnityEngine.SerializeField]
        private List<UIGrid> m_GridList;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject m_ItemPrefab;
        [UnityEngine.SerializeField]
        private UIInput m_Input;


        public WinQQVip()
        {
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinQQVip;
        }

        protected override void Start()
        {
            base.Start();
            this.F_Refresh();
        }

        public override bool F_CheckCanOpen()
        { return true; }

        public override void F_OnCloseToDo()
        { base.F_OnCloseToDo(); }

        public void F_Refresh()
        {
            // A missing activity entry or an empty q_items_show leaves the grids empty.
            MU.Data.Config.CActivities activityInfo = MU.Manager.DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITY_ID);
            if (activityInfo != null && !string.IsNullOrEmpty(activityInfo.q_items_show))
            {
                int job = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
                // Comma-separated groups map by index to m_GridList; within a group, rewards are
                // split by ';' and their fields by '_' as itemId_num_bind, with an optional job
                // field, so "1001_5_1;1002_1_0,2001_3_1" puts 1001 x5 bound and 1002 x1 unbound in
                // grid 0 and 2001 x3 bound in grid 1.
                string[] items = activityInfo.q_items_show.Split(',');
                for (int i = 0; i < items.Length; i++)
                {
                    UIGrid grid = null;
                    if (i < m_GridList.Count)
                    {
                        grid = m_GridList[i];
                    }
                    // Groups past the end of the grid list, or whose grid is null, are dropped.
                    if (grid == null)
                    {
                        continue;
                    }
                    string[] reward = items[i].Split(';');
                    for (int j = 0; j < reward.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(reward[j]))
                        {
                            string[] reward_detail = reward[j].Split('_');
                            // Entries with fewer than three fields are ignored; int.Parse throws
                            // on a field that is not numeric.
                            if (reward_detail.Length > 2)
                            {
                                int itemId = int.Parse(reward_detail[0]);
                                int itemNum = int.Parse(reward_detail[1]);
                                int isBind = int.Parse(reward_detail[2]);

                                bool isValid = false;
                                // When a fourth field is present, a reward whose job field does
                                // not fit the player's job sets isValid and is skipped.
                                if (reward_detail.Length > 3)
                                {
                                    if (!MU.Common.UtilJob.IsFitJob(reward_detail[3], job))
                                    {
                                        isValid = true;
                                    }
                                }

								if(isValid){ continue; }

                                // Nothing clears the grids first, so each F_Refresh call adds
                                // another set of icons.
                                UnityEngine.GameObject item = UnityEngine.Object.Instantiate(m_ItemPrefab);
                                if (null != item)
                                {
                                    item.SetActive(true);
                                    item.transform.parent = grid.transform;
                                    item.transform.localPosition = UnityEngine.Vector3.zero;
                                    item.transform.localScale = UnityEngine.Vector3.one;
                                    MU.UI.Base.ItemIconBase icon = item.GetComponent<MU.UI.Base.ItemIconBase>();
                                    if (null != icon)
                                    {
                                        icon.F_Refresh(itemId);
                                        icon.F_SetNum(itemNum);
                                        // A bind value of 1 marks the icon as bound; any other
                                        // value marks it as unbound.
                                        icon.F_SetBind(isBind == 1);
                                    }


                                }
                            }

                        }

                    }
                }
            }
			
		}

		public void OnClickGetBtn()
		{
            // The link opened is the string value of global config entry 795; nothing happens if
            // the entry or its value is missing.
            MU.Data.Config.CGlobal globalInfo = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(795);
			if( null != globalInfo )
			{
				string url = globalInfo.q_string_value;
				if( !string.IsNullOrEmpty( url ) )
				{
					UnityEngine.Application.OpenURL( url );
				}
			}
		}
        public void OnClickExchangeBtn()
        {
            string giftID = m_Input.value;
            int giftIDLength = giftID.Length;
            // Codes of 8 to 32 characters inclusive are sent to the server; any other length shows
            // system message 173002 as a tip instead.
            if (giftIDLength >= 8 && giftIDLength <= 32)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqGiftExchange(giftID, 1);
            }
            else
            {
                MU.Data.Config.CSystemmessage systemInfo = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(173002);
                if (null != systemInfo)
                {
					object[] param = new object[]{ systemInfo.q_system_message };
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips,param,false,true);
                }
            }
        }
    }
}
