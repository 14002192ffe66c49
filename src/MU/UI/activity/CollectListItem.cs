/*
 * Drives one exchange row in the collect-word activity. msgIn builds the ingredient icons from
 * q_exchange and the reward icon from q_reward, filtered by the player's job. It enables the
 * exchange button only when the bag holds every required count and any exchange limit still has
 * uses left. updateInfo repeats the button and count checks after bag changes without rebuilding
 * the icons. A click sends the exchange request with the row's q_id.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.UI;
using MU.Data.Config;
using MU.Common;
using MU.Manager;
using MU.Scence.Battle;
using MU.Bag;

namespace MU.UI.activity
{
    public class CollectListItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UIGrid m_grid;
        [SerializeField]
        private CollectWordItem m_item;
        [SerializeField]
        private List<GameObject> m_plusList;
        [SerializeField]
        private UIButton m_btn;
        [SerializeField]
        private CollectWordItem m_reward;
        [SerializeField]
        private UILabel m_timesLabel;
        [SerializeField]
        private GameObject m_equal;
        [SerializeField]
        private GameObject m_enableLabel;
        [SerializeField]
        private GameObject m_disableLabel;
        private CCollectWord m_data;
        private List<GameObject> m_itemList = new List<GameObject>();
        /// <summary>
        /// Maps item id to total required count, summed across repeated entries; for example
        /// "5_2;5_1" gives {5: 3}.
        /// </summary>
        private Dictionary<int, int> m_itemDic = new Dictionary<int, int>();

        /// <summary>
        /// Reflects the button state from the last msgIn or updateInfo, not a fresh check.
        /// </summary>
        public bool V_CanExchange
        {
            get
            {
                return m_btn.isEnabled;
            }
        }

        void Start()
        {
            EventDelegate.Add(m_btn.onClick, onExchangeClick);
        }

        private void onExchangeClick()
        {
            if (m_data != null)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectWord(m_data.q_id);
            }
        }

        /// <summary>
        /// Does nothing until msgIn has set m_data; it refreshes each icon's owned count and then
        /// recomputes the button and labels.
        /// </summary>
        public void updateInfo()
        {
            if (m_data != null)
            {
                if (m_itemList.Count > 0)
                {
                    for (int i = 0; i < m_itemList.Count; i++)
                    {
                        m_itemList[i].GetComponent<CollectWordItem>().F_UpdateNumber();
                    }
                }
                MU.Scence.Battle.Model.CollectWord word = null;
                if (ActivityMgr.GetInstance().V_Model.V_CollectWordDic.ContainsKey(m_data.q_id))
                {
                    word = ActivityMgr.GetInstance().V_Model.V_CollectWordDic[m_data.q_id];
                }
                // A q_limited above 0 caps exchanges; the row counts as used up only when it has a
                // record in V_CollectWordDic with no uses left, and a missing record counts as
                // still available.
                int times = int.Parse(m_data.q_limited);
                if (times > 0 && word != null && word.v_leftNum <= 0)
                {
                    m_btn.isEnabled = false;
                    m_timesLabel.text = "0";
                    m_enableLabel.gameObject.SetActive(false);
                    m_disableLabel.gameObject.SetActive(true);
                }
                else
                {
                    // Stays true only if every required id is owned in enough quantity, and the
                    // loop stops at the first shortfall; for example, needing {5: 3} while owning
                    // 2 disables the button.
                    bool empty = true;
                    foreach (KeyValuePair<int, int> item in m_itemDic)
                    {
                        int ownedCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(item.Key);
                        if (ownedCount < item.Value)
                        {
                            empty = false; ;
                            break;
                        }
                    }
                    m_btn.isEnabled = empty;
                    if (times > 0 && word != null)
                    {
                        m_timesLabel.text = word.v_leftNum + string.Empty;
                    }
                    else
                    {
                        // Unlimited rows, and limited rows with no record yet, show a localized
                        // text instead of a number.
                        m_timesLabel.text = Localization.Get("design_activity_collect_text4");
                    }
                    m_enableLabel.gameObject.SetActive(m_btn.isEnabled);
                    m_disableLabel.gameObject.SetActive(!m_btn.isEnabled);
                }
            }
        }


        public void msgIn(CCollectWord pData)
        {
            this.m_data = pData;
            if (pData != null)
            {
                if (m_itemList.Count > 0)
                {
                    for (int i = 0; i < m_itemList.Count; i++)
                    {
                        // Each old icon is detached before Destroy, which only takes effect at the
                        // end of the frame, so the grid's Reposition in SetItems does not count
                        // it.
                        m_itemList[i].transform.parent = null;
                        GameObject.Destroy(m_itemList[i].gameObject);
                    }
                }
                m_itemList.Clear();
                SetItems(pData.q_exchange);
                // Expects the reward as id, count and bind; no reward for this job leaves the old
                // reward icon as it was.
                int[] value = getReward(pData.q_reward);
                if (value != null)
                {
                    m_reward.F_Refresh(value[0]);
                    m_reward.F_SetNum(value[1], true);
                    m_reward.F_SetBind(value[2] > 0 ? true : false);
                }


                MU.Scence.Battle.Model.CollectWord word = null;
                if (ActivityMgr.GetInstance().V_Model.V_CollectWordDic.ContainsKey(pData.q_id))
                {
                    word = ActivityMgr.GetInstance().V_Model.V_CollectWordDic[pData.q_id];
                }
                int times = int.Parse(pData.q_limited);
                if (times > 0 && word != null && word.v_leftNum <= 0)
                {
                    m_btn.isEnabled = false;
                    m_timesLabel.text = "0";
                }
                else
                {
                    bool empty = true;
                    foreach (KeyValuePair<int, int> item in m_itemDic)
                    {
                        int ownedCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(item.Key);
                        if (ownedCount < item.Value)
                        {
                            empty = false; ;
                            break;
                        }
                    }
                    m_btn.isEnabled = empty;
                    if (times > 0 && word != null)
                    {
                        m_timesLabel.text = word.v_leftNum + string.Empty;
                    }
                    else
                    {
                        m_timesLabel.text = Localization.Get("design_activity_collect_text4");
                    }
                    m_enableLabel.gameObject.SetActive(m_btn.isEnabled);
                    m_disableLabel.gameObject.SetActive(!m_btn.isEnabled);
                }
            }

            // With n ingredients, the first n-1 plus signs are shown, the equals sign moves to
            // plus slot n-1 and the rest are hidden; for example, 3 items show pluses 0 and 1 and
            // put the equals sign at plus 2's position.
            for (int i = 0; i < m_plusList.Count; i++)
            {
                if (i < m_itemList.Count - 1)
                {
                    m_plusList[i].gameObject.SetActive(true);
                }
                else if (i == m_itemList.Count - 1)
                {
                    m_equal.transform.localPosition = m_plusList[i].transform.localPosition;
                    m_plusList[i].gameObject.SetActive(false);
                }
                else
                {
                    m_plusList[i].gameObject.SetActive(false);
                }
            }
            if (m_itemList.Count > 0)
            {
                m_reward.gameObject.SetActive(true);
                // The reward sits right of the first icon by cellWidth times the item count plus
                // the grid's x offset; for example, with cellWidth 80, 3 items and a grid x of 10,
                // it sits 250 right of the first icon.
                m_reward.transform.localPosition = m_itemList[0].transform.localPosition + new Vector3(m_grid.cellWidth * m_itemList.Count + m_grid.transform.localPosition.x, 0);
            }
            else
            {
                m_reward.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Entries are separated by commas and read as id_count_bind with an optional fourth job
        /// field. Empty entries and entries whose job field does not fit V_Job are skipped, and the
        /// first one left is returned as {id, count, bind}, or null if none is left. For example,
        /// "100_1_0_x,200_2_1", where the first job does not fit, returns {200, 2, 1}.
        /// </summary>
        private int[] getReward(string pReward)
        {
            string[] fit = pReward.Split(',');
            int myJob = BattleMgr.GetInstance().V_UserModel.V_Job;
            for (int i = 0; i < fit.Length; i++)
            {
                if (string.IsNullOrEmpty(fit[i]))
                {
                    continue;
                }
                string[] award = fit[i].Split('_');
                int count = award.Length;
                if (count < 1)
                {
                    return null;
                }
                int id = int.Parse(award[0]);
                bool isOk = false;
                if (count > 3)
                {
                    if (!UtilJob.IsFitJob(award[3], myJob))
                    {
                        isOk = true;
                    }
                }
                if (isOk)
                {
                    continue;
                }
                int[] result = new int[3];
                result[0] = id;
                result[1] = int.Parse(award[1]);
                result[2] = int.Parse(award[2]);
                return result;
            }
            return null;
        }


        /// <summary>
        /// Each ';' entry is read as id_count and gets its own clone of the m_item template, even
        /// when an id repeats, while m_itemDic sums the counts per id. Clones are parented to the
        /// grid at unit scale and zero position, so the final Reposition sets their places.
        /// </summary>
        private void SetItems(string txt)
        {
            m_itemDic.Clear();
            if (string.IsNullOrEmpty(txt)) { return; }
            string[] items = txt.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                string[] item = items[i].Split('_');
                int id = int.Parse(item[0]);
                GameObject _item = GameObject.Instantiate<GameObject>(this.m_item.gameObject);
                if (null != _item)
                {
                    m_itemList.Add(_item);
                    _item.SetActive(true);
                    _item.transform.parent = m_grid.transform;
                    _item.transform.localScale = Vector3.one;
                    _item.transform.localPosition = Vector3.zero;
                    CollectWordItem cwi = _item.GetComponent<CollectWordItem>();
                    if (null != cwi)
                    {
                        cwi.F_Refresh(id);
                        int needCount = int.Parse(item[1]);
                        if (m_itemDic.ContainsKey(id))
                        {
                            m_itemDic[id] += needCount;
                        }
                        else
                        {
                            m_itemDic.Add(id, needCount);
                        }
                        cwi.F_UpdateNumber();
                    }
                }
            }
            m_grid.Reposition();
        }
    }
}
