/*
 * Lets the player pick how many of a stacked item to split off, then sends that count as a split
 * request. F_Init maps the stack onto the slider, whose position gives a zero-based index
 * m_CurNum, and the count shown and sent is m_CurNum + 1. The plus and minus buttons and the
 * keypad set the slider value, and F_SetLabel reads it back into m_CurNum and the label.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Manager;
using UnityEngine;
namespace MU.UI.Bag
{
    public class WinSplitItem : BaseWindow
    {
        [SerializeField]
        private UILabel m_NumInput;
        [SerializeField]
        private UISlider m_NumSlider;
        [SerializeField]
        private Base.ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;

        private long m_ItemId;
        private int m_MaxNum = 1;
        private int m_CurNum = 1;
        private int m_result = 1;


        protected override void Start()
        {
            base.Start();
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
            return Define.EM_WinType.WinSplitItem;
        }

        public void F_Init(long pItemId, Property.CItemBase pItem)
        {
            m_ItemId = pItemId;
            // Split counts run from 1 to V_Num - 1, so at least one item stays in the stack. With
            // V_Num 10 the slider gets 9 steps and m_MaxNum ends at 8, giving indices 0 to 8 and
            // counts 1 to 9.
            m_MaxNum = (int)pItem.V_Num - 1;
            m_NumSlider.numberOfSteps = m_MaxNum;
            m_MaxNum -= 1;
            m_NumSlider.value = 0;
            m_Icon.F_Refresh(pItem);
            m_Icon.F_SetNum((int)pItem.V_Num);
            m_NameLabel.text = m_Icon.F_GetName();
        }

        public void F_SetLabel()
        {
            // Only acts while a slider or progress bar is running its change callback, because it
            // reads UIProgressBar.current rather than m_NumSlider.
            if (UIProgressBar.current != null)
            {
                m_CurNum = Mathf.FloorToInt(UIProgressBar.current.value * m_MaxNum);
                m_result = m_CurNum + 1;
                m_NumInput.text = m_result.ToString();
            }
        }

        public void F_AddNum()
        {
            // Steps the index by one within 0..m_MaxNum and moves the slider to match, e.g. index
            // 4 of 8 gives 0.5.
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
            // Refuses indices outside 0..m_MaxNum.
            if (m_CurNum > m_MaxNum || m_CurNum < 0)
                return;
            // Sends the one-based count, which is the index plus one.
            MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_RequestSplitItem(m_ItemId, m_CurNum + 1);
            OnClickCloseBtn();
        }
        public void OpenKeyBoard()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, (BaseAlert view) =>
            {
                KeyBoard keyBoard = (KeyBoard)view;
                // Parenting the keypad to the count label places it at a fixed offset below and
                // left of the label.
                keyBoard.transform.parent = m_NumInput.transform;
                keyBoard.transform.localPosition = new Vector3(-150f, -100f, 0f);
                keyBoard.F_Init((long t) =>
                {
                    // Keypad entries above m_MaxNum pin the slider to its top, entries of zero or
                    // less to its bottom; others turn into a zero-based index.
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
