/*
 * Shows the tip for a monster-book item and offers actions on it. SetItem stores the item and two
 * mode flags, then RefreshInfo looks up the book entry by the item's config id. RefreshInfo fills
 * the name, level, value and attribute labels, describes the map bonus, and chooses which of the
 * four buttons are visible. Each button handler records and uses the item, raises a get-out event,
 * opens chat, or sends a resolve request, and the tip is then closed (for chat, through a
 * callback).
 */
using MU.Base;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Entity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI
{
    public class WinMonsterBookGetOutTips : ItemTipsBase
    {
        [SerializeField]
        private UILabel m_fenJieExp;
        [SerializeField]
        private UIButton m_getOutBtn;
        [SerializeField]
        private UIButton m_showBtn;
        [SerializeField]
        private UIButton m_collectBtn;
        [SerializeField]
        private UIButton m_fenJieBtn;
        [SerializeField]
        private UILabel m_propertyUp;
        [SerializeField]
        private UILabel m_propertyDown;
        [SerializeField]
        private UILabel m_useLevel;
        [SerializeField]
        private UILabel m_expLabel;
        [SerializeField]
        private UILabel m_bossLabel;

        [SerializeField]
        private UILabel m_name;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_collectLabel;

        /// <summary>
        /// 是不是在背包里面
        /// </summary>
        private bool m_inBag;

        /// <summary>
        /// 是否具备处理按钮
        /// </summary>
        private bool m_noBtn;

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_getOutBtn.onClick, OnClickGetOut);
            EventDelegate.Add(m_showBtn.onClick, OnClickShow);
            EventDelegate.Add(m_collectBtn.onClick, OnClickCollect);
            EventDelegate.Add(m_fenJieBtn.onClick, OnClickFenJie);
        }

        /// <summary>
        /// 设置类型
        /// </summary>
        /// <param name="pObj">道具实体</param>
        /// <param name="pArgs">参数0:是否在背包里面 参数1：是否显示操作按钮(道具合成会传)</param>
        public override void SetItem(object pObj, params object[] pArgs)
        {
            ClearInfo();
            mCItem = pObj as CItemBase;

            // pArgs must hold at least one value, or pArgs[0] throws.
            m_inBag = Convert.ToBoolean(pArgs[0]);

            // When only one argument is passed, m_noBtn keeps the value from the previous SetItem
            // on this window.
            if (pArgs.Length > 1)
            {
                m_noBtn = Convert.ToBoolean(pArgs[1]);
            }
            RefreshInfo();
        }
        protected override void RefreshInfo()
        {
            CBooksBase bookBase = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfigByModelId(mCItem.V_Cfg.q_id);
            User user = BattleMgr.GetInstance().V_UserModel;
            // A collected book gets the resolve button and an uncollected one gets the collect
            // button; the mode branch below may still hide either.
            if (user.V_MonsterBookIdList.IndexOf(bookBase.q_id) != -1)
            {
                m_collectLabel.text = Localization.Get("monsterbooktips_hasCollect");
                m_fenJieBtn.gameObject.SetActive(true);
            }
            else
            {
                m_collectLabel.text = Localization.Get("monsterbooktips_noCollect");
                m_collectBtn.gameObject.SetActive(true);
            }

            string color = MU.Common.Util.GetColorStr(mCItem.V_Cfg.q_quality_lv);
            m_name.text = string.Format(color, mCItem.V_Cfg.q_name);
            m_useLevel.text = string.Format(Localization.Get("monsterbooktips_useLevel"), mCItem.V_Cfg.q_level.ToString());
            string str = Localization.Get("ItemTip_CastColor");
            m_expLabel.text = string.Format(str, mCItem.V_Cfg.q_value);
            // m_inBag is checked first, so it wins over m_noBtn. In the bag, only getOut and show
            // are set, so collect or resolve stay as chosen above. With m_noBtn all four buttons
            // are hidden; otherwise only getOut is shown.
            if (m_inBag)
            {
                m_getOutBtn.gameObject.SetActive(false);
                m_showBtn.gameObject.SetActive(true);
            }
            else if (m_noBtn)
            {
                m_getOutBtn.gameObject.SetActive(false);
                m_showBtn.gameObject.SetActive(false);
                m_collectBtn.gameObject.SetActive(false);
                m_fenJieBtn.gameObject.SetActive(false);
            }
            else
            {
                m_getOutBtn.gameObject.SetActive(true);
                m_showBtn.gameObject.SetActive(false);
                m_collectBtn.gameObject.SetActive(false);
                m_fenJieBtn.gameObject.SetActive(false);
            }
            string attr = bookBase.q_attr;
            // q_attr holds "type_value" pairs separated by ';', and only positive values are
            // listed. For example, "1_50;3_0" adds a single line: the health name followed by "+
            // 50".
            string[] attrs = attr.Split(";"[0]);
            int i = 0;
            for (i = 0; i < attrs.Length; i++)
            {
                string[] tempParams = attrs[i].Split("_"[0]);
                if (int.Parse(tempParams[1]) > 0)
                {
                    m_propertyUp.text += GetAttrType(int.Parse(tempParams[0])) + "+ " + tempParams[1] + "\n";
                }
            }
            CBooksMap map = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(bookBase.q_map_id);
            // q_describe_type picks the bonus text. Type 1 sums the value part of every q_boss_add
            // pair and scales it by 0.01, so "1_500;2_300" gives 8, shown with the map name. Type
            // 2 sums health, defense and attack from the special list. Any other value hides the
            // boss label and empties the text.
            if (bookBase.q_describe_type == 1)
            {
                string[] attrs2 = map.q_boss_add.Split(";"[0]);
                float per = 0;
                for (i = 0; i < attrs2.Length; i++)
                {
                    per += float.Parse(attrs2[i].Split("_"[0])[1]);
                }
                per = per * 0.01f;
                m_propertyDown.text = string.Format(Localization.Get("monsterbooktips_collect_property"), bookBase.q_map_name, per);
            }
            else if (bookBase.q_describe_type == 2)
            {
                List<string> attrs3 = ParseJsonStr(map.q_boss_special_add);
                int min_health = 0;
                int min_defence = 0;
                int min_attack = 0;
                for (i = 0; i < attrs3.Count; i++)
                {
                    // Each entry needs at least three ';' parts in the order health, defense,
                    // attack, each written as "type_value".
                    string[] atr4 = attrs3[i].Split(";"[0]);
                    min_health += int.Parse(atr4[0].Split("_"[0])[1]);
                    min_defence += int.Parse(atr4[1].Split("_"[0])[1]);
                    min_attack += int.Parse(atr4[2].Split("_"[0])[1]);
                }
                m_propertyDown.text = Localization.Get("monsterbook_name_health") + "+ " + min_health + "\n"
                    + Localization.Get("monsterbook_name_defense") + "+ " + min_defence + "\n"
                    + Localization.Get("monsterbook_name_attack") + "+ " + min_attack + "";
            }
            else
            {
                m_bossLabel.gameObject.SetActive(false);
                m_propertyDown.text = string.Empty;
            }

            string iconName = mCItem.V_Cfg.q_item_icon;
            SetIcon(mCItem.F_GetIconPath(), iconName);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMonsterBookGetOutTips;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// 点击收录
        /// </summary>
        private void OnClickCollect()
        {
            // The book id is added to the local user's collected list directly here, not from the
            // result of the request. The request then uses one of this item, identified by its
            // instance id, and the tip closes.
            CBooksBase bookBase = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfigByModelId(mCItem.V_Cfg.q_id);
            User user = BattleMgr.GetInstance().V_UserModel;
            user.V_MonsterBookIdList.Add(bookBase.q_id);
            BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(mCItem.V_ID, 1);
            OnClickCloseBtn();
        }

        private void OnClickGetOut()
        {
            // The event is keyed by the enum's name and carries the item config id, not the
            // instance id, as its only argument.
            EventMgr.GetInstance().RaiseEvent(EM_EventType.GetOutMonsterBook.ToString(), new object[] {     mCItem.V_Cfg.q_id});
            OnClickCloseBtn();
        }

        private void OnClickShow()
        {
            // Opens the chat window and passes a callback that closes this tip, so the tip is not
            // closed here directly.
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinChat, false, delegate (Core.Panel.BaseWindow view) { OnClickCloseBtn(); }, true, false, false);
        }

        /// <summary>
        /// 分解按钮
        /// </summary>
        private void OnClickFenJie()
        {
            // The resolve request takes a list of instance ids; this one holds only this item.
            List<long> item = new List<long>();
            item.Add(mCItem.V_ID);
            ReqResolveMonsterBookMessage data = new ReqResolveMonsterBookMessage();
            data.itemid = item;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(data);
            OnClickCloseBtn();
        }

        /// <summary>
        /// 解析属性
        /// </summary>
        /// <param name="content">属性数据．</param>
        /// <returns>返回属性集合.</returns>
        private List<string> ParseJsonStr(string content)
        {
            List<string> nameTab = new List<string>();
            return nameTab;
        }

        /// <summary>
        /// Maps attribute types 1 to 4 to the health, defense, attack and magic-attack names; any
        /// other type gets a generic fallback text.
        /// </summary>
        private string GetAttrType(int t)
        {
            string str = string.Empty;

            switch (t)
            {
                case 1:
                    str = Localization.Get("monsterbook_name_health");
                    break;
                case 2:
                    str = Localization.Get("monsterbook_name_defense");
                    break;
                case 3:
                    str = Localization.Get("monsterbook_name_attack");
                    break;
                case 4:
                    str = Localization.Get("monsterbook_name_magicAttack");
                    break;
                default:
                    str = Localization.Get("script_WinMonsterBookGetOutTips_desc0");
                    break;
            }
            return str;
        }

        private void SetIcon(string pIconPath, string pIconName)
        {
            // Swaps the icon sprite's atlas using the item's icon path.
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, pIconPath, true,string.Empty);
        }

    }
}
