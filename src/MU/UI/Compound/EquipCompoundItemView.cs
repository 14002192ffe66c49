/*
 * Shows one equipment type entry, built from an underscore-separated string, and passes its type
 * to the owning panel when clicked.
 */
using System;
using MU.Common;
using MU.Define;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Compound
{
    public class EquipCompoundItemView : BaseMonoBehaviour
    {
        [SerializeField] private UILabel m_NameLabel;
        [SerializeField] private UISprite m_Icon;
        [SerializeField] private PanelEquipCompound m_Parent;
        [HideInInspector] public int V_EquType;

        private void SetIcon(string name)
        {
            string equPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon,
                name);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon,equPath);
        }

        /// <summary>
        /// Expects "type_icon_name"; for example "3_sword_Blade" gives type 3, icon sword and label
        /// Blade. Fewer than three parts leave the view unchanged, and extra parts are ignored.
        /// </summary>
        public void F_Refresh(string txt)
        {
            if(string.IsNullOrEmpty(txt))return;
            string[] info = txt.Split('_');
            if(info.Length > 2)
            {
                V_EquType = int.Parse(info[0]);
                SetIcon(info[1]);
                m_NameLabel.text = info[2];
            }
        }

        /// <summary>
        /// V_EquType stays 0 until a refresh string with at least three parts has been applied.
        /// </summary>
        private void OnClick()
        {
            if (m_Parent != null)
            {
                m_Parent.F_SetEquType(V_EquType);
            }
        }
    }
}
