/*
 * Lists the ways a rune can be obtained. F_Refresh splits a semicolon list and instantiates one
 * prefab item per entry under a grid, destroying the previous items whenever the text changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.rune
{
    public class WayForRuneGet : BaseMonoBehaviour
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_WayGetItemPrefab;

        private bool m_IsInit = false;
        private string m_Txt = null;
        private List<GameObject> m_Items = new List<GameObject>();

        private void CreateGetItemView(string txt)
        {
            // Each copy is activated, then parented to the grid with its local position and scale
            // reset so the grid controls its placement.
            GameObject item = GameObject.Instantiate(m_WayGetItemPrefab);
            if (null != item)
            {
                item.SetActive(true);
                m_Items.Add(item);
                item.transform.parent = m_Grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                WayGetItemView getItemView = item.GetComponent<WayGetItemView>();
                if (null != getItemView)
                {
                    getItemView.F_Refresh(txt);
                }
            }
        }

        public void F_Refresh(string txt)
        {
            // Later calls with the same text are ignored; new text replaces the old entries.
            if (!m_IsInit || m_Txt != txt)
            {
                for (int i = 0; i < m_Items.Count; i++)
                {
                    if (null != m_Items[i])
                    {
                        GameObject.Destroy(m_Items[i]);
                    }
                }
                m_Items.Clear();
                m_Txt = txt;
                if (!string.IsNullOrEmpty(txt))
                {
                    // "a;b;c" makes three items, and an empty segment such as the middle of "a;;b"
                    // still makes an item with empty text.
                    string[] txtArr = txt.Split(';');
                    for (int i = 0; i < txtArr.Length; i++)
                    {
                        CreateGetItemView(txtArr[i]);
                    }
                }
                // The grid lays the new entries out on its next update, after the old ones are gone.
                m_Grid.repositionNow = true;
                // The first call always rebuilds, even with null text, because m_Txt starts null
                // and would otherwise match.
                m_IsInit = true;
            }
        }
    }
}
