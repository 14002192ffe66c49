/*
 * A selectable item icon for the decompose window. It shows an item's icon and count and toggles a
 * selection mark on click. It passes the whole item object to the parent when selected or cleared.
 */
using UnityEngine;


using MU.UI.Base;
using MU.Property;

namespace MU.UI.eudemon
{
    public class EudemonPowerUpItemView : ItemIconBase
    {
        [SerializeField]
        private GameObject m_SelectMark;

        private WinEudemonDecompose m_Parent;


        private CItemBase m_PItem;

        private long m_ID;
        private bool m_IsSelect;
        private int m_ModelId;

        /// <summary>
        /// A null item is ignored. Otherwise the item, id and model id are kept for later selection
        /// reports.
        /// </summary>
        public void F_RefreshAll(Property.CItemBase pItem)
        {
            if (null == pItem)
            {
                return;
            }

            m_PItem = pItem;

            m_ID = pItem.V_ID;

            m_ModelId = pItem.V_ModelID;

            F_Refresh(pItem);

            F_SetNum((int)pItem.V_Num);
        }

        /// <summary>
        /// 被外部改变时调用结果不再影响主动选择情况
        /// </summary>
        /// <param name="isSelect"></param>
        public void F_SetSelectEx(bool isSelect)
        {
            m_SelectMark.SetActive(isSelect);
            m_IsSelect = isSelect;
        }

        /// <summary>
        /// This reports to the parent, which F_SetParent must have set. F_SetSelectEx changes only
        /// the mark and the flag.
        /// </summary>
        public void F_SetSelect(bool isSelect)
        {
            m_SelectMark.SetActive(isSelect);

            if (isSelect)
            {
                m_Parent.F_AddSelect(m_PItem);
            }
            else
            {
                m_Parent.F_RemoveSelect(m_PItem);
            }

            m_IsSelect = isSelect;
        }


        public void F_SetParent(WinEudemonDecompose parent)
        {
            m_Parent = parent;
        }



        /// <summary>
        /// A click flips the current state, adding the item on one click and removing it on the
        /// next.
        /// </summary>
        protected override void OnClick()
        {
            F_SetSelect(!m_IsSelect);
        }
    }





}
