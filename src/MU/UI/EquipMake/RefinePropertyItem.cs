/*
 * Shows one row of the newer refine system: one attribute slot of an equip item, with its name,
 * value and percentage. F_RefreshItem looks up the slot's attribute config by kind and index. It
 * shows a greyed default until the item owns that attribute, then switches to quality colours.
 * Across refreshes of the same item it compares against the stored percentage to show an "up"
 * marker, or plays an effect when the attribute first appears. F_Lock sends lock or unlock
 * requests for the row's attribute, and F_Open asks for confirmation before requesting a new slot.
 */
using System;
using Core.MVC;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using UnityEngine;
using MU.Bag;
using MU.Scence.Battle;
using MU.UI.EquipMake;
using Core.Panel;

namespace MU.UI.EquipMake
{
    public class RefinePropertyItem : BaseMonoBehaviour
    {
        [SerializeField] private UILabel m_lblName;
        [SerializeField] private UILabel m_Value1;
        [SerializeField] private UILabel m_Value2;
        [SerializeField] private GameObject m_LockIcon;
        [SerializeField] private GameObject m_UnLockIcon;
        [SerializeField] private UIToggle m_LockButton;
        [SerializeField] private GameObject m_OpenButton;
        [SerializeField] private GameObject m_Line;

        [SerializeField] private GameObject m_LockUI;

        [SerializeField] private GameObject m_ObjUp;
        [SerializeField] private UISprite m_spCritRate;

        [SerializeField] private GameObject m_goEffect;

        
        private bool m_bLock = false;
        private bool m_bOpen = false;
        private int m_OpenGold = 0;
        private int m_LockGold = 0;

        /// <summary>
        /// Attribute ID used as the attribute type in lock and unlock requests. F_RefreshItem sets
        /// it to the config's q_attr, or 0 if there is no config.
        /// </summary>
        private int m_attType = 0;

        /// <summary>
        /// Equip ID from the previous F_RefreshItem call. It is assigned at the end of that method,
        /// so comparisons inside it see the earlier ID.
        /// </summary>
        private long m_EquipId = 0;

        private int m_iIndex = 0;
        private int m_iKind = 0;
        private int m_AttrId = 0;

        /// <summary>
        /// Setting the value also activates or deactivates the row's GameObject.
        /// </summary>
        public bool V_Visible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                this.gameObject.SetActive(m_bVisible);
            }
        }

        public bool V_LineVisible
        {
            set { m_Line.SetActive(value); }
        }

        /// <summary>
        /// Wraps text in an NGUI colour tag for quality -1 (not owned) or 1 through 5. Any other
        /// quality returns the text unchanged.
        /// </summary>
        private string FormatColor(int quality, string txt)
        {
            if (quality == -1)
            {
                return string.Format("[a9a9a9]{0}[-]", txt);
            }
            else if (quality == 1)
            {
                return string.Format("[ffffff]{0}[-]", txt);
            }
            else if (quality == 2)
            {
                return string.Format("[00c0ff]{0}[-]", txt);
            }
            else if (quality == 3)
            {
                return string.Format("[f000fe]{0}[-]", txt);
            }
            else if (quality == 4)
            {
                return string.Format("[ff9000]{0}[-]", txt);
            }
            else if (quality == 5)
            {
                return string.Format("[ff0000]{0}[-]", txt);
            }

            return txt;
        }

        /// <summary>
        /// Percent-type attributes, marked by "1" in the second field of their V_WashTxts entry,
        /// are divided by 100 and shown with two decimals. For example, 1234 shows as "+ 12.34%".
        /// Attribute 11 is divided by 100 with one decimal, so 1234 shows as "+ 12.3". All others
        /// print the raw value.
        /// </summary>
        private string FormatProperty(int attrId, float value)
        {
            if (UtilItem.V_WashTxts.ContainsKey(attrId) && UtilItem.V_WashTxts[attrId][1] == "1")
            {
                return string.Format("+ {0}%", string.Format("{0:0.00}", value / 100f));
            }

            if (attrId == 11)
            {
                return string.Format("+ {0:0.0}", value / 100f);
            }

            return string.Format("+ {0}", value);
        }

        /// <summary>
        /// Hides the "up" marker and shows the crit sprite only on the row whose attribute matches
        /// attr. The sprite name depends on whether critRate equals 5.
        /// </summary>
        public void F_RefreshCritRate(int attr, int critRate)
        {
            m_ObjUp.SetActive(false);
            if (m_AttrId == attr)
            {
                m_spCritRate.gameObject.SetActive(true);
                m_spCritRate.spriteName = critRate == 5 ? "xilian_02" : "xilian_01";
            }
            else
            {
                m_spCritRate.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Resets the markers and sets the greyed defaults first. The default value is q_attrmax
        /// scaled by q_attr_initratio out of 10000; for example, a max of 2000 and a ratio of 5000
        /// gives 1000.
        /// </summary>
        public void F_RefreshItem(long Id, int iKind, int iIndex)
        {
            m_iIndex = iIndex;
            m_AttrId = 0;
            m_attType = 0;
            m_ObjUp.SetActive(false);
            m_goEffect.SetActive(false);
            m_LockUI.SetActive(false);
            m_spCritRate.gameObject.SetActive(false);
            CRefineAttr att = DBMgr.GetInstance().V_ItemConfigDB.F_GetNewRefineAttrIndex(iKind, iIndex);
            if (att != null)
            {
                m_AttrId = att.q_attr;
                m_attType = att.q_attr;
                m_lblName.text = FormatColor(-1, Localization.Get("design_refine_xiou_attr_" + att.q_attr.ToString()));
                m_Value1.text = FormatColor(-1, FormatProperty(att.q_attr, att.q_attrmax * (att.q_attr_initratio/10000f)));
                m_Value2.text = FormatColor(-1, Localization.Get("design_refine_xiou_notget"));
                CEquipItem equip = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(Id);
                if (equip != null)
                {
                    // Only attributes the item actually owns get quality colours. The percentage
                    // column is the stored value divided by 100, so 1234 shows as "12.34%".
                    if (equip.V_NewRefineProperty.ContainsKey(att.q_attr))
                    {
                        m_lblName.text = FormatColor(att.q_quality,
                            Localization.Get("design_refine_xiou_attr_" + att.q_attr.ToString()));
                        float value = UtilItem.GetNewRefineProperty(equip, att.q_attr);
                        m_Value1.text = FormatColor(att.q_quality, FormatProperty(att.q_attr, value));

                        float val2 = equip.V_NewRefineProperty[att.q_attr] / 1.0f / 100;
                        m_Value2.text = FormatColor(att.q_quality, string.Format("{0:0.00}%", val2));
                        // Change markers apply only when the same item is refreshed again. A
                        // higher percentage on an attribute that was already owned shows "up". An
                        // attribute appearing for the first time plays the effect instead.
                        if (this.m_EquipId == Id)
                        {
                            if (val2 > m_OldValue2 && m_HaveProperty)
                            {
                                m_ObjUp.SetActive(true);
                            }

                            if (m_HaveProperty == false)
                            {
                                m_goEffect.SetActive(true);
                                m_HaveProperty = true;
                            }
                        }

                        // Updated whatever the item ID, so the next refresh of the same item
                        // compares against this value.
                        m_OldValue2 = val2;
                    }
                    else
                    {
                        // Clearing the flag means that if this attribute reappears on the same
                        // item, it will play the appearance effect again.
                        m_HaveProperty = false;
                    }
                }
            }

            this.m_EquipId = Id;
            // Lock, unlock and open controls are always hidden by this refresh.
            m_LockIcon.SetActive(false);
            m_UnLockIcon.SetActive(false);
            m_LockButton.gameObject.SetActive(false);
            m_OpenButton.SetActive(false);
            
        }

        /// <summary>
        /// Builds the text for an EquipRefineAttribute. An opened slot shows the coloured name and
        /// value with its range, or a generic text if the slot has no attribute. A closed slot
        /// shows the opening text with m_iIndex substituted for "[#s1]".
        /// </summary>
        private string GetValueText(EquipRefineAttribute item)
        {
            string strGetValue = string.Empty;
            if (m_bOpen)
            {
                if (item.v_attType > 0)
                {
                    strGetValue = UtilItem.F_GetItemTextColor(item.v_quality) +
                                  UtilItem.F_GetPropertyName(item.v_attType).Replace("+", string.Empty)
                                  + "+" + UtilItem.F_GetPropertyValue(item.v_attType, item.v_attValue) + "[-]" + item.v_ShowRange;
                }
                else
                {
                    strGetValue = RoleInfoText.m_KeXiLianShuXing;
                }
            }
            else
            {
                strGetValue = RoleInfoText.m_XiLianCaoWeiKaiQi.Replace("[#s1]", string.Empty + this.m_iIndex);
            }

            return strGetValue;
        }

        /// <summary>
        /// Whether this row's attribute was owned on the last refresh of the same item. It drives
        /// the appearance effect and gates the "up" marker.
        /// </summary>
        private bool m_HaveProperty = false;
        private float m_OldValue2 = 0;

        private bool m_bVisible = true;

        #region 锁定功能
        /// <summary>
        /// A request is sent only when the state actually changes. The local flag is set before any
        /// server reply, so calling again with the same value does nothing.
        /// </summary>
        public void F_Lock(bool bValue)
        {
            if (m_bLock != bValue)
            {
                m_bLock = bValue;
                if (m_bLock)
                {
                    BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNRefineLockMessage(this.m_EquipId, this.m_attType);
                }
                else
                {
                    BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNRefineUnlockMessage(this.m_EquipId, this.m_attType);
                }
            }
        }
        #endregion

        #region 开启功能
        public void F_Open()
        {
            // 开启费用提示
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig((int)ESystemMessageType.equipmake_Open_Cost);
                    string str = string.Empty;
                    if (msg != null)
                    {
                        str = msg.q_system_message.Replace("[#s1]", string.Empty + this.m_OpenGold);
                    }

                    alert.F_Refresh(str, string.Empty, string.Empty, string.Empty, 0);
                }
            }, (type, b) =>
            {
                if (b != null && b.Length > 0)
                {
                    bool bRet = (bool)b[0];
                    if (bRet)
                    {
                        long golds = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                        //绑数量
                        long bindGolds = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                        // Gold and bound gold are each compared to the full cost. If neither is
                        // enough, the buy-gold panel opens instead of sending the request.
                        if (golds >= this.m_OpenGold || bindGolds >= this.m_OpenGold)
                        {
                            BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNRefineOpenKongMessage(this.m_EquipId);
                        }
                        else
                        {
                            UIManager.GetInstance().F_ShowBuyGoldPanel((e1, b1) => { }, false);
                        }
                    }
                }
            }, true);
        }
        #endregion

    }
}
