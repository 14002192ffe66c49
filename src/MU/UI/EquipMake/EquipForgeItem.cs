/*
 * Drives one equipment-part slot on the forge panel. F_RefreshState turns the server's
 * ZhuLingTypeInfo into one of four states: can open, not open, not worn, or can forge. It then
 * shows the matching sub-panel. F_RefreshItem attaches the worn equipment and its id. OnClick acts
 * on the current state: it selects the item on PanelEquipForge, shows a system tip, sends an
 * open-part request, or selects by part. F_RefreshState must get a non-null info before any of the
 * info-backed properties are read.
 */
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.EquipMake
{
    public class EquipForgeItem : ItemIconBase
    {
        [SerializeField]
        private GameObject m_SelectBg;
        [SerializeField]
        private GameObject m_ItemShow;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_OpennedRank;
        [SerializeField]
        private GameObject m_WearIcon;
        [SerializeField]
        private GameObject m_RareIcon;
        [SerializeField]
        private GameObject m_NoOpen;
        [SerializeField]
        private UILabel m_NoOpenName;
        [SerializeField]
        private UILabel m_OpenLevel;
        [SerializeField]
        private GameObject m_CanOpen;
        [SerializeField]
        private UILabel m_CanOpenName;
        [SerializeField]
        private GameObject m_NoWear;
        [SerializeField]
        private UILabel m_NoWearName;
        [SerializeField]
        private GameObject m_OpenEffect;
        [SerializeField]
        private GameObject m_RedDot;

        /// <summary>
        /// This property and the ones like it read m_ZhuLingTypeInfo directly, so they throw until
        /// F_RefreshState has stored a non-null info.
        /// </summary>
        public int V_iKindId { get { return m_ZhuLingTypeInfo.equipType; } }

        public int V_OpenLevelNum { get { return m_ZhuLingTypeInfo.stage; } }

        public long V_OpenNeedMoney { get { return m_ZhuLingTypeInfo.need; } }

        public int V_CurrentRank { get { return m_ZhuLingTypeInfo.stage; } }

        public int V_CurrentLevel { get { return m_ZhuLingTypeInfo.currLv; } }

        public int V_CurrentAttr { get { return m_ZhuLingTypeInfo.currRate; } }

        public int V_NextAttr { get { return m_ZhuLingTypeInfo.nextRate; } }

        public List<SpZhuLingOpen> V_SpecialForgeAttr { get { return m_ZhuLingTypeInfo.spZhuLingOpen; } }

        private ZhuLingTypeInfo m_ZhuLingTypeInfo;

        /// <summary>
        /// A slot counts as not open until F_RefreshState decides otherwise.
        /// </summary>
        private ForgePartState m_iState = ForgePartState.NotOpen;
        public ForgePartState V_iState
        {
            get
            {
                return m_iState;
            }
        }

        private long m_EquipId;
        public long V_EquipId
        {
            get
            {
                return m_EquipId;
            }
        }

        /// <summary>
        /// The name is kept on the GameObject itself, so renaming the slot renames the scene
        /// object.
        /// </summary>
        public string V_Name
        {
            get { return this.gameObject.name; }
            set
            {
                this.gameObject.name = value;
            }
        }

        private CEquipItem m_Item;
        public CEquipItem V_Item
        {
            get
            {
                return m_Item;
            }
            set
            {
                m_Item = value;
            }
        }
        public int V_OpenLevel { get { return m_ZhuLingTypeInfo.open; } }

        public List<SpZhuLingOpen> V_AttributeList { get { return m_ZhuLingTypeInfo.spZhuLingOpen; } }

        public ZhuLingTypeInfo V_ZhuLingTypeInfo
        {
            get { return m_ZhuLingTypeInfo; }
        }


        /// <summary>
        /// This is set through F_SetEquipForgeView. Clicks in the can-forge and not-worn states do
        /// nothing without it.
        /// </summary>
        private PanelEquipForge m_EquipForgeView;

        /// <summary>刷新状态 not test ok</summary>
        public void F_RefreshState(ZhuLingTypeInfo info)
        {
            if (null != info)
            {
                // The open value chooses the state. -1 means the part can be opened now. 0 means
                // it is open, and the state then depends on whether equipment is worn in that
                // part. Any other value means it is locked, and that value is used as a dungeon
                // config key.
                if (info.open == -1)
                {
                    m_iState = ForgePartState.CanOpen;
                }
                else if (info.open == 0)
                {
                    EM_EquWearType part = (EM_EquWearType)info.equipType;
                    // The part is looked up among the player's worn equipment, keyed by wear type.
                    Dictionary<EM_EquWearType, CEquipItem> wearedEquips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                    if (wearedEquips.ContainsKey(part))
                    {
                        m_iState = ForgePartState.CanForge;
                    }
                    else
                    {
                        m_iState = ForgePartState.NotWear;
                    }
                }
                else
                {
                    m_iState = ForgePartState.NotOpen;
                }
                // The info is stored before the switch, because the not-open and can-open branches
                // read it through m_ZhuLingTypeInfo.
                m_ZhuLingTypeInfo = info;
                // All four sub-panels are hidden first, so exactly the one for the new state ends
                // up visible.
                m_ItemShow.SetActive(false);
                m_NoOpen.SetActive(false);
                m_CanOpen.SetActive(false);
                m_NoWear.SetActive(false);

                switch (m_iState)
                {
                    case ForgePartState.CanForge:
                        m_ItemShow.SetActive(true);
                        m_NoOpen.SetActive(false);
                        m_CanOpen.SetActive(false);
                        m_NoWear.SetActive(false);
                        // A part that has never been forged is shown as rank one at Lv.0.
                        // Otherwise, stage 3 at level 5 shows the stage as a Chinese numeral
                        // followed by "(Lv.5)".
                        if (info.stage == 0 && info.currLv == 0)
                        {
                            m_OpennedRank.text = string.Format(Localization.Get("design_forge_12"), Util.ChangeNumToChinesNum(1), 0) + string.Format("(Lv.{0})",0);
                        }
                        else
                        {
                            m_OpennedRank.text = string.Format(Localization.Get("design_forge_12"), Util.ChangeNumToChinesNum(info.stage)) + string.Format("(Lv.{0})", info.currLv);
                        }
                        break;
                    case ForgePartState.NotOpen:
                        m_ItemShow.SetActive(false);
                        m_NoOpen.SetActive(true);
                        m_CanOpen.SetActive(false);
                        m_NoWear.SetActive(false);
                        m_NoOpenName.text = RoleInfoText.m_ZhuLingBuWei + UtilItem.F_GetPart(m_ZhuLingTypeInfo.equipType);
                        // If no config matches the open value, the open-level label keeps its
                        // earlier text.
                        CMiracleislandBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(m_ZhuLingTypeInfo.open);
                        if (null != cfg)
                        {
                            m_OpenLevel.text = string.Format(Localization.Get("design_forge_left_9"), cfg.q_typename, cfg.q_typeid);
                        }
                        break;
                    case ForgePartState.CanOpen:
                        m_ItemShow.SetActive(false);
                        m_NoOpen.SetActive(false);
                        m_CanOpen.SetActive(true);
                        m_NoWear.SetActive(false);
                        m_CanOpenName.text = RoleInfoText.m_ZhuLingBuWei + UtilItem.F_GetPart(m_ZhuLingTypeInfo.equipType);
                        // The open effect starts hidden here. OnClick shows it for one second
                        // after an open request.
                        m_OpenEffect.SetActive(false);
                        break;
                    case ForgePartState.NotWear:
                        m_ItemShow.SetActive(false);
                        m_NoOpen.SetActive(false);
                        m_CanOpen.SetActive(false);
                        m_NoWear.SetActive(true);
                        m_NoWearName.text = RoleInfoText.m_ZhuLingBuWei+UtilItem.F_GetPart(m_ZhuLingTypeInfo.equipType);
                        break;
                }
            }
            else
            {
                // A null info only resets the state. The stored info and the visible panels are
                // left as they were.
                m_iState = ForgePartState.NotOpen;
            }
        }

        /// <summary>刷新红点(可改进的装备的高亮提示) not test ok</summary>
        /// <param name="isDisplay">true为显示,false为隐藏</param>
        public void F_RefreshRedDot(bool isDisplay)
        {
            m_RedDot.gameObject.SetActive(isDisplay);
        }

        /// <summary> 刷新具体类容</summary>
        public void F_RefreshItem(CEquipItem item, bool bHave)
        {
            // A null item leaves the slot unchanged. Otherwise the stored id is what a can-forge
            // click later passes to the panel.
            if (null != item)
            {
                m_EquipId = item.V_ID;
                m_Item = item;
                F_Refresh(item);
                F_RefreshStrengthLv(item.V_StrengLv);

                //设置装备是否已经被穿上
                m_WearIcon.SetActive(bHave);
            }

        }

        /// <summary>刷新打造等级 not test ok</summary>
        /// <param name="lv">打造系数</param>
        public void F_RefreshStrengthLv(int lv)
        {
            //刷新名称
            string arg = F_GetName();
            // The label text comes from F_GetName, the item name from the base icon.
            m_NameLabel.text = arg;
        }

        /// <summary> 设置高亮显示隐藏 not test ok</summary>
        public void F_SetSelect(bool isSelect)
        {
            m_SelectBg.SetActive(isSelect);
        }

        /// <summary> 设置装备锻造 not test ok</summary>
        public void F_SetEquipForgeView(PanelEquipForge view)
        {
            m_EquipForgeView = view;
        }

        public void Release()
        {
            // The item reference is cleared before the GameObject is destroyed at once, not at the
            // end of the frame.
            V_Item = null;
            UnityEngine.GameObject.DestroyImmediate(this.gameObject);
        }


        /// <summary>点击事件 notest ok</summary>
        protected override void OnClick()
        {
            switch (m_iState)
            {
                case ForgePartState.CanForge:
                    if (null != m_EquipForgeView)
                    {
                        // The selection is passed by equipment id. That id stays 0 if
                        // F_RefreshItem was never given an item.
                        m_EquipForgeView.F_SetSelectItem(m_EquipId);
                    }                    
                    break;
                case ForgePartState.NotOpen:
                    string str = string.Empty;
                    // The locked-part message is read from the system message config by a fixed id
                    // and shown as a system tip.
                    CSystemmessage cfg = DBMgr.GetInstance().V_SystemmessageConfigDB
                        .GetSystemMessageConfig(240005);
                    str = cfg.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str });
                    break;
                case ForgePartState.CanOpen:
                    BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqOpenPartForgeMessage(m_ZhuLingTypeInfo.equipType);
                    m_OpenEffect.SetActive(true);
                    // Any pending hide is cancelled first, so repeated clicks restart the
                    // one-second effect timer.
                    CancelInvoke();
                    Invoke("HideOpenEffect", 1);
                    break;
                case ForgePartState.NotWear:
                    if (null != m_EquipForgeView)
                    {
                        // With nothing worn, the panel is asked to select by the part's wear type.
                        m_EquipForgeView.F_SetSelectItemByPart(m_ZhuLingTypeInfo.equipType);
                    }                        
                    break;
            }
        }

        private void HideOpenEffect()
        {
            m_OpenEffect.SetActive(false);
        }
    }
}
