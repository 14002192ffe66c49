/*
 * Acts as a collapsible group node in a compound sub-window: it holds child transforms in a grid
 * and switches between an open look and a closed look. A click toggles m_IsSelect through
 * F_SetSelect. F_SetSelect plays the tween only on a real change and swaps the two object lists.
 * The node then reports the new state to the CompoundSubWinBase set by F_SetParent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Compound
{
    public class CompoundNodeParent : BaseMonoBehaviour 
    {
        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UILabel m_DisActiveName;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UIPlayTween m_PalyTween;

        [SerializeField]
        private List<GameObject> m_ActiveObjs;

        [SerializeField]
        private List<GameObject> m_DisactiveObjs; 

        //父对象
        private CompoundSubWinBase m_Parent;

        //当前状态
        private bool m_IsSelect;

        public virtual void F_SetName(string txt)
        {
            // Both labels get the same text, so the name stays visible in either state.
            m_NameLabel.text = txt;
            m_DisActiveName.text = txt;
        }

        public void F_AddChild(Transform trans)
        {            
            //保存Transfrom自身的缩放比例                                                            
            Vector3 curScale = trans.localScale;
            // Reparenting through transform.parent keeps the world scale, which would alter the
            // local scale under the grid, so the saved value is put back.
            trans.parent = m_Grid.transform;
            //恢复Transfrom自身的缩放比例
            trans.localScale = curScale;
            m_Grid.Reposition();
        }

        public List<Transform> F_GetChilds()
        {
            return m_Grid.GetChildList();
        }

        public void F_Reposition()
        {
            m_Grid.Reposition();
        }

        public void F_SetParent(CompoundSubWinBase parent)
        {
            m_Parent = parent;
        }

        public void F_SetActive(bool val)
        {
            for(int i = 0; i < m_ActiveObjs.Count;++i)
            {
                m_ActiveObjs[i].SetActive(val);
            }
            for (int i = 0; i < m_DisactiveObjs.Count; ++i)
            {
                m_DisactiveObjs[i].SetActive(!val);
            }
        }

        /// <summary>
        /// 设置打开或者关闭效果
        /// </summary>
        /// <param name="select"></param>
        public void F_SetSelect(bool select)
        {
            // The tween plays forward when opening and backward when closing, and only when the
            // state changes, so repeated calls with the same value don't replay it.
            if (m_IsSelect != select)
            {
                PlayAni(select);
            }
            m_IsSelect = select;
            F_SetActive(select);
        }

        private void PlayAni(bool forward)
        {
            if (m_PalyTween != null)
            {
                m_PalyTween.Play(forward);
            }

        }

        public virtual void OnClickBtn()
        {
            // The state flips before the parent is told, so F_OnClickParentNode receives the new
            // state.
            F_SetSelect(!m_IsSelect);
            if (m_Parent != null)
            {
                m_Parent.F_OnClickParentNode(this,m_IsSelect);
            }
        }
    }
}
