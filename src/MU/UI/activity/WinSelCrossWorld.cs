/*
 * Lists cross-world servers for selection. Start binds to the cross-server model, subscribes
 * refreshWorldServers to its refresh event and calls it once. Each refresh destroys the previous
 * clones and builds one WinSelCrossWorldItem per server from the m_item template. The template
 * stays outside m_itemList, so it is never destroyed.
 */
using MU.Scence.Battle;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinSelCrossWorld : global::Core.Panel.BaseWindow
    {
        [SerializeField]
        private WinSelCrossWorldItem m_item;
        [SerializeField]
        private global::UIGrid m_grid;
        private List<WinSelCrossWorldItem> m_itemList = new List<WinSelCrossWorldItem>();
        protected override void Start()
        {
            base.Start();
            this.Init(global::MU.Scence.Battle.CrossServerMgr.GetInstance().V_Model);
            BindModel(global::MU.Define.EM_WorldServer.RefreshWorldServers, refreshWorldServers);
            refreshWorldServers();
        }

        void refreshWorldServers(params object[] para)
        {
            for (int i = 0; i < m_itemList.Count; i++)
            {
                // Skips entries whose object is already gone, which Unity's overloaded equality
                // reports as null.
                if (m_itemList[i] != null)
                {
                    GameObject.Destroy(m_itemList[i].gameObject);
                }
            }

            m_itemList.Clear();

            List<global::MU.Scence.Battle.Model.CrossWorldServer> list = MU.Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_CrossWorderServerList;
            for (int i = 0; i < list.Count; i++)
            {
                global::MU.Scence.Battle.Model.CrossWorldServer data = list[i];
                WinSelCrossWorldItem clone = GameObject.Instantiate(m_item);
                m_itemList.Add(clone);
                clone.F_MsgIn(data);
                // Assigning transform.parent keeps the world placement, so scale and local
                // position are reset afterwards; the grid then sets the final position.
                clone.transform.parent = m_item.transform.parent;
                clone.transform.localScale = Vector3.one;
                clone.transform.localPosition = Vector3.zero;
                clone.gameObject.SetActive(true);
            }
            // Reposition lays out the grid at once, and repositionNow asks NGUI's grid to lay out
            // again on its next update.
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }
        protected override void Awake()
        {
            base.Awake();
        }
        public override global::MU.Define.EM_WinType F_GetWinType()
        {
            return global::MU.Define.EM_WinType.WinSelCrossWorld;
        }

        /// <summary>
        /// The window has no opening condition.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }
    }
}
