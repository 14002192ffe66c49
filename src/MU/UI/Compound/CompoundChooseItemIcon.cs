/*
 * Shows one selectable item in the compound item-choose dialog and passes the player's pick back
 * to that dialog. F_SetParent links the dialog. F_RefreshAll loads the item by id from either the
 * totem pack or the normal bag and fills in the icon, count, name and strength level. A click
 * sends the stored id to the dialog's F_SetChoosItemId.
 */
using MU.UI.Base;
using MU.Property;
using MU.Bag;

namespace MU.UI.Compound
{
    public class CompoundChooseItemIcon : ItemIconBase
    {
        [UnityEngine.SerializeField]
        private UILabel m_NameLabel;

        [UnityEngine.SerializeField]
        private UILabel m_StrengthLv;

        //-----------------缓存---------
        private CompoundChooseItemDlg m_Parent;
        private long m_ItemID;

        private void SetName(string txt)
        {
            if (null != m_NameLabel)
            {
                m_NameLabel.text = txt;
            }
        }

        private void SetStrengthLv(int lv)
        {
            if (m_StrengthLv != null)
            {
                // A level of 5 shows "+5". Zero or a negative level hides the label instead of
                // showing "+0".
                if (lv > 0)
                {
                    m_StrengthLv.text = "+"+lv.ToString();
                    m_StrengthLv.gameObject.SetActive(true);
                }
                else
                {
                    m_StrengthLv.gameObject.SetActive(false);
                }
                
            }
        }
        public void F_RefreshAll(long id,bool bIsUseTotemPack = false)
        {
            m_ItemID = id;
            CItemBase item = null;
            // The flag picks which single store the id is looked up in. Only items taken from the
            // totem pack get a strength level below.
            if (bIsUseTotemPack)
            {
                item = Scence.Battle.TotemMgr.GetInstance().V_Model.GetEquipFromPack(id);
            }
            else 
            {
                item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(id);
            }
            
            if (item != null)
            {
                F_Refresh(item);
                F_SetNum((int)item.V_Num);
                SetName(F_GetName());
                if (bIsUseTotemPack)
                {
                    // Totem-pack items that are not a CEquipItem show no level.
                    CEquipItem equip  = item as CEquipItem;
                    if (equip != null)
                    {
                        SetStrengthLv(equip.V_StrengLv);
                    }
                    else
                    {
                        SetStrengthLv(0);
                    }
                }
                else 
                {
                    SetStrengthLv(0);//普通包裹里的物品没有强化等级
                }
            }
        }

        public void F_SetParent(CompoundChooseItemDlg parent)
        {
            m_Parent = parent;
        }

        public void F_ClearInfo()
        {
            // A zero id stops OnClick from forwarding anything until F_RefreshAll sets a new one.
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
