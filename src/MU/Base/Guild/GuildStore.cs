/*
 * Keeps the guild warehouse's item list and its donation log on the client, built from server
 * messages. Each item record becomes a StoreInfo that takes kind, type and step from item config
 * and quality from the item instance. After a full load or an add, SortStoreItem regroups the
 * list: non-selectable items first, then by kind ascending, quality descending and step
 * descending. StoreKindItem and StoreQualityItem serve as temporary buckets for that sort. Log
 * records become DonateDaily rich-text lines, capped at v_MaxLog by dropping the oldest.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Define;
using MU.Common;
using MU.UI.Guild;
using MU.UI.RichText;

namespace MU.Base.Guild
{
    /// <summary>
    /// 帮派仓库对象
    /// </summary>
    public class StoreInfo
    {
        /// <summary>
        /// Server item id; F_GetStoreInfo matches change and remove messages against it.
        /// </summary>
        public Int64 v_Id;
        /// <summary>
        /// 物品信息
        /// </summary>
        public ItemInfo v_Item;
        public int v_iModelId;
        /// <summary>
        /// 物品类型
        /// </summary>
        public int v_type;
        /// <summary>
        /// 物品种类
        /// </summary>
        public int v_Kind;
        /// <summary>
        /// 物品品质
        /// </summary>
        public int v_Quality;
        /// <summary>
        /// 装备等级
        /// </summary>
        public int v_Step;
        /// <summary>
        /// 捐献名字
        /// </summary>
        public string v_DonateName;
        /// <summary>
        /// 需求积分
        /// </summary>
        public int v_NeedScore;
        public bool v_bSel = false;
        /// <summary>
        /// Cleared by GetStoreInfo for three specific model ids; SortStoreItem places such items
        /// ahead of all others.
        /// </summary>
        public bool v_bCanSel = true;
    }
    /// <summary>
    /// 品质物品
    /// </summary>
    public class StoreQualityItem
    {
        public int v_Quality;
        public List<StoreInfo> v_StoreItemList = new List<StoreInfo>();
        /// <summary>
        /// Bubble sort by v_Step, highest first; equal steps keep their relative order because only
        /// a strictly smaller left neighbour swaps.
        /// </summary>
        public void F_StoreItem()
        {
            for (int i = 0; i < v_StoreItemList.Count - 1; i++)
            {
                for (int j = 0; j < v_StoreItemList.Count - 1 - i; j++)
                {
                    if (v_StoreItemList[j].v_Step < v_StoreItemList[j + 1].v_Step)
                    {
                        StoreInfo temp = v_StoreItemList[j];
                        v_StoreItemList[j] = v_StoreItemList[j + 1];
                        v_StoreItemList[j + 1] = temp;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 种类物品
    /// </summary>
    public class StoreKindItem
    {
        public int v_iKind;
        public Dictionary<int, StoreQualityItem> v_QualityItemList = new Dictionary<int, StoreQualityItem>();
        public List<StoreQualityItem> v_StoreQualityItemList = new List<StoreQualityItem>();
        /// <summary>
        /// Copies the quality buckets out of the dictionary, then bubble-sorts them by quality,
        /// highest first. The copy appends without clearing, and SortStoreItem calls it once on
        /// each freshly built kind.
        /// </summary>
        public void F_StoreItem()
        {
            foreach (StoreQualityItem it in v_QualityItemList.Values)
            {
                v_StoreQualityItemList.Add(it);
            }
            for (int i = 0; i < v_StoreQualityItemList.Count - 1; i++)
            {
                for (int j = 0; j < v_StoreQualityItemList.Count - 1 - i; j++)
                {
                    if (v_StoreQualityItemList[j].v_Quality < v_StoreQualityItemList[j + 1].v_Quality)
                    {
                        StoreQualityItem temp = v_StoreQualityItemList[j];
                        v_StoreQualityItemList[j] = v_StoreQualityItemList[j + 1];
                        v_StoreQualityItemList[j + 1] = temp;
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// 捐赠日志对象
	/// </summary>
    public class DonateDaily
    {
        /// <summary>
        /// Rich-text line returned by Util.F_ParseStr.
        /// </summary>
        public string v_Condition;
        /// <summary>
        /// Its V_goods receives the goods list passed to the parser.
        /// </summary>
        public RichTextClickInfo V_Info = new RichTextClickInfo();
    }
	
	/// <summary>
	/// 帮派仓库类
	/// </summary>
    public class GuildStore
    {
		/// <summary>
		/// 可存物品容量
		/// </summary>
        public int v_StoreCapacity = 100;
		/// <summary>
		/// 最大日志数
		/// </summary>
        public int v_MaxLog = 20;
        /// <summary>
        /// Kept in sorted order after F_InitStoreItemList and F_AddStoreItem; change and remove
        /// leave the existing order as it is.
        /// </summary>
        public List<StoreInfo> v_StoreItemList = new List<StoreInfo>();
        public List<DonateDaily> v_DonateDailyList = new List<DonateDaily>();

		/// <summary>
		/// 初始化仓库物品列表
		/// </summary>
		/// <param name="msg">消息对象</param>
        public void F_InitStoreItemList(ResGSItemInfosMessage msg)
        {
            // Each full load replaces the capacity with the server's cell count.
            v_StoreCapacity = msg.cellnum;
            v_StoreItemList.Clear();
            for (int i = 0; i < msg.infos.Count; i++)
            {
                StoreInfo info = GetStoreInfo(msg.infos[i]);
                v_StoreItemList.Add(info);
            }
            SortStoreItem();
        }
		/// <summary>
		/// 添加物品到仓库
		/// </summary>
		/// <param name="msg">消息对象</param>
        public void F_AddStoreItem(ResGSItemAddMessage msg)
        {
            StoreInfo info = GetStoreInfo(msg.info);
            v_StoreItemList.Add(info);
            SortStoreItem();
        }
		/// <summary>
		/// 修改仓库物品信息
		/// </summary>
		/// <param name="msg">消息对象</param>
        public void F_ChangeStoreItem(ResGSItemChangeMessage msg)
        {
            // Only item data, donor name and points are refreshed; kind, quality and step keep
            // their values from creation, and the list is not re-sorted. Unknown ids are ignored.
            StoreInfo info = F_GetStoreInfo(msg.info.item.itemId);
            if (info != null)
            {
                info.v_Id = msg.info.item.itemId;
                info.v_Item = msg.info.item;
                info.v_DonateName = msg.info.donator;
                info.v_NeedScore = msg.info.point;
            }
        }
		/// <summary>
		/// 删除仓库物品
		/// </summary>
		/// <param name="msg"></param>
        public void F_DelStoreItem(ResGSItemRemoveMessage msg)
        {
            // Removal keeps the remaining order, so no re-sort is needed; unknown ids are ignored.
            StoreInfo info = F_GetStoreInfo(msg.itemId);
            if (info != null)
            {
                v_StoreItemList.Remove(info);
            }
        }
		/// <summary>
		/// 获取仓库中某物品简体
		/// </summary>
		/// <param name="Id">物品id</param>
        private StoreInfo F_GetStoreInfo(Int64 Id)
        {
            for (int i = 0; i < v_StoreItemList.Count;i++ )
            {
                if (v_StoreItemList[i].v_Id == Id)
                {
                    return v_StoreItemList[i];
                }
            }
            return null;
        }
		/// <summary>
		/// 初始化日志列表
		/// </summary>
		/// <param name="msg">消息对象</param>
        public void F_InitDailyItemList(ResGSLogListMessage msg)
        {
            // The server's log cap is set before the entries are re-added through AddDonateDaily,
            // so a longer log list keeps only its last v_MaxLog entries.
            v_MaxLog = msg.maxLogSize;
            v_DonateDailyList.Clear();
            for (int i = 0; i < msg.logList.Count; i++)
            {
                DonateDaily Daily = GetDonateDaily(msg.logList[i]);
                AddDonateDaily(Daily);
            }
        }
		/// <summary>
		/// 添加日志
		/// </summary>
		/// <param name="msg">消息对象</param>
        public void F_AddDailyItem(ResGSLogAppendMessage msg)
        {
            DonateDaily Daily = GetDonateDaily(msg.log);
            AddDonateDaily(Daily);
        }
		/// <summary>
		/// 通过StoreItemInfo获取物品对象
		/// </summary>
		/// <param name="si">物品信息</param>
		/// <returns></returns>
        private StoreInfo GetStoreInfo(StoreItemInfo si)
        {
            StoreInfo info = new StoreInfo();
            info.v_Id = si.item.itemId;
            // Kind, type and step come from this config entry, looked up by model id with a second
            // argument of 0; quality is read from the item instance instead.
            CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(si.item.itemModelId, 0);
            info.v_iModelId = si.item.itemModelId;
            info.v_Kind = item.q_kind;
            info.v_type =  item.q_type;
            info.v_Quality = UtilItem.F_GetQualityLvByItemInfo(si.item);
            info.v_Step = item.q_equip_steplv;
            info.v_Item = si.item;
            info.v_DonateName = si.donator;
            info.v_NeedScore = si.point;
            // Three specific model ids are marked non-selectable; every other item is selectable.
            if (info.v_iModelId != 100068 && info.v_iModelId != 100073 && info.v_iModelId != 100074)
            {
                info.v_bCanSel = true;
            }
            else
            {
                info.v_bCanSel = false;
            }

            return info;
        }
		
		/// <summary>
		/// 按种类等级品质对物品进行排序
		/// </summary>
        private void SortStoreItem()
        {
            // Example: items at (kind 2, quality 3, step 5), (kind 1, quality 3, step 2) and (kind
            // 1, quality 4, step 1), plus one non-selectable item, come out as the non-selectable
            // item, then kind 1 quality 4, kind 1 quality 3, then kind 2.
            StoreKindItem stKind = null;
            StoreQualityItem stQua = null;
            Dictionary<int, StoreKindItem> KindDic = new Dictionary<int, StoreKindItem>();
            List<StoreInfo> NoSellList = new List<StoreInfo>();
            for (int i = 0; i < v_StoreItemList.Count; i++)
            {
                if (!v_StoreItemList[i].v_bCanSel)
                {
                    NoSellList.Add(v_StoreItemList[i]);
                    continue;
                }
                // Buckets are found or created per kind, and then per quality within that kind.
                if (KindDic.ContainsKey(v_StoreItemList[i].v_Kind))
                {
                    stKind = KindDic[v_StoreItemList[i].v_Kind];
                }
                else
                {
                    stKind = new StoreKindItem();
                    stKind.v_iKind = v_StoreItemList[i].v_Kind;
                    KindDic.Add(v_StoreItemList[i].v_Kind, stKind);
                }
                if (stKind.v_QualityItemList.ContainsKey(v_StoreItemList[i].v_Quality))
                {
                    stQua = stKind.v_QualityItemList[v_StoreItemList[i].v_Quality];
                }
                else
                {
                    stQua = new StoreQualityItem();
                    stQua.v_Quality = v_StoreItemList[i].v_Quality;
                    stKind.v_QualityItemList.Add(v_StoreItemList[i].v_Quality, stQua);
                }
                stQua.v_StoreItemList.Add(v_StoreItemList[i]);
            }
            List<StoreKindItem> listKindItem = new List<StoreKindItem>();
            foreach(StoreKindItem it in KindDic.Values)
            {
                listKindItem.Add(it);
                it.F_StoreItem();
            }
            // Bubble sort by kind id, lowest first.
            for (int i = 0; i < listKindItem.Count - 1; i++)
            {
                for (int j = 0; j < listKindItem.Count - 1 - i; j++)
                {
                    if (listKindItem[j].v_iKind > listKindItem[j + 1].v_iKind)
                    {
                        StoreKindItem temp = listKindItem[j];
                        listKindItem[j] = listKindItem[j + 1];
                        listKindItem[j + 1] = temp;
                    }
                }
            }
            KindDic.Clear();
            v_StoreItemList.Clear();
            // Non-selectable items keep their original relative order at the front.
            for (int i = 0; i < NoSellList.Count; i++)
            {
                v_StoreItemList.Add(NoSellList[i]);
            }
            for (int i = 0; i < listKindItem.Count; i++)
            {
                for (int j = 0; j < listKindItem[i].v_StoreQualityItemList.Count; j++)
                {
                    for (int k = 0; k < listKindItem[i].v_StoreQualityItemList[j].v_StoreItemList.Count; k++)
                    {
                        v_StoreItemList.Add(listKindItem[i].v_StoreQualityItemList[j].v_StoreItemList[k]);
                    }
                }
            }
        }
		/// <summary>
		/// 通过消息对象获取捐赠日志对象
		/// </summary>
		/// <param name="gl">消息对象</param>
		/// <returns></returns>
        private DonateDaily GetDonateDaily(GSLog gl)
        {
            string timeTxt = Util.GetDetailTimeTxtBySecond_m(gl.time) + " ";
            string strTitle = string.Empty;
            // Guild power 1 and 2 add a title prefix; any other value adds none.
            if (gl.guildPower == 1)
            {
                strTitle = GuildText.v_MengZhu + " ";
            }
            else if (gl.guildPower == 2)
            {
                strTitle = GuildText.v_FuMengZhu + " ";
            }
            string name = GuildStrParser.F_FilterName(gl.playerInfo.playerName);
            string temp = string.Empty;
            // Log types 1, 2 and 3 choose the verb text; any other type leaves it empty.
            if (gl.type == 1)
            {
                temp = " " + GuildText.v_JuanXianLe + " ";
            }
            else if (gl.type == 2)
            {
                temp = " " + GuildText.v_DuiHuanLe + " ";
            }
            else if (gl.type == 3)
            {
                temp = " " + GuildText.v_XiaoHuiLe + " ";
            }

            DonateDaily daily = new DonateDaily();
            List<PlayerInfoParam> tlistPlayerInfo = new List<PlayerInfoParam>();
            List<GoodsInfoRes> tlistGoods = new List<GoodsInfoRes>();
            // The log's goods entry is the only item in the goods list handed to the parser and
            // stored for click info.
            tlistGoods.Add(gl.goodsInfo);
            List<MapInfoParam> tlistMapInfo = new List<MapInfoParam>();
            List<string> tlistOther = new List<string>();
            // Bracketed colour tags set one colour for the time and title and another for the
            // name, followed by the verb text and a closing tag sequence.
            string strMsg = "[fff7dc]" + timeTxt + strTitle + "[1eff00]" + name + "[-]" + temp + "[#d1][-]";
            daily.v_Condition = Util.F_ParseStr(strMsg, tlistPlayerInfo, tlistGoods, tlistMapInfo, tlistOther);
            daily.V_Info.V_goods = tlistGoods;
            return daily;
        }
		/// <summary>
		/// 添加捐赠日志
		/// </summary>
		/// <param name="dy">捐赠日志对象</param>
        private void AddDonateDaily(DonateDaily dy)
        {
            // Drops one oldest entry per add: with v_MaxLog at 20 and 20 stored, index 0 is
            // removed and the new entry goes at the end.
            if (v_DonateDailyList.Count >= v_MaxLog)
            {
                v_DonateDailyList.RemoveAt(0);
            }
            v_DonateDailyList.Add(dy);
        }

        /// <summary>
        /// Capacity and log cap keep their last values.
        /// </summary>
        public void F_Clear()
        {
            v_StoreItemList.Clear();
            v_DonateDailyList.Clear();
        }
    }
}
