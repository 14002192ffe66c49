/*
 * Shows one magna bag item as an icon and requests to claim it on click. Start binds the model's
 * BagItemRemove event, so the icon hides when the removed ID matches its own item. F_Refresh sets
 * the item that both OnClick and the removal check read.
 */
using UnityEngine;
using MU.Bag;
using MU.Define;
using MU.Property;

namespace MU.UI
{
	public class MagnaItemView : MU.UI.Base.ItemIconBase 
    {
        public MagnaItemView() {}

		protected	override	void	Start()
        {
            base.Start();
            Init(BagMgr.GetInstance().V_MagnaBagModel);

            BindModel(EM_MagnaBagEventType.BagItemRemove, this.OnGridInfoChange);
		}

        protected override void OnClick()
        {
            MU.Scence.Battle.Logic.MagnaBagNetLogic magnaBagLogic = BagMgr.GetInstance().V_MagnaBagNetLogic;

            // The request takes a list of IDs; here the list holds only this icon's item.
            System.Collections.Generic.List<long> thePosition = new System.Collections.Generic.List<long>();
            thePosition.Add(m_BaseItem.V_ID);
            magnaBagLogic.F_ReqGainFromMagnaBag(thePosition);
        }

        public override void F_Refresh(MU.Property.CItemBase pItem)
        {
            m_BaseItem = pItem;

            if (pItem != null)
            {
                // An exception from the base refresh is logged and swallowed, so the count below
                // is still set.
                try
                {
                    base.F_Refresh(pItem);
                }
                catch
                {
                    Debuger.LogError("magnabag F_Refresh error");
                }

                F_SetNum((int)pItem.V_Num);
            }
            else
            {
                V_IsShow = false;
            }
        }
        #region -------------------------------------------------------------------------- 响应事件 ---

        /*******************************************************************/
        // Summary:     
        //      响应奖励物品改变事件
        /*******************************************************************/
        private void OnGridInfoChange(params object[] pArgs)
        {
            // The event's first argument must be a boxed long; any other type makes this cast
            // throw.
            long itemId = (long)pArgs[0];
            if (null != m_BaseItem && m_BaseItem.V_ID == itemId)
            {
                this.V_IsShow = false;
            }
        }
        #endregion
    }
}
