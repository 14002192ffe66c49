/*
 * Item icon for task goods. A click runs the callback set through F_SetClickBack if there is one,
 * and otherwise falls back to the base icon's click behaviour.
 */
using UnityEngine;
using MU.UI.Base;
using MU.Data.Net;

namespace MU.UI.Task
{
    public class TaskGoodItem : ItemIconBase
    {
        private VoidDelegate m_ClickBack;


        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
        }

        public void F_SetNumText(string txt)
        {
            this.F_SetNumTxt(txt);
        }

        public void F_Init(ItemInfo Info)
        {
            // A null item hides the icon instead of clearing its contents.
            if (Info == null)
            {
                base.gameObject.SetActive(false);
            }
            else
            {
                base.gameObject.SetActive(true);
                F_SetNum(Info.num);
                F_Refresh(Info);
            }
        }

        public void F_SetClickBack(VoidDelegate vClickBack) 
        {
            m_ClickBack = vClickBack;
        }

        /// <summary>
        /// Calls the base click directly, skipping the override below, so the default behaviour
        /// stays reachable even while a click callback is set.
        /// </summary>
        public void F_BaseClick()
        {
            base.OnClick();
        }

        protected override void OnClick()
        {
            if (m_ClickBack != null)
            {
                m_ClickBack();
            }
            else
            {
                base.OnClick();
            }
        }
    }
}
