/*
 * Shows one material required by a compound recipe, with a mask for when the held count is short.
 * A click shows a tip listing ways to obtain the material. The tip is built from the cached
 * config, so it works even when none is in the bag. F_GetId and F_CheckBind read the bag by the
 * icon's model id, so the caller can pick a stack and learn whether unbound materials alone cover
 * the need.
 */
using System.Collections.Generic;
using MU.Define;
using MU.UI.Base;
using MU.Bag;
using MU.Property;
using MU.Common;

namespace MU.UI.Compound
{
    public class CompoundNeedItemIcon :CastItemIconBase 
    {
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject m_EnoughMask;

        private void RefreshEnoughMark()
        {
            // The mask is shown while the held count V_Num is below V_NeedNum, for example 1 of 3.
            if (V_Num < V_NeedNum)
            {
                m_EnoughMask.SetActive(true);
            }
            else
            {
                m_EnoughMask.SetActive(false);
            }
        }

        public void F_RefreshCurItem()
        {
            RefreshNum();
        }

        public override void F_ShowTips()
        {
            if (m_Cfg == null)
            {
                return;
            }

            CPackItem item = new CPackItem(m_Cfg);
            if (item != null)
            {
                // 显示TIPS
                UtilTip.F_ShowTip(item,EM_ItemTipType.WaysForAchieving);
            }
        }

        /// <summary>
        /// 获取包里的实际物品id，无则返回0；
        /// </summary>
        /// <returns></returns>
        public long F_GetId()
        {
            List<CItemBase> lst = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(V_ModelId);
            if (lst.Count > 0)
            {
                // When the model has several stacks, the first one in the list returned by the bag
                // is used.
                return lst[0].V_ID;
            }
            return 0;
        }

        /// <summary>
        /// 检查包裹里是否有合成物品，并且检查材料数是否足够，不足材料返回0,有木有绑定的材料，返回1，全都是绑定的材料，返回2.
        /// </summary>
        public int F_CheckBind()
        {
            List<CItemBase> lst = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(V_ModelId);
            int unboundCount = 0;
            int bindnum = 0;
            if (lst.Count > 0)
            {
                CItemBase item = null;
                for (int i = 0; i < lst.Count; ++i)
                {
                    item = lst[i];
                    if (!UtilItem.F_IsBind(item))
                    {
                        // Unbound stacks can end the scan early. With a need of 3 and stacks of
                        // unbound 2, bound 1 and unbound 1, the unbound total reaches 3 at the
                        // last stack and returns 1, even though bound items were seen.
                        unboundCount += (int)item.V_Num;
                        if (unboundCount >= V_NeedNum)
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        bindnum += (int)item.V_Num;
                    }
                }
            }

            // This is reached only when unbound stacks alone fall short. Unbound 1 plus bound 5
            // against a need of 3 gives 6 and returns 2.
            if (bindnum + unboundCount >= V_NeedNum)
            {
                return 2;
            }
            return 0;
        }
        protected override void OnClick()
        {
            F_ShowTips();
        }
    }
}
