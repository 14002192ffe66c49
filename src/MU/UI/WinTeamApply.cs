/*
 * Shows the team's pending applicants as a scrolling list and keeps an auto-accept toggle in step
 * with the team model. Start binds two model notifications that both rebuild the list from
 * TeamMgr's applicant dictionary, fills the list once, and copies the stored auto-accept flag into
 * the toggle. Rows are clones of a hidden template placed under the template's parent. The window
 * closes itself when a rebuild after the first one finds no applicants, and also after the whole
 * list is cleared. A separate path keeps a selected id, mid, and answers invites with agree or
 * refuse.
 */
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.UI;
using System.Collections.Generic;
using UnityEngine;


namespace MU.UI
{
    public class WinTeamApply : BaseWindow
    {
        [SerializeField]
        private GameObject m_goCellItem;

        [SerializeField]
        private MyUIToggle m_TogAutoAcceptApply;

        /// <summary>
        /// Applicant id chosen by OnTogSelect; the agree, refuse and removal paths act only while
        /// it is above zero.
        /// </summary>
        private long mid;

        [SerializeField]
        private UIButton m_BtnClearApplyList;

        private Dictionary<long, UIToggle>  m_dictog = new Dictionary<long, UIToggle>();

        /// <summary>
        /// Maps a toggle's Unity instance ID to an id, so OnTogSelect can find the id from
        /// UIToggle.current.
        /// </summary>
        private Dictionary<int, long> m_w2id = new Dictionary<int, long>();

        private Dictionary<long, MU.Data.Net.TeamMemberInfo> m_dicm = new Dictionary<long, MU.Data.Net.TeamMemberInfo>();

        /// <summary>
        /// Stays true until the first list rebuild, so an empty list when the window opens does not
        /// close it at once.
        /// </summary>
        private bool init = true;

        /// <summary>
        /// Row objects from the last rebuild, keyed the same way as the model's applicant
        /// dictionary.
        /// </summary>
        private Dictionary<long, GameObject> m_dic = new Dictionary<long, GameObject>();
        

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnClearApplyList.onClick, clearlist);
            this.Init(TeamMgr.GetInstance().V_Model);
            BindModel(EM_Team.RefreshTeamApply, new Core.MVC.Notifier.StandardDelegate(this.F_RefreshApplyPlayerList));
            BindModel(EM_Team.RefreshTeamApplyView, new Core.MVC.Notifier.StandardDelegate(this.RefreshApplyPlayerList));
            F_RefreshApplyPlayerList();
            // The value is set before the onChange handler is added below, so this first sync
            // sends no auto-accept request to the server.
            RefreshApply(TeamMgr.GetInstance().V_Model.V_AutoIntoTeamApply);

            EventDelegate.Add(m_TogAutoAcceptApply.onChange, OnSelectAutoAcceptApply);

        }

        private void RefreshApply(params object[] args)
        {
            // args[0] is unboxed as a byte, so callers must pass a boxed byte or the cast throws.
            bool visible = (byte)args[0] > 0 ? true : false;

            // Setting an NGUI toggle's value raises onChange, so it is only set when it really
            // differs.
            if (m_TogAutoAcceptApply.value != visible)
            {

                m_TogAutoAcceptApply.value = visible;
            }
        }

        private void OnSelectAutoAcceptApply()
        {
            // Sends 1 when the toggle is on and 0 when it is off.
            TeamMgr.GetInstance().V_NetLogic.F_ReqAutoIntoTeamApply((byte)(m_TogAutoAcceptApply.value ? 1 : 0));
        }

        public void F_RefreshApplyPlayerList(params object[] args)
        {
            //清除已有数据
            foreach (var item in m_dic)
            {
                GameObject.Destroy(item.Value.gameObject);
            }
            m_dic.Clear();
            int n = 0;
            Dictionary<long, TeamMemberInfo> args2 = TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer;
            if (args2 != null && args2.Count > 0)
            {

                // With four or fewer rows, centring is switched off.
                if (args2.Count <= 4)
                {
                    UICenterOnChild UICenterOnChild = m_goCellItem.transform.parent.GetComponent<UICenterOnChild>();
                    if (UICenterOnChild != null)
                    {
                        UICenterOnChild.enabled = false;
                    }
                }

                foreach (KeyValuePair<long, TeamMemberInfo> f in args2)
                {
                    GameObject obj = GameObject.Instantiate(m_goCellItem);
                    if (obj != null)
                    {
                        obj.SetActive(true);
                        // Parented beside the template so clones share its scroll panel.
                        obj.transform.parent = m_goCellItem.transform.parent;
                        obj.transform.localScale = Vector3.one;
                        // Rows step down 97 units each, for example the third row (n = 2) sits at
                        // y = -194.
                        obj.transform.localPosition = new Vector3(0, -97 * n, 0);
                        PanelCellTeamApply cell = obj.GetComponent<PanelCellTeamApply>();
                        if (cell != null)
                        {
                            cell.F_Init(f.Value);
                        }
                        m_dic.Add(f.Key, obj);
                    }

                    // n grows even when no clone was made, which leaves a gap at that slot.
                    ++n;
                }

                // Scrolls back to the top so a rebuilt list starts from its first row.
                UIPanel scrollpanel = m_goCellItem.transform.parent.GetComponent<UIPanel>();
                if (scrollpanel != null)
                {
                    scrollpanel.transform.localPosition = Vector3.zero;
                    scrollpanel.clipOffset = Vector2.zero;
                }
               
            }

            // Rebuilds after the first one close the window once no applicants are left.
            if (m_dic.Count == 0 && !init)
            {
                this.OnClickCloseBtn();
            }
            init = false;
        }

        private void clearlist()
        {
            foreach (var item in m_dic)
            {
                Destroy(item.Value);
            }
            // Empties the model's applicant list, tells the server with ReqTeamApplySelect(0, 2),
            // then closes the window.
            TeamMgr.GetInstance().V_Model.F_ClearTeamApplyPlayer();
            TeamMgr.GetInstance().V_NetLogic.ReqTeamApplySelect(0, 2);
          
            this.OnClickCloseBtn();
        }


        private void RefreshApplyPlayerList(params object[] args)
        {
            F_RefreshApplyPlayerList();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTeamApply;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the opening effect and never refuses the opening.
            ShowSecondLevelWindowEffect();
            return true;
        }



        private void OnClickAgree()
        {

            if (mid > 0)
            {
                TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(mid);
                // The second argument is 0 for agree here and 1 for refuse in OnClickRefuse.
                TeamMgr.GetInstance().V_NetLogic.F_ReqInviteGameSelect(mid, 0);
                OnDestroySelect();
            }

        }
        private void OnClickRefuse()
        {
            if (mid > 0)
            {
                TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(mid);
                TeamMgr.GetInstance().V_NetLogic.F_ReqInviteGameSelect(mid, 1);
                OnDestroySelect();
            }
        }

        private void OnDestroySelect()
        {
            if (mid > 0)
            {
                // Every toggle row is destroyed, and the remaining entries are rebuilt through
                // F_RefreshInvitePlayerList, or the window closes when none are left.
                foreach (var item in m_dictog)
                {
                    if (item.Value != null)
                    {
                        GameObject.Destroy(item.Value.gameObject);
                    }
                }
                m_dictog.Clear();

                if (m_dicm.ContainsKey(mid))
                {
                    m_dicm.Remove(mid);
                }

                if (m_dicm.Count > 0)
                {
                    F_RefreshInvitePlayerList(m_dicm);
                }
                else
                {
                    OnClickCloseBtn();
                }
            }
        }

        private void OnTogSelect()
        {
            // Deselect events are ignored, so only the toggle being switched on sets mid.
            if (!UIToggle.current.value)
            {
                return;
            }
            int index = UIToggle.current.GetInstanceID();
            // An unknown toggle leaves mid at its previous value.
            if (m_w2id.ContainsKey(index))
            {
                mid = m_w2id[index];

            }
        }

        /// <summary>
        /// Called by OnDestroySelect with the invite entries that remain after one was removed.
        /// </summary>
        public void F_RefreshInvitePlayerList(Dictionary<long, Data.Net.TeamMemberInfo> pMsg)
        {
        }
    }

}
