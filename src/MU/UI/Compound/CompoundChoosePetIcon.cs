/*
 * Shows one pet entry in the pet-choose dialog and reports a click back to it. F_RefreshAll
 * records the id and, when the bag has that item, fills in the icon, count and name from it.
 * OnClick forwards a nonzero id to the parent set by F_SetParent, and F_ClearInfo zeroes the id so
 * that clicks stop forwarding.
 */
using MU.UI.Base;
using MU.Property;
using MU.Bag;

namespace MU.UI.Compound
{
    public class CompoundChoosePetIcon : ItemIconBase
    {
        [UnityEngine.SerializeField]
        private UILabel m_NameLabel;

        //-----------------缓存---------
        private CompoundChoosePetDlg m_Parent;
        private long m_ItemID;

        private void SetName(string txt)
        {
            if (null != m_NameLabel)
            {
                m_NameLabel.text = txt;
            }
        }

        public void F_RefreshAll(long id)
        {
            m_ItemID = id;
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(id);
            if (item != null)
            {
                F_Refresh(item);
                F_SetNum((int)item.V_Num);
                SetName(F_GetName());
            }
        }

        public void F_SetParent(CompoundChoosePetDlg parent)
        {
            m_Parent = parent;
        }

        public void F_ClearInfo()
        {
            m_ItemID = 0;
            m_Cfg = null;
        }
        protected override void OnClick()
        {
            if (null != m_Parent && m_ItemID != 0)
            {
                //直接赋值
                m_Parent.F_SetChoosItemId(m_ItemID);
            }
        }  
    }
}
