/*
 * Builds the window that lists every rune the player can already get, grouped under one title row
 * per unlocked stage. InitAllRuneItems runs once from Start. It keeps entries that are
 * default-open or whose dungeon record is complete, and places a title background and separator
 * lines for each on m_BgParent. It also fills m_AllRuneModelIds at four cells per row, so each
 * title row is four -1 placeholders followed by that stage's rune rows. The scroll list then makes
 * one cell per id, and OnInitItem fills real ids or hides placeholders.
 */
using MU.UI.Base;
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.rune
{
    public class WinAllAvailableRunes : Core.Panel.BaseWindow
    {
        private const int NUM_PER_ROW = 4;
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
        /// Vertical distance between rows in local units; a background for row r sits at y = -r *
        /// m_Height.
        /// </summary>
        [SerializeField]
        private int m_Height = 115;

        /// <summary>
        /// One entry per grid cell in row order; -1 marks an empty cell.
        /// </summary>
        private List<int> m_AllRuneModelIds = new List<int>();

        protected override void Start()
        {
            base.Start();
            InitAllRuneItems();
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinAllAvailableRunes;
        }


        public override bool F_CheckCanOpen()
        {
            // The window effect is triggered on every open check, and opening is never refused.
            ShowSecondLevelWindowEffect();
            return true;
        }


        private void CreateBg(int idx,int dungeonId,int layer)
        {
            GameObject go = GameObject.Instantiate(m_BgPrefab);
            go.SetActive(true);
            go.transform.parent = m_BgParent;
            go.transform.localScale = Vector3.one;
            Vector3 pos = Vector3.zero;
            pos.y = -(float)idx * m_Height;
            go.transform.localPosition = pos;
            AllRunesTitleItemView titleItemView = go.GetComponent<AllRunesTitleItemView>();
            if (null != titleItemView)
            {
                titleItemView.F_Refresh(dungeonId, layer);
            }
        }

        private void CreateBgLine(int idx)
        {
            GameObject go = GameObject.Instantiate(m_BgLinePrefab);
            go.SetActive(true);
            go.transform.parent = m_BgParent;
            go.transform.localScale = Vector3.one;
            Vector3 pos = Vector3.zero;
            pos.y = -(float)idx * m_Height;
            go.transform.localPosition = pos;
        }

        private void InitAllRuneItems()
        {
            //开启标题
            List<MU.Data.Config.CRuneOpentime> openList = MU.Manager.DBMgr.GetInstance().V_RuneConfigDB.F_GetAllRuneOpenInfos();
            List<MU.Data.Config.CRuneOpentime> openValidList = new List<Data.Config.CRuneOpentime>();
            for (int i = 0; i < openList.Count; i++)
            {
                int dungeonId = openList[i].q_id;
                //预设的(-1)-开启字符--是默认开启的
                if (dungeonId == -1 || (MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.V_DungeonRecord.ContainsKey(dungeonId) && MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.V_DungeonRecord[dungeonId].isComplete))
                {
                    openValidList.Add(openList[i]);
                }
            }
            //开启的无开启字符所占的格子
            for (int i = 0; i < NUM_PER_ROW; i++)
            {
                m_AllRuneModelIds.Add(-1);
            }

            int bgIdx = 0;
            int validNum = openValidList.Count;
            for (int validIdx = 0; validIdx < validNum; validIdx++)
            {
                MU.Data.Config.CRuneOpentime rOpentime = openValidList[validIdx];
                if (rOpentime != null)
                {
                    if (!string.IsNullOrEmpty(rOpentime.q_open_type))
                    {
                        CreateBg(bgIdx, rOpentime.q_dungeonid, rOpentime.q_id);
                        string[] arr = rOpentime.q_open_type.Split(';');
                        for (int idx = 0; idx < arr.Length; idx++)
                        {
                            if (!string.IsNullOrEmpty(arr[idx]))
                            {
                                int modelId = int.Parse(arr[idx]);
                                // A model id already listed under an earlier entry is not added
                                // again.
                                if (!m_AllRuneModelIds.Contains(modelId))
                                {
                                    m_AllRuneModelIds.Add(modelId);
                                }
                            }
                        }

                        // With six runes, leftNum is 2 and fullLineNum is 1, so the runes take two
                        // rows.
                        int leftNum = arr.Length % NUM_PER_ROW;
                        int fullLineNum = 0;

                        fullLineNum = arr.Length / NUM_PER_ROW;
                        //最后一行无数据 则最后不空出这一档开启的符文   总数untilFullLine * 4
                        int untilFullLine = fullLineNum;
                        if (leftNum > 0)
                        {
                            untilFullLine++;
                        }
                        // The last entry draws one separator fewer.
                        if (validIdx == validNum - 1)
                        {
                            untilFullLine--;
                        }                       
                        //分割line
                        if (untilFullLine > 0)
                        {
                            for (int idx = 0; idx < untilFullLine; idx++)
                            {
                                // Separators go on the rows after the title: for six runes in an
                                // entry that is not last, rows bgIdx+1 and bgIdx+2.
                                CreateBgLine(bgIdx + idx + 1);
                            }
                        }

                        // bgIdx moves past the title row and all rune rows: six runes advance it
                        // by 3, and so do eight.
                        bgIdx += fullLineNum + 1;
                        //补齐总数   本次应显示的符文面板的总数
                        if (leftNum > 0)
                        {
                            bgIdx += 1;
                            // 8 is two rows of four. 4 - leftNum cells finish the partial row and
                            // 4 more form the next title row, so six runes add 2 + 4 = 6
                            // placeholders.
                            leftNum = 8 - leftNum;
                        }
                        else
                        {
                            // A full last row needs only the next title row's four placeholders.
                            leftNum += NUM_PER_ROW;
                        }
                        //最后一行无数据 则补偿节省出来的4个面板
                        if (validIdx == validNum - 1)
                        {
                            // No title row follows the last entry, so its four cells are dropped:
                            // six runes then add only 2.
                            leftNum -= NUM_PER_ROW;
                        }
                        if (leftNum > 0)
                        {
                            //加载占位id
                            for (int idx = 0; idx < leftNum; idx++)
                            {
                                m_AllRuneModelIds.Add(-1);
                            }
                        }
                    }
                }
            }

            // Each cell index is registered before F_UpdateItemList builds the visible cells
            // through OnInitItem.
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            for (int i = 0; i < m_AllRuneModelIds.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);

            }
            m_ScrollItemList.F_UpdateItemList();
        }


        private void OnInitItem(GameObject go, int idx)
        {

            if (idx < m_AllRuneModelIds.Count)
            {
                int modelId = m_AllRuneModelIds[idx];
                // Placeholder cells hold -1 and are deactivated instead of refreshed.
                if (modelId > 0)
                {
                    RuneLotteryItem m_ListItem = go.GetComponent<RuneLotteryItem>();
                    if (null != m_ListItem)
                    {
                        m_ListItem.F_Refresh(modelId);
                    }
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
