/*
 * Shows one owned monster book card in the second-level equip list. F_InitItems stores the card id
 * and marks the card as equipped if it is in the user's equipped list. It then draws the bonus
 * text, frame and attribute icon from the card config. Clicking the card sends an equip request
 * for it. If the card is already equipped, a tip is shown instead.
 */
using UnityEngine;

using MU.Data.Config;
using MU.Manager;
using Core.Panel;
using MU.Scence.Battle;
using MU.Entity;
using MU.Define;

namespace MU.UI.MonsterBook
{
    public class EquipSecondSubBookItem : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_lblProperty;

        [SerializeField]
        UISprite m_leftUpIcon;

        [SerializeField]
        UISprite m_bg;

        [SerializeField]
        UISprite m_pic;

        [SerializeField]
        UILabel m_label;

        /// <summary>
        /// Card id set by F_InitItems, used by the click handler for the equipped check and the
        /// request.
        /// </summary>
        int m_id;

        UIEventTrigger m_trigger;

        static readonly string SPRITE_NORMAL = "tujian_s_0001";
        static readonly string SPRITE_BETTER = "tujian_s_0002";
        static readonly string SPRITE_BOSS = "tujian_s_0003";

        static readonly string HEALTH = "tujian_s_0007";
        static readonly string ATTACK = "tujian_s_0008";
        static readonly string DEFENSE = "tujian_s_0009";
        static readonly string BOSS = "tujian_s_0010";

        void Start()
        {
            // Clicks are wired only when the same GameObject has a UIEventTrigger. Without one,
            // the item does not respond to clicks.
            m_trigger = GetComponent<UIEventTrigger>();
            if (m_trigger)
            {
                EventDelegate.Add(m_trigger.onClick, OnClickItem);
            }
        }

        void OnClickItem()
        {
            User user = BattleMgr.GetInstance().V_UserModel;
            var list = user.V_EquipMonsterBookIdList;
            if (list.IndexOf(m_id) != -1)
            {
                //当前装备着这个卡片
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("design_monsterbook_theEquipmentOfPokedex") });
                return;
            }
            // Only the request is sent here. The equipped label changes only when F_InitItems runs
            // again.
            MonsterBookMgr.GetInstance().V_MonsterBookNetLogic.F_SendReqEquipMonsterBookMessage(m_id);
        }

        public void F_InitItems(int id)
        {
            m_id = id;

            User user = BattleMgr.GetInstance().V_UserModel;
            var list = user.V_EquipMonsterBookIdList;
            // The equipped state is read once, when the item is set up. It does not refresh on its
            // own when the equipped list changes.
            if (list.IndexOf(m_id) != -1)
            {
                m_label.text = Localization.Get("design_monsterbook_equipSecondSubBookItem_equipment");
            }
            else
            {
                m_label.text = string.Empty;
            }
            // A config must exist for id: unlike BookEquipSubItem, there is no null or q_id check
            // before its fields are read.
            var config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(id);
            if (config.q_type == 3)//如果是boss的属性
            {
                string[] attrEntries = config.q_attr.Split(";"[0]);
                string desc = string.Empty;
                for (int i = 0; i < attrEntries.Length; i++)
                {
                    string[] attrPair = attrEntries[i].Split("_"[0]);
                    // Pairs with an empty or zero value are skipped. A pair with no '_' makes
                    // attrPair[1] throw.
                    if (string.IsNullOrEmpty(attrPair[1]) || int.Parse(attrPair[1]) == 0)
                        continue;

                    desc += GetPropertyType(int.Parse(attrPair[0])) + "+" + attrPair[1] + "\n";
                }
                m_lblProperty.text = desc;
            }
            else
            {
                // The value is the text after the first '_' in q_attr. The label comes from
                // q_attr_type.
                m_lblProperty.text = GetPropertyType(config.q_attr_type) + "+" + config.q_attr.Split("_"[0])[1];
            }

            m_bg.spriteName = GetSpriteByType(config.q_type);
            m_leftUpIcon.spriteName = GetSpriteByAttrType(config.q_attr_type);
        }

        /// <summary>
        /// Unlisted attribute types return an empty name, which clears the corner icon.
        /// </summary>
        string GetSpriteByAttrType(int type)
        {
            string icon = string.Empty;
            switch (type)
            {
                case 1://血量
                    icon = HEALTH;
                    break;
                case 2://防御
                    icon = DEFENSE;
                    break;
                case 3://攻击
                    icon = ATTACK;
                    break;
                case 4://BOSS
                    icon = BOSS;
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Unknown card types fall back to the normal frame.
        /// </summary>
        string GetSpriteByType(int type)
        {
            string icon = string.Empty;
            switch (type)
            {
                case 1:
                    icon = SPRITE_NORMAL;
                    break;
                case 2:
                    icon = SPRITE_BETTER;
                    break;
                case 3:
                    icon = SPRITE_BOSS;
                    break;
                default:
                    icon = SPRITE_NORMAL;
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Same mapping as BookEquipSubItem, but with this class's own localization keys. Type 4
        /// and unknown types share the last one.
        /// </summary>
        string GetPropertyType(int type)
        {
            string desc = string.Empty;
            switch (type)
            {
                case 1:
                    desc = Localization.Get("script_EquipSecondSubBookItem_desc0");
                    break;
                case 2:
                    desc = Localization.Get("script_EquipSecondSubBookItem_desc1");
                    break;
                case 3:
                    desc = Localization.Get("script_EquipSecondSubBookItem_desc2");
                    break;
                default:
                    desc = Localization.Get("script_EquipSecondSubBookItem_desc3");
                    break;
            }
            return desc;
        }
    }
}
