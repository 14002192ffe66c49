/*
 * Builds a scrolling grid of every rune, grouped by open-time config entry, with each group headed
 * by a title row and followed by line backgrounds. InitAllRuneItems runs once from Start and walks
 * the configs. It places title and line backgrounds under m_BgParent and fills m_AllRuneModelIds
 * with model ids and -1 placeholders, so each group starts on a fresh row of NUM_PER_ROW cells and
 * the title rows stay empty. The scroll list then binds each slot through OnInitItem, which shows
 * a rune for a positive id and hides the slot otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.UI.Base;
using MU.Common;
using MU.Manager;
using MU.Data.Config;
using Core.Panel;

namespace MU.UI.rune
{
    public class WinAllRunes : BaseWindow
    {
        /// <summary>
        /// Cells per row; the placeholder padding below is computed in multiples of it.
        /// </summary>
        const int NUM_PER_ROW = 4;
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private GameObject m_BgPrefab;

        [SerializeField]
        private Transform m_BgParent;

        [SerializeField]
        private GameObject m_BgLinePrefab;

        /// <summary>
        /// Row height for backgrounds; row idx sits at y = -idx * m_Height, e.g. row 3 at -345 with
        /// the default 115.
        /// </summary>
        [SerializeField]
        private int m_Height = 115;

        /// <summary>
        /// Slot-ordered model ids, one per grid cell; -1 marks an empty cell under a title row or
        /// at the end of a partial row.
        /// </summary>
        private List<int> m_AllRuneModelIds = new List<int>();

        protected override void Start()
        {
            base.Start();

            InitAllRuneItems();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinAllRunes;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        #region 额外的UI相关创建和控制

        private void CreateBg(int idx, int dungeonId, int layer)
        {
            GameObject go = GameObject.Instantiate(m_BgPrefab);
            go.SetActive(true);
            go.transform.parent = m_BgParent;
            go.transform.localScale = Vector3.one;

            Vector3 pos = Vector3.zero;
            pos.y = -idx * m_Height;

            go.transform.localPosition = pos;

            AllRunesTitleItemView view = go.GetComponent<AllRunesTitleItemView>();
            if (null != view)
            {
                view.F_Refresh(dungeonId, layer);
            }
        }

        private void CreateBgLine(int idx)
        {
            GameObject go = GameObject.Instantiate(m_BgLinePrefab);
            go.SetActive(true);
            go.transform.parent = m_BgParent;
            go.transform.localScale = Vector3.one;

            Vector3 pos = Vector3.zero;
            pos.y = -idx * m_Height;

            go.transform.localPosition = pos;
        }

        #endregion

        private void InitAllRuneItems()
        {
            List<CRuneOpentime> lst = DBMgr.GetInstance().V_RuneConfigDB.F_GetAllRuneOpenInfos();

            // The first row of cells stays empty to line up with the first title background at row
            // 0.
            for (int i = 0; i < NUM_PER_ROW; i++)
            {
                m_AllRuneModelIds.Add(-1);
            }

            int allIdx = 0;
            for (int i = 0, max = lst.Count; i < max; i++)
            {
                CRuneOpentime config = lst[i];
                if (null == config || string.IsNullOrEmpty(config.q_open_type))
                {
                    continue;
                }

                // allIdx is the background row index of this group's title.
                CreateBg(allIdx, config.q_dungeonid, config.q_id);

                string[] arr = config.q_open_type.Split(';');
                for (int j = 0; j < arr.Length; j++)
                {
                    if (string.IsNullOrEmpty(arr[j]))
                    {
                        continue;
                    }

                    int modelId = int.Parse(arr[j]);
                    // Ids already listed are not added again.
                    if (!m_AllRuneModelIds.Contains(modelId))
                    {
                        m_AllRuneModelIds.Add(modelId);
                    }
                }

                int left = arr.Length % NUM_PER_ROW;
                int full = arr.Length / NUM_PER_ROW;
                int lineNum = full;
                if (left > 0)
                {
                    lineNum++;
                }

                // The last entry gets one line row fewer than its item rows.
                if (i == max - 1)
                {
                    lineNum = lineNum - 1;
                }

                if(lineNum>0)
                {
                    for (int j = 0; j < lineNum;j++ )
                    {
                        CreateBgLine(allIdx + j + 1);
                    }
                }

                // Advances past the title row and the item rows: 6 ids gives 1 + 1 full + 1
                // partial = 3 rows, and 8 ids gives 1 + 2 = 3.
                allIdx += full + 1;

                //占用的行数
                if (left > 0)
                {
                    allIdx++;
                    //补足占位的个数
                    left = NUM_PER_ROW * 2 - left;
                }
                else
                {
                    left = left + NUM_PER_ROW;
                }

                // Padding fills the partial row and adds a full empty row for the next title: 6
                // ids give 8 - 2 = 6 placeholders and 8 ids give 4; for the last entry one row is
                // dropped, leaving 2 and 0.
                if (i == max - 1)
                {
                    left = left - NUM_PER_ROW;
                }

                //补足占位
                if (left > 0)
                {
                    for (int j = 0; j < left; j++)
                    {
                        m_AllRuneModelIds.Add(-1);
                    }
                }
            }

            m_ScrollItemList.F_Init();

            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            // One slot per list entry, placeholders included, so the slot index equals the list
            // index in OnInitItem.
            for (int i = 0; i < m_AllRuneModelIds.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }

        void OnInitItem(GameObject go, int idx)
        {
            if (idx >= m_AllRuneModelIds.Count)
            {
                return;
            }

            int modelId = m_AllRuneModelIds[idx];

            // Zero and the -1 placeholders both count as empty and hide the cell.
            if (modelId > 0)
            {
                RuneLotteryItem item = go.GetComponent<RuneLotteryItem>();

                if (null != item)
                {
                    item.F_Refresh(modelId);
                }

            }
            else
            {
                go.SetActive(false);
            }
        }
    }
}
