/*
 * A top-level category node that holds child nodes in a grid, indexed by their V_Idx, and expands
 * or collapses the grid container when its selection changes. On a first click it selects itself,
 * notifies the panel, and then clicks the first grid child, so a child is selected by default. The
 * part value is stored for the panel to read back.
 */
using UnityEngine;
using MU.Data.Net;
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.UI.Achievement
{
    public class AchieveParentNode : AchieveNodeBase
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_PosGo;

        /// <summary>
        /// Tracks whether m_PosGo, the container of the children, is shown.
        /// </summary>
        private bool m_IsExpand = false;
        
        /// <summary>
        /// -1 until F_SetPart is called.
        /// </summary>
        private int m_Part = -1;
        private Dictionary<int, AchieveChildNode> m_ChildDict = new Dictionary<int, AchieveChildNode>();

        public override void F_SetName(string txt)
        {
            m_ActiveNameLabel.text = txt;
            m_DisActiveNameLabel.text = txt;
        }

        public void F_SetPart(int part)
        {
            m_Part = part;
        }

        public int F_GetPart()
        {
            return m_Part;
        }

        public void F_AddChild(AchieveChildNode child)
        {
            if(null == child)
            {
                return;
            }

            Transform itemTran = child.transform;
            // Reparented under the grid with unit scale and zero position so Reposition can lay it
            // out.
            itemTran.parent = m_Grid.transform;
            itemTran.localScale = Vector3.one;
            itemTran.localPosition = Vector3.zero;

            m_Grid.Reposition();
            // A child with a repeated V_Idx replaces the earlier dictionary entry, while both stay
            // under the grid.
            m_ChildDict[child.V_Idx] = child;
        }

        public override void F_SetSelect(bool select)
        {
            base.F_SetSelect(select);
            if(select)
            {
                // Selecting toggles expansion rather than forcing it open, while deselecting
                // always collapses.
                F_SwitchExpand();
                m_Grid.Reposition();
            }
            else
            {
                SetExpand(false);
            }
        }

        private void SetExpand(bool val)
        {
            m_PosGo.SetActive(val);
            m_IsExpand = val;
        }

        public void F_SwitchExpand()
        {
            SetExpand(!m_IsExpand);
        }

        public void F_SetChildSelect(int idx)
        {
            if (m_ChildDict.ContainsKey(idx))
            {
                // Goes through the child's click, so an already selected child is left alone and
                // otherwise the panel is notified.
                m_ChildDict[idx].OnClickBtn();
            }
        }



        public Dictionary<int, AchieveChildNode> F_GetAllChild()
        {
            return m_ChildDict;
        }

        public override void OnClickBtn()
        {
            // Clicking a selected parent keeps its state but still notifies the panel.
            if(m_IsSelect)
            {
                if(null != m_Parent)
                {
                    m_Parent.F_OnClickParentNode(this, m_IsSelect);
                }
                return;
            }

            F_SetSelect(true);

            if (null != m_Parent)
            {
                m_Parent.F_OnClickParentNode(this, m_IsSelect);
            }
            // 默认选中第一个
            List<Transform> childGoLst = m_Grid.GetChildList();
            if(childGoLst.Count > 0)
            {
                AchieveChildNode cell = childGoLst[0].gameObject.GetComponent<AchieveChildNode>();
                if(null != cell)
                {
                    cell.OnClickBtn();
                }
            }
        }

    }
}
