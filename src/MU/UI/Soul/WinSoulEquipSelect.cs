/*
 * Pop-up listing the star-soul items a slot can wear. F_Init clones a template row once per item
 * and stacks the clones downward under a parent transform. Each clone gets the slot index and its
 * item. Opening always succeeds after the second-level window effect.
 */
using Core.Panel;
using MU.Define;
using MU.Property;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Soul
{
    public class WinSoulEquipSelect : BaseWindow
    {
        [SerializeField]
        private Transform m_parent = null; //挂接点
        [SerializeField]
        private GameObject m_obj_item = null; //条目对象

        /// <summary>
        /// Vertical spacing, in local units, between consecutive rows.
        /// </summary>
        int itemHeight = 100; //条目高度
        /// <summary>
        /// 取得UI 类型
        /// </summary>
        /// <returns> UI类型 </returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSoulEquipSelect;
        }

        protected override void Start()
        {
            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        /// <summary>
        /// 关闭界面前的处理
        /// </summary>
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="pList"></param>
        public void F_Init(int pIndex, List<CEquipItem> pList)
        {
            // An empty list adds no rows.
            if (pList.Count > 0)
            {
                for (int i = 0; i < pList.Count; i++)
                {
                    // i is the row position; pIndex is the slot that the chosen item will be worn
                    // into.
                    AddBagInfoItem(i, pList[i], pIndex);
                }
            }
        }

        /// <summary>
        /// 添加条目
        /// </summary>
        /// <param name="pIndex"></param>
        /// <param name="pInfo"></param>
        private void AddBagInfoItem(int pIndex, CEquipItem pInfo, int pSoulEquipIndex)
        {
            // Row positions are derived from the template's own local position: with the template
            // at y = 0 and height 100, row 2 sits at y = -200.
            Vector3 itempos = m_obj_item.transform.localPosition;
            GameObject item = GameObject.Instantiate(m_obj_item);
            // The clone is activated explicitly, so the template object itself can stay inactive.
            item.SetActive(true);
            // Setting the parent keeps the world position, so the local position and scale are
            // reset afterwards to put the row at its slot and size under m_parent.
            item.transform.parent = m_parent;
            // The two-argument Vector3 sets z to 0.
            item.transform.localPosition = new Vector3(itempos.x, itempos.y - itemHeight * pIndex);
            item.transform.localScale = Vector3.one;
            SoulEquipSelectItem windowitem = item.GetComponent<SoulEquipSelectItem>();
            windowitem.F_Refresh(pSoulEquipIndex, pInfo);
        }
    }
}
