/*
 * One window serves two lists in the same grid: puppet entrust applications the player has
 * received (V_IsEntrustApplyWin true) and the friend list used to choose a friend to entrust to
 * (false). InitApplyList and InitFriendList switch the mode, rebuild the rows through
 * ShowApplyItemOrFriendItemList and retitle the window. Rows report the chosen player through
 * F_SetSelect, and F_AgreeAdoptorPuppet acts on that choice according to the mode. Puppet apply
 * events and relation add, remove and update events keep the rows current, while a repeating timer
 * asks the server for relation updates.
 */
using UnityEngine;
using System;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Data.Net;
using MU.Relation;
using MU.Scence.Battle;
using Core.Timer;
using System.Collections.Generic;

namespace MU.UI.Puppet
{
    public class WinPuppetEntrustApply : BaseWindow
    {
        [SerializeField]
        private EntrustApplyItem m_ApplyItemTemplate;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UILabel m_BottomLabel;

        [SerializeField]
        private UILabel m_Title;

        [SerializeField]
        private UILabel m_PlayerNameTitle;

        /// <summary>
        /// Set by rows through F_SetSelect and cleared after an accepted application; null makes
        /// F_AgreeAdoptorPuppet show a tip instead of sending anything.
        /// </summary>
        private RelationInfo m_SelectedEntrustor;

        private uint m_UpdateTimer;

        /// <summary>
        /// Counts type-1 relation updates in both modes and is never reset, so only the first such
        /// update, and only if it arrives in friend mode, rebuilds the whole friend list.
        /// </summary>
        private int m_UpdateCnt = 0;

        public bool V_IsEntrustApplyWin = true;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinPuppetEntrustApply;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            string modelName = PuppetMgr.GetInstance().V_Model.GetModelName();
            // The handler key is the model name followed by the event name, and OnDestroy must
            // build the identical string to remove it.
            PuppetMgr.GetInstance().V_Model.AddEventHandler(string.Format("{0}{1}", modelName, EM_PuppetEvent.ReceiveEntrustApply), ReceiveNewEntrustApply);

            this.Init(RelationMgr.GetInstance().v_model);
            this.BindModel(EM_RelationModelMsg.ResRelationAddedMessage, FriendAddOrRemove);
            this.BindModel(EM_RelationModelMsg.ResRelationInfoUpdateMessage, FriendInfoUpdate);
            this.BindModel(EM_RelationModelMsg.ResRelationRemovedMessage, FriendAddOrRemove);

            // First request after 100 ms, then every 3000 ms, each sending the relation model's
            // V_UpdateTime; the id is kept so OnDestroy can delete the timer.
            m_UpdateTimer = TimerHeap.AddTimer(100, 3000, GetRelationUpdate);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            string modelName = PuppetMgr.GetInstance().V_Model.GetModelName();
            PuppetMgr.GetInstance().V_Model.RemoveEventHandler(string.Format("{0}{1}", modelName, EM_PuppetEvent.ReceiveEntrustApply), ReceiveNewEntrustApply);

            if (m_UpdateTimer != 0)
            {
                TimerHeap.DelTimer(m_UpdateTimer);
            }
        }

        protected override void OnClickCloseBtn()
        {
            if (V_IsEntrustApplyWin)
            {
                // Closing in apply mode discards all pending applications held by the puppet
                // model.
                PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList.Clear();
            }
            base.OnClickCloseBtn();
        }

        private void GetRelationUpdate()
        {
            RelationMgr.GetInstance().v_net.F_ReqRelationInfoUpdateMessage(RelationMgr.GetInstance().v_model.V_UpdateTime);
        }

        public void F_SetSelect(RelationInfo pEntrustor)
        {
            m_SelectedEntrustor = pEntrustor;
        }

        public void F_AgreeAdoptorPuppet()
        {
            if (m_SelectedEntrustor != null)
            {
                if (V_IsEntrustApplyWin)
                {
                    // The entry is removed before the request so the count check below sees what
                    // remains; with none left the window closes, otherwise the list is rebuilt
                    // with its first row selected.
                    PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList.Remove(m_SelectedEntrustor);
                    PuppetMgr.GetInstance().V_NetLogic.F_ReqAdoptPuppet(m_SelectedEntrustor.playerId);
                    if (PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList.Count <= 0)
                    {
                        OnClickCloseBtn();
                    }
                    else
                    {
                        m_SelectedEntrustor = null;
                        InitApplyList(true);
                    }
                }
                else
                {
                    // In friend mode a single entrust request is sent and the window closes at
                    // once.
                    PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetEntrustToFriend(m_SelectedEntrustor.playerId);
                    OnClickCloseBtn();
                }
            }
            else
            {
                string desc = Localization.Get("design_puppet_normal_desc17");
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { desc }, false, true);
            }
        }

        private void ReceiveNewEntrustApply(params object[] param)
        {
            if (!V_IsEntrustApplyWin)
            {
                return;
            }
            InitApplyList(true);
        }

        private void FriendInfoUpdate(params object[] p)
        {
            RelationInfo updatedInfo = (RelationInfo)p[0];
            // Only relations of type 1 are handled here and in FriendAddOrRemove.
            if (updatedInfo.type == 1)
            {
                if (V_IsEntrustApplyWin || m_UpdateCnt != 0)
                {
                    List<Transform> childList = m_Grid.GetChildList();
                    for (int i = 0; i < childList.Count; i++)
                    {
                        // Rows are renamed to the player id in ShowApplyItemOrFriendItemList,
                        // which is how the updated player's row is found.
                        if (childList[i].name == updatedInfo.playerId.ToString())
                        {
                            EntrustApplyItem item = childList[i].GetComponent<EntrustApplyItem>();
                            if (item != null)
                            {
                                item.F_RefreshByInfo(updatedInfo);
                            }
                        }
                    }
                }
                else
                {
                    InitFriendList();
                }
                m_UpdateCnt++;
            }
        }

        private void FriendAddOrRemove(params object[] p)
        {
            if (V_IsEntrustApplyWin)
            {
                return;
            }

            RelationInfo info = (RelationInfo)p[0];
            if (info.type == 1)
            {
                InitFriendList();
            }
        }

        private void ShowApplyItemOrFriendItemList(List<RelationInfo> applyListData, bool setDefault)
        {
            int itemCount = m_Grid.transform.childCount;
            // Rows are pooled: new ones are made only for indices beyond the current children,
            // e.g. 2 children and 4 entries create rows 2 and 3, each placed at -cellHeight times
            // its index.
            for (int i = itemCount; i < applyListData.Count; i++)
            {
                EntrustApplyItem item = UnityEngine.Object.Instantiate(m_ApplyItemTemplate);
                item.transform.parent = m_Grid.transform;
                item.name = i.ToString();
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(0, -m_Grid.cellHeight * i, 0);
            }
            for (int i = 0; i < applyListData.Count; i++)
            {
                RelationInfo info = applyListData[i];
                EntrustApplyItem item = m_Grid.transform.GetChild(i).GetComponent<EntrustApplyItem>();
                item.name = info.playerId.ToString();
                // The first row is preselected only when setDefault is true, and the last flag
                // alternates per row, true on even indices.
                item.F_Init(this, info, setDefault && i == 0, i % 2 == 0);
                item.gameObject.SetActive(true);
            }

            itemCount = m_Grid.transform.childCount;
            // Leftover rows are hidden rather than destroyed, e.g. 5 children and 3 entries hide
            // rows 3 and 4.
            for (int i = applyListData.Count; i < itemCount; i++)
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Online (1) sorts before offline (0); any other pair, including equal statuses, orders by
        /// larger time first.
        /// </summary>
        private int OnPosSort(RelationInfo a, RelationInfo b)
        {
            if (a.onlineStatus == 0 && b.onlineStatus == 1)
            {
                return 1;
            }
            else if (a.onlineStatus == 1 && b.onlineStatus == 0)
            {
                return -1;
            }
            else
            {
                return b.time.CompareTo(a.time);
            }
        }

        private void RefreshEntrustListStatus()
        {
            // Copies onlineStatus from the friend list onto applications whose playerId matches;
            // applicants who are not friends keep their current status.
            List<RelationInfo> entrustList = PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList;
            List<RelationInfo> friendList = RelationMgr.GetInstance().v_model.V_FriendList;
            for (int i = 0; i < entrustList.Count; i++)
            {
                for (int a = 0; a < friendList.Count; a++)
                {
                    if (friendList[a].playerId == entrustList[i].playerId)
                    {
                        entrustList[i].onlineStatus = friendList[a].onlineStatus;
                    }
                }
            }
        }

        public void InitApplyList(bool setDefault)
        {
            V_IsEntrustApplyWin = true;

            RefreshEntrustListStatus();

            // The model's own list is shown as it stands, unsorted.
            List<RelationInfo> applyListData = PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList;
            ShowApplyItemOrFriendItemList(applyListData, setDefault);

            m_BottomLabel.text = Localization.Get("design_puppet_invite_desc5");
            m_Title.text = Localization.Get("design_puppet_entrustapply_title2");
            m_PlayerNameTitle.text = Localization.Get("design_puppet_entrustapply_playertitle1");
        }

        public void InitFriendList()
        {
            V_IsEntrustApplyWin = false;

            // A copy is sorted so the relation model's friend list keeps its order.
            List<RelationInfo> applyListData = new List<RelationInfo>();
            applyListData.AddRange(RelationMgr.GetInstance().v_model.V_FriendList);
            applyListData.Sort(OnPosSort);
            ShowApplyItemOrFriendItemList(applyListData, false);

            m_BottomLabel.text = Localization.Get("design_puppet_normal_desc12");
            m_Title.text = Localization.Get("design_puppet_entrustapply_title1");
            m_PlayerNameTitle.text = Localization.Get("design_puppet_entrustapply_playertitle2");
        }
    }
}
