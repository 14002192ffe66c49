/*
 * Lets the player use several of a stacked item in one request. The count comes from a slider: its
 * zero-based index m_CurNum maps to a count of m_CurNum + 1. Start hooks the slider's change event
 * to F_SetLabel, so slider changes from dragging, the plus and minus buttons or the keypad refresh
 * m_CurNum and the shown count. SendUseMessage checks the count and the item's use rules before
 * sending the batch-use request and closing.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Bag
{
    public class WinUseBatches : BaseWindow
    {
        [SerializeField]
        private UILabel m_NumInput;
        [SerializeField]
        private UISlider m_NumSlider;
        [SerializeField]
        private ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;

        private long m_ItemId;
        private Property.CItemBase m_item;
        private int m_MaxNum = 1;
        private int m_CurNum = 1;
        private int m_result = 1;

        protected override void Start()
        {
            // F_SetLabel relies on this hook because it reads UIProgressBar.current, which is set
            // during the change callback.
            EventDelegate.Add(m_NumSlider.onChange, onSliderChange);
            base.Start();
        }

        void onSliderChange()
        {
            F_SetLabel();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinUseBatches;
        }

        public void F_Init(long pItemId, Property.CItemBase pItem)
        {
            m_ItemId = pItemId;
           
            // Unlike the split window, the whole stack can be used. With V_Num 10, m_MaxNum is 9
            // and the slider gets 10 steps, so indices 0 to 9 give counts 1 to 10.
            m_MaxNum = (int)pItem.V_Num - 1;
            m_NumSlider.numberOfSteps = m_MaxNum + 1;
            m_Icon.F_Refresh(pItem);
            m_Icon.F_SetNum((int)pItem.V_Num);
            m_NameLabel.text = m_Icon.F_GetName();

            // Kept so SendUseMessage can check the item's use rules.
            m_item = pItem;
        }

        public void F_SetLabel()
        {
            if (UIProgressBar.current != null)
            {
                // Example: a slider value of 0.5 with m_MaxNum 9 floors 4.5 to index 4, which is
                // shown as 5.
                m_CurNum = Mathf.FloorToInt(UIProgressBar.current.value * m_MaxNum);
                m_result = m_CurNum + 1;
                m_NumInput.text = m_result.ToString();
            }
        }

        public void F_AddNum()
        {
            if (m_CurNum < m_MaxNum)
            {
                m_CurNum += 1;
                m_NumSlider.value = (float)m_CurNum / m_MaxNum;
            }
        }

        public void F_ReduceNum()
        {
            if (m_CurNum > 0)
            {
                m_CurNum -= 1;
                m_NumSlider.value = (float)m_CurNum / m_MaxNum;
            }
        }

        public void SendUseMessage()
        {
            string inputText = m_NumInput.text;
            if (string.IsNullOrEmpty(inputText))
                return;
            if (m_CurNum > m_MaxNum || m_CurNum < 0)
                return;
            // A missing item skips the use check. An item that fails F_CheckCanUse sends nothing
            // and leaves the window open.
            if (m_item != null)
            {
                if (!MU.Common.UtilItem.F_CheckCanUse(m_item.V_Cfg))
                {
                    return;
                }

            }

            int max = m_CurNum;
            max = m_CurNum + 1;
            MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(m_ItemId, max);
            // Clearing the label makes any further send return early at the empty-text check.
            m_NumInput.text = string.Empty;
            OnClickCloseBtn();
        }


        public void OpenKeyBoard()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, (BaseAlert view) =>
            {
                KeyBoard keyBoard = (KeyBoard)view;
                // The keypad sits under the count label at a fixed offset below and left of it.
                keyBoard.transform.parent = m_NumInput.transform;
                keyBoard.transform.localPosition = new Vector3(-150f, -100f, 0f);
                keyBoard.F_Init((long t) =>
                {
                    // Keypad entries above m_MaxNum set the slider to its top, entries of zero or
                    // less to its bottom, and others become a zero-based index.
                    if (t > m_MaxNum)
                    {
                        m_NumSlider.value = 1f;
                    }
                    else if (t <= 0)
                    {
                        m_NumSlider.value = 0;
                    }
                    else
                    {
                        t -= 1;
                        m_NumSlider.value = (float)t / m_MaxNum;
                    }
                }, EM_KeyBoardDir.Down);
            }, null, false, false);
        }
    }
}
