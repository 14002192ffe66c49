/*
 * Window that lets the player choose one item from a selectable gift. Refresh reads the gift's
 * config value as groups of four tokens (item id, count, bind, job). It drops entries that do not
 * match the user's job and clones up to eight copies of the icon template into m_Table. Each clone
 * is named by its creation index, so its toggle can write that index back into the index field.
 * use() then sends the gift's V_ID with that index and closes the window, which means Refresh must
 * run first to set m_info.
 */
using UnityEngine;
namespace MU.UI.Boss
{   
    public class WinSelectItem : Core.Panel.BaseWindow
    {
        [SerializeField]
        UILabel m_Title;
        [SerializeField]
        SelectItem icon;
        Property.CItemBase m_info;
        /// <summary>
        /// Defaults to 0, so use() sends 0 when no toggle has been switched on.
        /// </summary>
        byte index = 0;
        [SerializeField]
        UIWidget m_FormBg;
        [SerializeField]
        UIWidget m_BackBg;
        [SerializeField]
        UITable m_Table;
        //选择物品界面 刷新表格长度后需要更新
        [SerializeField]
        System.Collections.Generic.List<UIWidget> m_UpdateAnchorList = new System.Collections.Generic.List<UIWidget>();
        public void Refresh(Property.CItemBase info)
        {
            if (info == null)
            {
                return;
            }
            m_Title.text = info.V_Cfg.q_name;
            m_info = info;
            ///value: "22_1_1_0_#23_1_1_0_#24_1_1_0_#25_1_1_0", 
            string value = info.V_Cfg.q_value.Replace("#", string.Empty);//去掉#
            // With the sample value, removing '#' and splitting gives 16 tokens, read as four
            // groups: 22,1,1,0 then 23,1,1,0 and so on.
            string[] split = value.Split(new char[] { '_', '_', '_', ',' });
            // When the token count is not a multiple of 4, no items are created and the heights
            // and anchors are left untouched.
            if (split != null && split.Length > 0 && split.Length % 4 == 0)
            {
                byte id = 0;
                for (int i = 0; i < split.Length; i += 4)
                {
                    int itemId = int.Parse(split[i]);
                    int count = int.Parse(split[i + 1]);
                    bool bind = int.Parse(split[i + 2]) > 0;
                    int job = int.Parse(split[i + 3]);
                    // Type 73 shows every entry. For other types an entry is kept when its job is
                    // 0 or equals the real job rounded down to hundreds, e.g. a real job of 203
                    // matches job 200.
                    if (info.V_Cfg.q_type != 73) //不是tips中的开箱(道具职业判断标准：313902  type为 73开箱物品不需要判断职业  显示全职业道具
                    {
                        if (job != 0 && job != (int)Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetRealJob() / 100 * 100)//不是此职业
                            continue;
                    }
                    // id counts only the children actually created and stops at 8. Later entries
                    // are still parsed but not shown.
                    if (id < 8)//最多8个
                    {
                        SelectItem child = GameObject.Instantiate(icon.gameObject).GetComponent<SelectItem>();
                        if (child)
                        {
                            child.transform.parent = m_Table.transform;
                            child.transform.localScale = Vector3.one;
                            child.gameObject.SetActive(true);
                            child.F_Refresh(itemId);
                            child.F_SetNum(count);
                            child.F_SetBind(bind);
                            child.setname(itemId);
                            // The name is the position among the created children, not among the
                            // config entries, so the index sent by use() counts only the entries
                            // that passed the job filter.
                            child.transform.name = (id++).ToString();
                            EventDelegate.Add(child.GetComponent<UIToggle>().onChange, () =>
                            {
                                // UIToggle.current is the toggle NGUI is raising onChange for.
                                // Switching a toggle off leaves index unchanged.
                                if (UIToggle.current != null && UIToggle.current.value)
                                {
                                    index = byte.Parse(UIToggle.current.name);
                                }
                            });
                        }
                    }
                }
                //item 较多时增加界面高度
                bool expand = id > 4;
                if (expand)
                {
                    m_BackBg.height = 472;
                    m_FormBg.height = 310;
                }
                else
                {
                    m_BackBg.height = 354;
                    m_FormBg.height = 206;
                }

                //item创建后 低的位置未创建 导致布局会紧张  因此一进界面就更新
                for (int i = 0; i < m_UpdateAnchorList.Count; i++)
                {
                    m_UpdateAnchorList[i].gameObject.SetActive(false);
                    m_UpdateAnchorList[i].gameObject.SetActive(true);
                }
            }
        }

        public void use()
        {
            Data.Net.ReqUseSelectGiftMessage message = new MU.Data.Net.ReqUseSelectGiftMessage();
            // m_info is set only by a successful Refresh call.
            message.itemId = m_info.V_ID;
            message.index = index;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg( message);
            // The window closes right after sending, without waiting for a reply.
            OnClickCloseBtn();
        }
        /// <summary>
        /// 获得界面类型
        /// </summary>
        /// <returns></returns>
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinSelectItem;
        }

        /// <summary>
        /// 检查界面是否能被打开
        /// </summary>
        /// <returns></returns>
        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and always allows opening.
            this.ShowSecondLevelWindowEffect();
            return true;
        }
    }
}
