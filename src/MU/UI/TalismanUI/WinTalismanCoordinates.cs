/*
 * Builds the talisman suit browser: one list entry per configured suit on the left, and on the
 * right the selected suit's slot icons, its display score and its attribute text. Awake clones a
 * template row for each entry of the coordinates dictionary and marks the first row selected.
 * Choosing a row calls F_SelectedOneSuit, which stores the id and redraws the right side. Each
 * slot's icon comes from the suit's q_show list, and the attribute level comes from how many of
 * that suit's talismans the player has equipped.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TalismanUI
{
    public class WinTalismanCoordinates : BaseWindow
    {
        [SerializeField]
        private GameObject m_CoordinateTmp;
        [SerializeField]
        private UILabel m_SuitScore;
        [SerializeField]
        private UILabel m_AttrsLbl;
        [SerializeField]
        private List<ItemIconBase> m_Slots = new List<ItemIconBase>();
        /// <summary>
        /// Stays -1 until a row calls F_SelectedOneSuit; RefreshRight looks up the suit config by
        /// this id, so it runs only after an id is set.
        /// </summary>
        private int m_SelectedId = -1;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTalismanCoordinate;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            InitLeft();
        }

        /// <summary>
        /// Rows stack downward 105 units apart, so the third row (i = 2) sits at y = -210; only the
        /// first row gets selected = true, and i % 2 == 0 passes an alternating flag to each view.
        /// </summary>
        private void InitLeft()
        {
            int index = 0;
            bool selected = true;
            int i = 0;
            var enuemrator = DBMgr.GetInstance().V_TalismanDB.V_TalismanCoordinatesDic.GetEnumerator();
            while (enuemrator.MoveNext())
            {
                index = enuemrator.Current.Key;
                GameObject obj = GameObject.Instantiate(m_CoordinateTmp);
                // Clones share the template's parent so they appear inside the same container.
                obj.transform.parent = m_CoordinateTmp.transform.parent;
                obj.name = index.ToString();
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0, -105 * i, 0);
                obj.SetActive(true);
                TalismanCoordinateItemView view = obj.GetComponent<TalismanCoordinateItemView>();
                view.F_Init(index, this, selected, i % 2 == 0);
                selected = false;
                i++;
            }
            enuemrator.Dispose();
            // The template is hidden only after cloning, so it does not show as an extra row while
            // the activated clones remain.
            m_CoordinateTmp.SetActive(false);
        }

        public void F_GotoGetWay()
        {
            Util.F_FastToOtherPanel((int)EM_ActivityWin.WinTalisman, (int)EM_TalismanSubType.SUB_EXT, -1);
        }

        public void F_SelectedOneSuit(int suitId)
        {
            m_SelectedId = suitId;
            RefreshRight();
        }

        /// <summary>
        /// A slotId at or past the slot count is ignored. A null info shows the empty state: the
        /// no_equip marker is on, the hold effect is off, the collider is disabled so the icon
        /// takes no taps, and the sprite name is "null".
        /// </summary>
        private void RefreshOneSlot(int slotId, CTalisman info)
        {
            if (slotId >= m_Slots.Count)
                return;
            ItemIconBase cur = m_Slots[slotId];
            Transform equip = cur.transform.Find("no_equip");
            Transform holdEff = cur.transform.Find("hold_eff");
            // The hold effect may sit directly under the icon or under its bg child, so both paths
            // are tried.
            if (holdEff == null)
                holdEff = cur.transform.Find("bg/hold_eff");
            if (info == null)
            {
                equip.gameObject.SetActive(true);
                holdEff.gameObject.SetActive(false);
                cur.GetComponent<BoxCollider>().enabled = false;
                cur.F_GetIcon().spriteName = "null";
            }
            else
            {
                equip.gameObject.SetActive(false);
                holdEff.gameObject.SetActive(true);
                CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(info.q_id, 0);
                cur.GetComponent<BoxCollider>().enabled = true;
                cur.F_Refresh(item);
            }
        }

        /// <summary>
        /// Reused across refreshes and cleared at the start of each one; holds the slot indices
        /// filled from the current suit.
        /// </summary>
        private List<int> slotList = new List<int>();
        private void RefreshRight()
        {
            CTalismanCoordinates suits = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanCoordinate(m_SelectedId);
            Dictionary<int, int> dic = TalismanMgr.GetInstance().V_NetLogic.F_GetSuitsEquipedTalimansCnt();

            slotList.Clear();
            if (!string.IsNullOrEmpty(suits.q_show))
            {
                // q_show holds ';'-separated talisman ids; ids with no config are skipped.
                string[] targets = suits.q_show.Split(new char[] { ';' });
                int talisanId = 0;
                for (int i = 0; i < targets.Length; i++)
                {
                    talisanId = int.Parse(targets[i]);
                    CTalisman info = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(talisanId);
                    if (info == null)
                        continue;
                    // Attribute types are 1-based and slots 0-based, so a talisman of type 3 goes
                    // to slot 2.
                    int slotId = info.q_attribute_type - 1;
                    RefreshOneSlot(slotId, info);
                    slotList.Add(slotId);
                }
            }
            // Every slot not filled in this pass is reset to empty, so icons from the previously
            // selected suit do not remain.
            for (int j = 0; j < m_Slots.Count; j++)
            {
                if (!slotList.Contains(j))
                {
                    RefreshOneSlot(j, null);
                }
            }


            m_SuitScore.text = suits.q_point_show.ToString();
            int score = 0;
            int lv = 0;
            // The equipped count for this suit, looked up in dic, gives lv, which selects the
            // attribute text shown below.
            TalismanMgr.GetInstance().V_NetLogic.GetSuitScoreAndLv(suits, dic[m_SelectedId], out score, out lv);
            m_AttrsLbl.text = UtilItem.F_GetTalismanSuitAttrsFromSuitWin(suits, lv);
            m_AttrsLbl.ResizeCollider();
            // The label's length changes between suits, so the parent scroll view, when present,
            // is reset to its start.
            UIScrollView view = m_AttrsLbl.transform.parent.GetComponent<UIScrollView>();
            if (view != null)
                view.ResetPosition();
        }
    }
}
