using UnityEngine;

namespace MU.UI.rune
{
    /// <summary>
    /// Builds one grid entry per ';'-separated way of obtaining a rune.
    /// </summary>
    public class WayForRuneGet : BaseMonoBehaviour
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_WayGetItemPrefab;

        private bool m_IsInit = false;

        private void CreateGetItemView(string txt)
        {
            GameObject item = GameObject.Instantiate(m_WayGetItemPrefab);
            if (null != item)
            {
                item.SetActive(true);
                // The grid is not repositioned here; entries stay at local zero until the grid
                // lays them out.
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
            // Later calls are ignored even with different text, so entries never duplicate.
            if (!m_IsInit)
            {
                if (!string.IsNullOrEmpty(txt))
                {
                    string[] txtArr = txt.Split(';');
                    for (int i = 0; i < txtArr.Length; i++)
                    {
                        CreateGetItemView(txtArr[i]);
                    }
                }
                m_IsInit = true;
            }
        }
    }
}
