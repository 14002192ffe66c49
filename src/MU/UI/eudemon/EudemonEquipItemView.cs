/*
 * A selectable item icon for the swallow window. It shows an item's icon and count and toggles a
 * selection mark on click. Each toggle is reported to the parent window by item id.
 */
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.eudemon
{
    public class EudemonEquipItemView : ItemIconBase
    {
        [SerializeField]
        private GameObject m_SelectMark;

        private WinEudemonSwallow m_Parent;

        private long m_ID;
        private bool m_IsSelect;

        /// <summary>
        /// A null item is ignored and leaves the previous id and display in place.
        /// </summary>
        public void F_RefreshAll(Property.CItemBase pItem)
        {
            if (null == pItem)
            {
                return;
            }

            m_ID = pItem.V_ID;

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
        /// Unlike F_SetSelectEx, this reports the change to the parent. F_SetParent must run before
        /// the first click.
        /// </summary>
        public void F_SetSelect(bool isSelect)
        {
            m_SelectMark.SetActive(isSelect);

            if (isSelect)
            {
                m_Parent.F_AddSelect(m_ID);
            }
            else
            {
                m_Parent.F_RemoveSelect(m_ID);
            }

            m_IsSelect = isSelect;
        }


        public void F_SetParent(WinEudemonSwallow parent)
        {
            m_Parent = parent;
        }



        protected override void OnClick()
        {
            // Each click flips the stored flag, so two clicks add and then remove the same id.
            F_SetSelect(!m_IsSelect);
        }
    }





}
