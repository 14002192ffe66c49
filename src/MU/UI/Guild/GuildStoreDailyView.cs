/*
 * Lists the guild store's daily donation records as a vertical stack of rows inside a scroll view.
 * Awake binds two guild model messages that, like Start, lead to F_Refresh. F_Refresh reuses
 * pooled row objects, creates any extra ones, hides the surplus and then scrolls so the end of the
 * list is in view.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Base.Guild;
using Define = MU.Define;
using MU.Guild;

namespace MU.UI.Guild
{
    public class GuildStoreDailyView : Core.Panel.BaseTabPanel
    {
        [SerializeField] private UIScrollView m_ScrollView;
        [SerializeField] private GameObject m_Grid;
        [SerializeField] private GameObject m_GuildDailyItem;
        /// <summary>
        /// Pool of row components. It only grows: rows beyond the current record count are hidden,
        /// not destroyed.
        /// </summary>
        List<GuildDailyItem> m_GuildDailyList = new List<GuildDailyItem>();

        protected override void Awake()
        {
            base.Awake();

            this.Init(GuildMgr.GetInstance().v_model);

            // A full list and an appended entry both trigger the same full rebuild.
            this.BindModel(Define.EM_GuildModelMsg.ResGSLogListMessage, ResGSLogList);
            this.BindModel(Define.EM_GuildModelMsg.ResGSLogAppendMessage, ResGSLogAppend);
        }

        void Start()
        {
            this.F_Init();

            this.F_Refresh();
        }

        public void F_Init()
        {

        }
                
        void ResGSLogList(params object[] p)
        {
            this.F_Refresh();
        }

        void ResGSLogAppend(params object[] p)
        {
            this.F_Refresh();
        }

		public void F_Refresh()
		{
            GuildStore Store = GuildMgr.GetInstance().v_model.V_GuildStore;
            if (Store != null)
            {
                // Running stack height. Each row sits at -fPos and then adds its height plus a
                // 6-unit gap, so two 40-high rows are placed at 0 and -46 and fPos ends at 92.
                float fPos = 0;

                for (int i = 0; i < Store.v_DonateDailyList.Count; ++i)
                {
                    if (i < m_GuildDailyList.Count)
                    {
                        GuildDailyItem Item = m_GuildDailyList[i];
                        Item.F_Init(Store.v_DonateDailyList[i]);
                        // Even indices get one background and odd indices the other, which gives
                        // alternating stripes.
                        Item.F_SetBack(i % 2 == 0);
                        Item.V_Visible = true;
                        Item.transform.localPosition = new Vector3(0, -fPos, 0);
                        fPos += Item.F_GetHeight() + 6;
                    }
                    else
                    {
                        GameObject obj = GameObject.Instantiate(m_GuildDailyItem);
                        obj.name = "Item" + i;
                        Transform tr = obj.transform;
                        // Assigning parent keeps the world transform, so local position, scale and
                        // rotation are reset afterward to place the row relative to the grid.
                        tr.parent = m_Grid.transform;
                        tr.localPosition = Vector3.zero;
                        tr.localScale = Vector3.one;
                        tr.localRotation = Quaternion.identity;
                        GuildDailyItem Item = obj.GetComponent<GuildDailyItem>();
                        Item.F_Init(Store.v_DonateDailyList[i]);
                        Item.F_SetBack(i % 2 == 0);
                        Item.V_Visible = true;
                        Item.transform.localPosition = new Vector3(0, -fPos, 0);
                        fPos += Item.F_GetHeight() + 6;
                        m_GuildDailyList.Add(Item);
                    }
                }

                if (Store.v_DonateDailyList.Count < m_GuildDailyList.Count)
                {
                    for (int i = Store.v_DonateDailyList.Count; i < m_GuildDailyList.Count; ++i)
                    {
                        m_GuildDailyList[i].V_Visible = false;
                    }
                }

                // The scroll offset is how far the stack exceeds 350, clamped at zero. 460 units
                // of rows gives 110, while 300 gives 0 and leaves the view at its reset position.
                float fOffset = fPos - 350;
                if (fOffset < 0)
                {
                    fOffset = 0;
                }
                m_ScrollView.ResetPosition();
                m_ScrollView.MoveRelative(new Vector3(0, fOffset, 0));
            }
        }
	}
}
