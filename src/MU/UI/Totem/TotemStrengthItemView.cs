/*
 * Shows one piece of equipment in the totem strength list as an item icon plus a quality-coloured
 * name with a "+level" suffix. F_RefreshData stores the list index and the item and builds the
 * coloured name once. F_RefreshStrenghtLv, which Start also binds to the totem model's
 * TotemStrength event, rebuilds only the suffix. Clicks forward m_ID to the parent
 * PanelTotemStrength.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.MVC;
using MU.Data.Config;
using MU.Tool;
using MU.UI.Base;
using MU.Define;
using MU.Property;
using MU.Common;

namespace MU.UI.Totem
{
    public class TotemStrengthItemView : ItemIconBase
    {
        [SerializeField]
        private UILabel m_NameLabel = null;
        [SerializeField]
        private GameObject m_SelectBg = null;

        private bool m_IsSelect = false;

        private PanelTotemStrength m_Parent = null;
        private CEquipItem m_EquipItem = null;

        private int m_ID = -1;

        private string m_Name = string.Empty; 

        protected override void Start()
        {
            base.Start();
            Init(TotemMgr.GetInstance().V_Model);
            BindModel(EM_TotemEvent.TotemStrength, F_RefreshStrenghtLv);
        }

        public void F_RefreshData(int iId, CEquipItem cItem)
        {
            // A null item leaves every field and widget unchanged.
            if (cItem == null)
                return;
            m_ID = iId;
            m_EquipItem = cItem;
            base.F_Refresh(cItem);      
            F_RefreshEquip(true);
            
            F_SetSelect(false);
            string _nameFormat = Util.GetColorStr(UtilItem.F_GetEquipQualityLv(m_EquipItem));
            string _name = string.Format(_nameFormat, m_EquipItem.V_Cfg.q_name);
            // 修正颜色格式错误
            _name = _name.Replace("[-]", string.Empty);
            // The cached name is reused on every level refresh, so it has to be set before
            // F_RefreshStrenghtLv runs.
            m_Name = _name;

            F_RefreshStrenghtLv();
        }

        public void F_RefreshStrenghtLv(params object[] param)
        {
            if (m_EquipItem != null)
            {
                // For example, a name "X" shows as "X" at level 0 and as "X+4" at level 4.
                if (m_EquipItem.V_StrengLv <= 0)
                {
                    m_NameLabel.text = m_Name;
                }
                else
                {
                    m_NameLabel.text = m_Name + "+" + m_EquipItem.V_StrengLv;
                }
            }
        }

        public void F_SetSelect(bool isSelect)
        {
            // Returns early when nothing changed, so the F_SetSelect(false) in F_RefreshData hides
            // m_SelectBg only if the entry was selected.
            if (m_IsSelect == isSelect)
                return;
            m_IsSelect = isSelect;
            m_SelectBg.SetActive(isSelect);
        }

        public void F_SetParent(PanelTotemStrength parent)
        {
            m_Parent = parent;
        }

        public void Release()
        {
            DestroyImmediate(gameObject);
        }

        protected override void OnClick()
        {
            // Stays -1 until F_RefreshData receives a non-null item.
            if (m_ID < 0)
                return;
            if (null != m_Parent)
            {
                m_Parent.F_SetSelectedTotem(m_ID);
            }
        }
    }
}
