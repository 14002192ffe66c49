/*
 * Shows the glory-return login reward. It reads the GloryReturn login info from the activity
 * model, shows the claim state of its first entry and lists that entry's award items in a grid.
 * ActivityLogin events for this login type re-read the data and redraw; events for other types are
 * ignored. Refresh hides all pooled icons, then reuses them by index and instantiates new ones
 * only past the pool size. The get button sends an activity info request for the stored activity
 * id.
 */
using MU.Data.Net;
using System.Collections.Generic;
using UnityEngine;

using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using MU.Define;
using Core.Panel;
using static Core.MVC.Notifier;

namespace MU.UI.activity
{
    public class PanelGloryReturn : BaseTabPanel
    {
        [SerializeField] private UIButton m_GetBtn;

        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_CanNotGetMark;

        [SerializeField]
        private UILabel m_DescLabel;

        private ActivityLoginInfo m_Data;

        /// <summary>
        /// This one login type is used both for the lookup and for filtering incoming ActivityLogin
        /// events.
        /// </summary>
        private ActivityLoginType m_LoginType = ActivityLoginType.GloryReturn;

        private List<ItemIconBase> m_ItemList = new List<ItemIconBase>();

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);

            BindModel(EM_ActivityEvent.ActivityLogin, OnHandleActivityLogin);

            m_Data = ActivityMgr.GetInstance().V_Model.F_GetActivityLoginInfoByType(m_LoginType);

            Refresh();
        }

        void HideItemList()
        {
            for (int i = 0; i < m_ItemList.Count; ++i)
            {
                m_ItemList[i].V_IsShow = false;
            }
        }

        void Refresh()
        {
            // Hide everything first so icons left from a longer previous list stay hidden.
            HideItemList();
            long vipLv = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel);
            m_DescLabel.text = Localization.Get("design_return_desc12");
            // Without data, only the cannot-get mark is shown and no items are listed.
            if (null == m_Data)
            {
                m_CanNotGetMark.SetActive(true);
                m_GetBtn.gameObject.SetActive(false);
                return;
            }
            // State comes from the first entry only: 0 is not claimable, 1 shows an enabled
            // button, 2 shows the button disabled, and other values leave the mark and button as
            // they were.
            byte vState = m_Data.V_List[0].award;
            switch (vState)
            {
                case 0:
                    m_CanNotGetMark.SetActive(true);
                    m_GetBtn.gameObject.SetActive(false);
                    break;
                case 1:
                    m_CanNotGetMark.SetActive(false);
                    m_GetBtn.gameObject.SetActive(true);
                    m_GetBtn.isEnabled = true;
                    break;
                case 2:
                    m_CanNotGetMark.SetActive(false);
                    m_GetBtn.gameObject.SetActive(true);
                    m_GetBtn.isEnabled = false;
                    break;
                default:
                    break;
            }
            List<ItemInfo> vAwardList = m_Data.V_List[0].awardInfo;
            // An empty award list returns before Reposition, so every icon stays hidden.
            if (vAwardList.Count < 1)
            {
                return;
            }
            ItemInfo vAw = null;
            for (int i = 0; i < vAwardList.Count; ++i)
            {
                vAw = vAwardList[i];
                // A null entry is skipped but still uses its index, so the pooled icon at that
                // index stays hidden.
                if (null == vAw)
                {
                    continue;
                }
                if (i < m_ItemList.Count)
                {
                    m_ItemList[i].V_IsShow = true;
                    m_ItemList[i].F_Refresh(vAw);
                    m_ItemList[i].F_SetNum((int)vAw.num);
                    m_ItemList[i].F_SetBind(vAw.isBind == 1);
                }
                else
                {
                    // A new cell is parented to the grid with unit scale and zero position, and
                    // the Reposition below places it. Only a cell that has an ItemIconBase joins
                    // the pool for reuse.
                    GameObject vItemCell = UnityEngine.Object.Instantiate(m_ItemPrefab);
                    if (null != vItemCell)
                    {
                        vItemCell.SetActive(true);
                        vItemCell.transform.parent = m_Grid.transform;
                        vItemCell.transform.localScale = Vector3.one;
                        vItemCell.transform.localPosition = Vector3.zero;
                        ItemIconBase vItem = vItemCell.GetComponent<ItemIconBase>();
                        if (null != vItem)
                        {
                            vItem.F_Refresh(vAw);
                            vItem.F_SetNum((int)vAw.num);
                            vItem.F_SetBind(vAw.isBind == 1);
                            m_ItemList.Add(vItem);
                        }
                    }
                }
            }
            m_Grid.Reposition();
        }

        public void F_OnGetClick()
        {
            // The click does nothing until data has been found; the request passes 0 as its second
            // argument.
            if( null != m_Data )
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(m_Data.V_ActivityId, 0);
        }

        private void OnHandleActivityLogin(params object[] arg1)
        {
            // The first event argument is cast to ActivityLoginType, so the event must carry the
            // login type first.
            if (m_LoginType == (ActivityLoginType)arg1[0])
            {
                m_Data = ActivityMgr.GetInstance().V_Model.F_GetActivityLoginInfoByType(m_LoginType);
                Refresh();
            }
        }
    }
}
