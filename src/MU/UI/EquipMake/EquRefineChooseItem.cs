/*
 * Shows one row in the list of refine materials: the item icon, a localized type description and
 * the owned count from the bag. A click passes the stored model id and type to the parent list.
 * F_SetParent must be called first, otherwise clicks are ignored.
 */
using MU.Manager;
using MU.Define;
using MU.Bag;
using UnityEngine;
using MU.UI.Base;

namespace MU.UI.EquipMake
{
    /// <summary>炼化更高属性物品的选择材料界面 条目类</summary>
    public class EquRefineChooseItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private ItemIconBase m_Icon;

        private EquRefineChossList m_Parent;
        private int m_ModelId;
        private int m_Type;

        ///刷新条目
        public void F_RefreshAll(int modelId, int type)
        {
            m_ModelId = modelId;
            m_Type = type;
            m_Icon.F_Refresh(modelId);
            // The localization key is built from the type number, so type 2 reads the key
            // "design_refine_type_2".
            m_DescLabel.text = Localization.Get(string.Format("design_refine_type_{0}",type));

            // The owned count is read from the bag again on every refresh and shown as plain text
            // on the icon.
            int itemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(modelId);
            m_Icon.F_SetNumTxt(itemCount.ToString());
        }

        ///设置父脚本
        public void F_SetParent(EquRefineChossList parent)
        {
            m_Parent = parent;
        }
        //点击按钮事件
        void OnClick()
        {
            // Until F_SetParent has run, a click does nothing.
            if (null != m_Parent)
            {
                m_Parent.F_OnClickItem(m_ModelId, m_Type);
            }
        }
    }
}
