using Core.Panel;
using MU.Common;
using MU.Define;
using UnityEngine;

namespace MU.UI.Compound
{
    /// <summary>
    /// Lists the ways to get an item or to grow stronger. The config text holds the ways
    /// separated by ';'; a way is "text" or "text|jump", the jump in Util.F_FastToOtherPanel's
    /// string form. Each way becomes a copy of the item template under the grid; clicking a way
    /// with a jump closes this window and opens the target.
    /// </summary>
    public class WinWayGetItem : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemTemplate;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWayGetItem;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_InitWay(string pWays)
        {
            Transform parent = m_Grid.transform;
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                GameObject child = parent.GetChild(i).gameObject;
                if (child != m_ItemTemplate)
                {
                    Destroy(child);
                }
            }
            m_ItemTemplate.SetActive(false);
            if (string.IsNullOrEmpty(pWays))
            {
                return;
            }
            string[] ways = pWays.Split(';');
            for (int i = 0; i < ways.Length; i++)
            {
                if (string.IsNullOrEmpty(ways[i]))
                {
                    continue;
                }
                string[] parts = ways[i].Split('|');
                GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_ItemTemplate);
                item.name = "way" + i;
                item.SetActive(true);
                UILabel label = item.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = Localization.Get(parts[0]);
                }
                if (parts.Length > 1 && !string.IsNullOrEmpty(parts[1]))
                {
                    string jump = parts[1];
                    UIEventListener.Get(item).onClick = delegate (GameObject go)
                    {
                        OnClickCloseBtn();
                        Util.F_FastToOtherPanel(jump);
                    };
                }
            }
            m_Grid.Reposition();
        }
    }
}
