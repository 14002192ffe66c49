/*
 * Lets a player rename their guild by spending a rename item, which is identified by a fixed model
 * id. Start listens for bag item changes, binds the item slot and its click callback, shows the
 * owned count, and reads the allowed name length range from global config. OnDestroy removes the
 * same listener. OnSureClick checks the item count and then the name length before it sends the
 * rename request. Item-change events repaint the count only while the window is active.
 */
using UnityEngine;
using Core.Panel;
using MU.Guild;
using MU.Define;
using System;
using MU.Property;
using MU.Data.Config;
using MU.Manager;
using MU.Common;
using MU.Scence.Battle;
using MU.Bag;

namespace MU.UI.Guild
{
    public class WinGuildRename : BaseWindow
    {
        [SerializeField]
        private UIInput m_NameInput;

        /// <summary>
        /// 使用道具更改工会名称
        /// </summary>
        [SerializeField]
        private MU.UI.Task.TaskGoodItem taskGoodItem;

        /// <summary>
        /// 更改工会名称的道具ID
        /// </summary>
        private const int GUILDRENAME_ITMEMODELID = 200141;

        /// <summary>
        /// Bounds for the counted name length, filled in Start from a config string such as "2_8"
        /// (min 2, max 8); if the config is absent or empty, both stay 0.
        /// </summary>
        private int m_minLength;

        private int m_maxLength;

        protected override void Start()
        {
            base.Start();

            // Registered here and removed in OnDestroy with the same key and handler, so the
            // window stops getting item events once it is destroyed.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);

            taskGoodItem.F_Refresh(GUILDRENAME_ITMEMODELID);
            // Clicking the item slot opens the item's ways-of-obtaining tip through
            // renameCallBack.
            taskGoodItem.F_SetClickBack(renameCallBack);

            RefreshInfo();

            CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(797);//工会改名id
            if (config != null && !string.IsNullOrEmpty(config.q_string_value))
            {
                string[] str = config.q_string_value.Split('_');
                m_minLength = Convert.ToInt32(str[0]);
                m_maxLength = Convert.ToInt32(str[1]);
            }

        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);

            base.OnDestroy();
        }


        private void RefreshInfo()
        {

            int renameItemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(GUILDRENAME_ITMEMODELID);

            // With none owned, the count shows in NGUI red, e.g. 0 becomes "[ff0000]0[-]/1";
            // otherwise a count of 2 shows as "2/1".
            if (renameItemCount < 1)
            {
                taskGoodItem.F_SetNumText(string.Format("[ff0000]{0}[-]/1", renameItemCount));
            }
            else
            {
                taskGoodItem.F_SetNumText(string.Format("{0}/1[-]", renameItemCount));
            }


        }

        public void OnInputChange()
        {

        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildRename;
        }

        public void OnSureClick()
        {
            if (isHaveChangeGuildNameItem())
            {
                // Length comes from Util.GetNameLength rather than string length, and both bounds
                // are inclusive: with "2_8", lengths 2 through 8 pass.
                int count = Util.GetNameLength(m_NameInput.value);
                if (count > m_maxLength || count < m_minLength)
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(101042);
                    return;
                }
                else
                {
                    BattleMgr.GetInstance().V_NetLogic.F_ReqRenameMessage(m_NameInput.value, 1);
                }
                
            }
            else
            {
                //没有物品
                UIManager.GetInstance().F_ShowSystemMsgTips(186001);
            }



        }

        private bool isHaveChangeGuildNameItem()
        {
            if (MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(GUILDRENAME_ITMEMODELID) > 0)
            {
                return true;
            }

            return false;
        }

        void OnItemChange(params object[] args)
        {
            // Events that arrive while the window is hidden are dropped, so the count is repainted
            // only in Start or on a later matching event.
            if (!gameObject.activeSelf)
                return;

            if (args.Length > 2)
            {
                // The changed item's model id is read from the third argument; events with fewer
                // arguments are ignored.
                int itemMid = (int)args[2];

                if (itemMid == GUILDRENAME_ITMEMODELID)
                {
                    RefreshInfo();
                }
            }

        }

        public void renameCallBack()
        {
            if (null != taskGoodItem)
            {
                CPackItem item = new CPackItem(taskGoodItem.V_ModelId);
                UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
            }
        }

    }
}
