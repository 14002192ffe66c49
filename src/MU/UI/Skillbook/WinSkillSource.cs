/*
 * Lists the ways to obtain a skill, one WayGetItemView per entry of a ';'-separated text.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;

namespace MU.UI.Skillbook
{

    public class WinSkillSource : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_ItemPrefab;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSkillSource;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        private void CreateGetItemView(string txt)
        {
            GameObject obj = GameObject.Instantiate(this.m_ItemPrefab);
            if (null != obj)
            {
                obj.SetActive(true);
                obj.transform.parent = m_Grid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                WayGetItemView item = obj.GetComponent<WayGetItemView>();
                if (null != item)
                {
                    item.F_Refresh(txt);
                }
            }
        }

        /// <summary>
        /// Each call appends views and does not clear earlier ones. 'a;b' yields two views, and an
        /// empty string still yields one view with empty text.
        /// </summary>
        public void F_Refresh(string txt)
        {
            string[] ways = txt.Split(';');
            for (int i = 0; i < ways.Length; i++)
            {
                CreateGetItemView(ways[i]);
            }
        }

        /// <summary>
        /// Clicking any listed item closes the window.
        /// </summary>
        public void OnClickItem()
        {
            OnClickCloseBtn();
        }
    }
}
