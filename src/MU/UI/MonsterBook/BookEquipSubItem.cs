/*
 * Shows one equip slot of the monster book for a single attribute type. F_InitEquipSubItem looks
 * up the card config for the given id. It draws either an empty "add" slot or the card's frame,
 * attribute icon and bonus text. On click, OnClickBtn filters the user's owned cards down to those
 * that fit this slot. If none fit, it shows a tip. Otherwise it opens the second-level equip
 * window with the slot's type.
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
    public class BookEquipSubItem : BaseMonoBehaviour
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
        UIButton m_btn;

        /// <summary>
        /// The slot's attribute type, set by F_InitEquipSubItem. OnClickBtn uses it to filter cards
        /// and passes it on to the equip window.
        /// </summary>
        int m_type;

        static readonly string SPRITE_ADD = "tujian_s_0004";
        static readonly string SPRITE_NORMAL = "tujian_s_0001";
        static readonly string SPRITE_BETTER = "tujian_s_0002";
        static readonly string SPRITE_BOSS = "tujian_s_0003";

        static readonly string HEALTH = "tujian_s_0007";
        static readonly string ATTACK = "tujian_s_0008";
        static readonly string DEFENSE = "tujian_s_0009";
        static readonly string BOSS = "tujian_s_0010";

        void Start()
        {
            EventDelegate.Add(m_btn.onClick, OnClickBtn);
        }

        void OnClickBtn()
        {
            User user = BattleMgr.GetInstance().V_UserModel;
            var list = user.V_MonsterBookIdList;

            // List.FindAll returns a new list, so the user's owned-card list is not changed. A
            // card fits when its q_attr_type equals m_type. A slot of type 0 also accepts cards of
            // attribute type 4. For example, with m_type 0, cards of types 0 and 4 pass and type 1
            // does not.
            list = list.FindAll((ab) =>
             {
                 var config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(ab);
                 if (config.q_attr_type == m_type)
                 {
                     return true;
                 }

                 if (m_type == 0 && config.q_attr_type == 4)
                 {
                     return true;
                 }
                 return false;
             });
            if (list.Count == 0)
            {
                //没有可用的卡片
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("monsterbook_no_card") });
                return;
            }
            // The equip window is told only the slot type. The lambda runs once the window is
            // ready.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMonsterBookEquipSecond, false,
                (v) =>
                {
                    var win = (WinMonsterBookEquipSecond)v;
                    win.F_InitData(m_type);
                }, true, false, false);
        }

        /// <summary>
        /// A null config gives the "add" background and returns early. In that case m_leftUpIcon
        /// keeps whatever sprite it had before.
        /// </summary>
        public void F_InitEquipSubItem(int id, int type)
        {
            m_type = type;
            CBooksBase config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(id);
            if (config == null)
            {
                m_bg.spriteName = SPRITE_ADD;
                return;
            }
            // A config whose q_id is not positive is also shown as an empty slot, and its corner
            // icon is cleared.
            if (config.q_id > 0)
            {
                if (config.q_type == 3)
                {
                    // Cards with q_type 3 store several "key_value" pairs joined by ';'. Each pair
                    // whose value is non-zero becomes one line, "<name of key>+<value>". For
                    // example, "1_100;3_0;2_40" gives two lines, for keys 1 and 2.
                    string[] attrPairs = config.q_attr.Split(";"[0]);
                    string desc = string.Empty;
                    for (int i = 0; i < attrPairs.Length; i++)
                    {
                        string[] attrPair = attrPairs[i].Split("_"[0]);
                        // Pairs with an empty or zero value are skipped; a pair without '_' makes
                        // attrPair[1] throw.
                        if (string.IsNullOrEmpty(attrPair[1]) || int.Parse(attrPair[1]) == 0)
                            continue;

                        desc += GetPropertyType(int.Parse(attrPair[0])) + "+" + attrPair[1] + "\n";
                    }
                    m_lblProperty.text = desc;
                }
                else
                {
                    // Other cards use only the text after the first '_' in q_attr as the value.
                    // The label comes from q_attr_type, not from the key in q_attr.
                    m_lblProperty.text = GetPropertyType(config.q_attr_type) + "+" + config.q_attr.Split("_"[0])[1];
                }
                // The frame depends on the card type (q_type), while the corner icon depends on
                // the attribute type (q_attr_type).
                m_bg.spriteName = GetSpriteByType(config.q_type);
                m_leftUpIcon.spriteName = GetSpriteByAttrType(config.q_attr_type);
            }
            else
            {
                m_bg.spriteName = SPRITE_ADD;
                m_leftUpIcon.spriteName = string.Empty;
            }
        }

        /// <summary>
        /// Any type other than 1 to 4 returns an empty name, which clears the corner icon.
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
        /// Types other than 2 and 3, including unknown ones, get the normal frame.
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
        /// Type 4 and any unknown type share the last localized label.
        /// </summary>
        string GetPropertyType(int type)
        {
            string desc = string.Empty;
            switch (type)
            {
                case 1:
                    desc = Localization.Get("script_BookEquipSubItem_desc0");
                    break;
                case 2:
                    desc = Localization.Get("script_BookEquipSubItem_desc1");
                    break;
                case 3:
                    desc = Localization.Get("script_BookEquipSubItem_desc2");
                    break;
                default:
                    desc = Localization.Get("script_BookEquipSubItem_desc3");
                    break;
            }
            return desc;
        }
    }
}
