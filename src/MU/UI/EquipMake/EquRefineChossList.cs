/*
 * Fills and manages the pop-up list for picking a refine material. F_Refresh parses a
 * "modelId_type;modelId_type" string and reuses pooled EquRefineChooseItem rows, creating new ones
 * from the prefab only when the pool is too short. Each new row gets this list as its parent, so
 * its clicks come back to F_OnClickItem. Picking a row or pressing the put-down button closes the
 * list by deactivating it.
 */
using MU.Define;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.EquipMake
{
    /// <summary>
    /// 装备炼化，选择更高炼化属性物品的
    /// </summary>
    public class EquRefineChossList : BaseMonoBehaviour
    {
        //条目预制
        [SerializeField]
        private GameObject m_ItemPrefab;
        //材料显示表格
        [SerializeField]
        private UIGrid m_Grid;
        //放下按钮
        [SerializeField]
        private GameObject m_PutdownBtn;
        //父脚本
        private PanelEquipRefine m_Parent;
        //条目脚本列表
        private List<EquRefineChooseItem> m_ItemList = new List<EquRefineChooseItem>();

        //隐藏列表
        private void HideItemList()
        {
            //把条目脚本列表里面的条目，全部隐藏下
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].gameObject.SetActive(false);
            }
        }

        /// <summary>刷新所有材料</summary>
        public void F_Refresh(string txt, bool isHave)
        {
            // Every pooled row is hidden first, so rows left over from a longer earlier list stay
            // hidden.
            HideItemList();
            //设置放下按钮显示或隐藏
            m_PutdownBtn.SetActive(isHave);
            // An empty or null string leaves the list with no rows, and only the put-down button
            // state is applied.
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            //具体材料.格式为：道具Id_类型;道具Id_类型
            string[] strs = txt.Split(new char[] { ';' });
            //需要显示的就显示，不足的就实例化，多余的就隐藏
            for (int i = 0; i < strs.Length; i++)
            {
                // An entry with fewer than two '_' parts is skipped. int.Parse throws if either
                // part is not a number.
                string[] args = strs[i].Split(new char[] { '_' });
                if (args.Length > 1)
                {
                    //道具模型Id
                    int modelId = int.Parse(args[0]);
                    //类型值
                    int type = int.Parse(args[1]);

                    // The pool slot is chosen by the entry index. For example, "1001_2;1002_3"
                    // with one pooled row reuses row 0 and creates row 1.
                    if (i < m_ItemList.Count)
                    {
                        //激活和刷新条目
                        m_ItemList[i].gameObject.SetActive(true);
                        m_ItemList[i].F_RefreshAll(modelId, type);
                    }
                    else
                    {
                        //实例化和刷新条目
                        GameObject obj = GameObject.Instantiate(m_ItemPrefab);
                        if (null != obj)
                        {
                            obj.SetActive(true);
                            // The new row is placed under the grid with zero position and unit
                            // scale, and the grid lays it out afterwards.
                            obj.transform.parent = m_Grid.transform;
                            obj.transform.localPosition = Vector3.zero;
                            obj.transform.localScale = Vector3.one;
                            EquRefineChooseItem item = obj.GetComponent<EquRefineChooseItem>();
                            // Only objects that carry the row component are added to the pool and
                            // wired to this list.
                            if (null != item)
                            {
                                item.F_RefreshAll(modelId, type);
                                item.F_SetParent(this);
                                //添加到条目列表中
                                m_ItemList.Add(item);
                            }
                        }
                    }
                }
            }
            //刷新层级
            m_Grid.Reposition();
        }

        /// <summary>设置parent父脚本</summary>
        public void F_SetParent(PanelEquipRefine parent)
        {
            m_Parent = parent;
        }

        /// <summary>关闭窗口</summary>
        public void OnClose()
        {
            gameObject.SetActive(false);
        }

        ///条目点击事件，选择要消耗的材料
        public void F_OnClickItem(int modelId,int type)
        {
            if (null != m_Parent)
            {
            }
            // The list closes after any row is picked.
            OnClose();
        }

        ///放下按钮
        public void F_OnPutDown()
        {
            if (null != m_Parent)
            {
            }
            OnClose();
        }
    }
}
