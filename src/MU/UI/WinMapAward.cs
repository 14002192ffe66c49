/*
 * Window that lists map drop rewards by cloning a template cell once per item and laying the
 * clones out five to a row.
 */
using Core.Timer;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using String = System.String;

namespace MU.UI
{
    public class WinMapAward : Core.Panel.BaseWindow
    {
        [SerializeField]
        private GameObject m_CellMapAward;
        /// <summary>
        /// Column step of 90 and row step of -90, so each new row sits 90 units below the one
        /// before.
        /// </summary>
        private int m_nWidthAward = 90;
        private int m_nHeightAward = -90;

        public WinMapAward()
        {

        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinMapAward;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;

        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        /// <summary>
        /// Each entry's key is the item id and its value the count. Index n goes to column n % 5
        /// and row n / 5, so the eighth entry (index 7) lands at (180, -90). Clones share the
        /// template's parent and are switched on, while the template itself is left as it is.
        /// </summary>
        public void F_RefreshAward(Dictionary<int, int> pMapDropItem)
        {
            int nIndex = 0;
            foreach (KeyValuePair<int, int> item in pMapDropItem)
            {
                GameObject go = Object.Instantiate(m_CellMapAward);
                if (go)
                {
                    CollectWordItem cellItem = go.GetComponent<CollectWordItem>();
                    if (cellItem != null)
                    {
                        cellItem.F_Refresh(item.Key);
                        cellItem.F_SetNum(item.Value);
                    }

                    go.SetActive(true);
                    go.transform.parent = m_CellMapAward.transform.parent;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(m_nWidthAward * (nIndex % 5), m_nHeightAward * (nIndex / 5), 0);
                    ++nIndex;
                }
            }
        }

    }
}
