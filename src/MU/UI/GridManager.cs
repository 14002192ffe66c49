/*
 * Component holding a scroll item list whose item callback finds the PageListObj on an object and
 * refreshes it with a one-based number.
 */
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    public class GridManager : BaseMonoBehaviour
    {
        [SerializeField]
        private ScrollItemList m_itemList;
        public GridManager()
        {
        }
        private void Start()
        { 
        }
        private void onInititem(UnityEngine.GameObject obj,int index)
        {
            PageListObj pageControl = obj.GetComponent<PageListObj>();
            // Index 0 becomes 1.
            pageControl.F_Fresh(index + 1);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
