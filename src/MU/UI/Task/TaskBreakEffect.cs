/*
 * Shows a panel of break buttons for one task, one button per entry whose show flag is set, and
 * tracks whether that panel is showing. F_ShowBreakEffect reuses buttons made earlier and
 * instantiates more from a template only when the shown count exceeds the pool. It then hides the
 * surplus buttons and resizes the backing sprite to fit. Each new button gets the shared hand mark
 * and a reference back to this component. F_SetVisible switches this object, the backing sprite
 * and the current break box on or off together.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Base.Task;
using MU.Task;

namespace MU.UI.Task
{
    public class TaskBreakEffect : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_ButtonBack;

        [SerializeField]
        private GameObject m_Button;

        [SerializeField]
        private GameObject m_HandMark;

        [SerializeField]
        private int m_OneHeight;

        /// <summary>
        /// Box passed in by the latest F_ShowBreakEffect call. The previous box is deactivated
        /// before it is replaced, and F_SetVisible toggles whichever box is current.
        /// </summary>
        private GameObject m_BreakBox;
        /// <summary>
        /// Pool of buttons that only grows. Entries past the current shown count are hidden, not
        /// destroyed.
        /// </summary>
        private List<TaskBreakButton> m_ButtonList = new List<TaskBreakButton>();
        private bool m_bShowBreak;
        private int m_BreakTaskId;

        public bool V_bShowBreak
        {
            get { 
                return this.m_bShowBreak; 
            }
        }

        public int V_BreakTaskId
        {
            get
            {
                return this.m_BreakTaskId;
            }
            set
            {
                m_BreakTaskId = value;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // The hand mark and the backing sprite start hidden until a break list is shown.
            m_HandMark.SetActive(false);
            m_ButtonBack.gameObject.SetActive(false);
        }

        public void F_ShowBreakEffect(int iTaskId, GameObject BreakBox, List<BreakLead> bl)
        {
            m_bShowBreak = true;
            this.m_BreakTaskId = iTaskId;
            if (this.m_BreakBox != null)
            {
                this.m_BreakBox.SetActive(false);
            }
            this.m_BreakBox = BreakBox;
            // Counts the shown entries so far and is also the pool slot for the next one, so
            // hidden entries leave no gaps.
            int iLastIndex = 0;
            for (int i = 0; i < bl.Count; i++)
            {
                if (bl[i].v_bShow)
                {
                    if (iLastIndex >= this.m_ButtonList.Count)
                    {
                        GameObject goTaskBreakButton = GameObject.Instantiate(m_Button);
                        goTaskBreakButton.transform.parent = this.m_ButtonBack.transform;
                        // Stacks buttons downward by m_OneHeight. For example, with m_OneHeight
                        // 50, slot 2 sits at y = -40 - 100 = -140. Position is set only when a
                        // button is created, so a reused button keeps its slot.
                        goTaskBreakButton.transform.localPosition = new Vector3(72f, -40f - m_OneHeight * iLastIndex, 0f);
                        goTaskBreakButton.transform.localRotation = Quaternion.identity;
                        goTaskBreakButton.transform.localScale = Vector3.one;
                        TaskBreakButton tbButton = goTaskBreakButton.GetComponent<TaskBreakButton>();
                        tbButton.F_SetHandMark(this.m_HandMark);
                        tbButton.F_SetBreakEffect(this);
                        this.m_ButtonList.Add(tbButton);
                    }
                    this.m_ButtonList[iLastIndex].F_Init(bl[i]);
                    this.m_ButtonList[iLastIndex].F_SetVisible(true);
                    iLastIndex++;
                }
            }
            for (int i = iLastIndex; i < this.m_ButtonList.Count; i++)
            {
                this.m_ButtonList[i].F_SetVisible(false);
            }
            if (iLastIndex > 0)
            {
                // Fits the rows plus 20 of padding. For example, 3 rows of height 50 give 170.
                this.m_ButtonBack.height = iLastIndex * this.m_OneHeight + 20;
                this.F_SetVisible(true);
            }
            else
            {
                // With no shown entries the whole effect is hidden, and this also clears the
                // m_bShowBreak flag set above.
                this.F_HideBreakEffect();
            }
        }

        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
            this.m_ButtonBack.gameObject.SetActive(bVisible);
            if (m_BreakBox != null)
            {
                m_BreakBox.SetActive(bVisible);
            }
            // Only hiding clears the flag. Showing relies on F_ShowBreakEffect to set it.
            if (!bVisible)
            {
                m_bShowBreak = false;
            }
        }

        public void F_HideBreakEffect()
        {
            this.F_SetVisible(false);
            m_bShowBreak = false;
        }
    }
}
