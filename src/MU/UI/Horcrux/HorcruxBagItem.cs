/*
 * Bag slot for a horcrux item whose selection mark toggles on click, reporting each toggle through
 * the add and remove callbacks. F_SetData binds an item, or hides the slot when given null, and
 * restores the mark from WinHorcruxResolveView.V_removeIds by item ID so selection survives
 * rebinding.
 */
using MU.Property;
using MU.UI.Base;
using System;
using UnityEngine;

namespace MU.UI.Horcrux
{
    public class HorcruxBagItem : ItemIconBase
    {
        [SerializeField]
        private UISprite m_selected;

        public CItemBase m_fetish;
        Action<CItemBase> removeHandler;
        Action<CItemBase> addHandler;

        /// <summary>
        /// 显示数据
        /// </summary>
        public void F_SetData(CItemBase vo,Action<CItemBase> addHand=null,Action<CItemBase> removeHand=null)
        {
            this.m_fetish = vo;
            if (this.m_fetish != null)
            {
                this.gameObject.SetActive(true);
                F_Refresh(vo);
                F_SetNum(vo.V_Num);
                // Handlers are replaced on every non-null bind; omitted arguments clear them.
                addHandler = addHand;
                removeHandler = removeHand;
                NGUITools.SetActive(m_selected.gameObject, WinHorcruxResolveView.V_removeIds.ContainsKey(m_fetish.V_ID),false);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        public void SetSelected(bool value)
        {
            // Changes only the mark; neither callback fires.
            NGUITools.SetActive(m_selected.gameObject, value, false);
        }

        protected override void OnClick()
        {
            if (m_fetish != null)
            {
                // The mark's activeSelf is the only selection state kept here; a click flips it,
                // then notifies the matching handler if one is set.
                if (!m_selected.gameObject.activeSelf)
                {
                    NGUITools.SetActive(m_selected.gameObject, true, false);
                    if (addHandler != null)
                    {
                        addHandler(m_fetish);
                    }
                }
                else
                {
                    NGUITools.SetActive(m_selected.gameObject, false, false);
                    if (removeHandler != null)
                    {
                        removeHandler(m_fetish);
                    }
                }
            }           
        }
    }
}
