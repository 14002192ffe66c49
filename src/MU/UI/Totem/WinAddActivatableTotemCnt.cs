/*
 * Dialog for spending items to raise the number of activatable totems. F_Init fills a description
 * that names every consumed item, its count and the extra amount, and fills a fixed pool of
 * TotemAddExtraCntItem rows, one per item. Awake binds to the totem model, and each
 * AddExtraTotemCnt event reloads the cost through F_GetExtraAddTotemCntItemInfo, closing the
 * window when that call returns false. F_OK sends the request only when the model allows it and
 * otherwise shows a system message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Bag;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Tool;
namespace MU.UI.Totem
{
    public class WinAddActivatableTotemCnt : BaseWindow
    {

        [SerializeField]
        private UILabel m_Desc = null;
        [SerializeField]
        private UILabel m_CountLabel = null;
        [SerializeField]
        private UISprite m_ItemIcon = null;

        [SerializeField]
        private UITable m_Table = null;

        [SerializeField]
        List<TotemAddExtraCntItem> m_ItemList = null;

        private int m_ItemId = 201018;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTotemAddTotemCnt;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
		

        protected override void Awake()
        {
            base.Awake();
            Init(TotemMgr.GetInstance().V_Model);
            BindModel(EM_TotemEvent.AddExtraTotemCnt, RefreshAddExtraTotemBtn);
        }

        /// <summary>
        /// 根据消费的物品配置表，组成一个文本（道具名称x数量,道具名称x数量,道具名称x数量,.....）
        /// </summary>
        /// <param name="itemDic">key:物品ID  value:消耗数量</param>
        private string GetConsumeItemInfoStr(Dictionary<int, int> itemDic)
        {
            string _finalStr = string.Empty;
            var _iter = itemDic.GetEnumerator();
            int _iterIndex = 0;
            while (_iter.MoveNext())
            {
                int _itemId = _iter.Current.Key;
                int _itemCnt = _iter.Current.Value;
                CItem _cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(_itemId, 0);
                if(_cfg != null)
                {
                    string _itemInfoStr = string.Format("{0}X{1}", _cfg.q_name, _itemCnt);
                    // The first item starts the string, and each later one is joined with a
                    // localized two-slot format. For example, A×2 then B×3 gives "AX2", then that
                    // format applied to "AX2" and "BX3".
                    if (_iterIndex == 0)
                    {
                        _finalStr = _itemInfoStr;
                    }
                    else
                    {
                        _finalStr = string.Format(Localization.Get("script_WinAddActivatableTotemCnt_desc0"), _finalStr, _itemInfoStr);
                    }
                }
                // The index advances even for items missing from config, so if the first item is
                // missing, the next one is joined onto an empty string.
                ++_iterIndex;
            }
            _iter.Dispose();
            return _finalStr;
        }

        private void RefreshAddExtraTotemBtn(params object[] obj)
        {
            int _extraCnt = 0;
            Dictionary<int, int> _itemInfo = new Dictionary<int, int>();
            // The model fills _extraCnt and _itemInfo; a false result closes the window instead of
            // refilling it.
            bool _result = TotemMgr.GetInstance().V_Model.F_GetExtraAddTotemCntItemInfo(ref _extraCnt, _itemInfo);
            if (_result)
            {                
                F_Init(_extraCnt, _itemInfo);
            }
            else
            {
                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// 初始化窗口信息
        /// </summary>
        /// <param name="iAddCnt">额外增加的数量</param>
        /// <param name="itemDic">key:物品ID  value:消耗数量</param>
        public void F_Init(int iAddCnt, Dictionary<int, int> itemDic)
        {
            m_Desc.text = string.Format(Localization.Get("design_totem_addextracnt_tip1"), GetConsumeItemInfoStr(itemDic), iAddCnt);
            int _posIndex = 0;
            var _iter = itemDic.GetEnumerator();
            // Rows beyond the dictionary's size are hidden below. Items beyond the number of rows
            // get no row, though the description still lists them.
            while (_iter.MoveNext() && _posIndex < m_ItemList.Count)
            {
                m_ItemList[_posIndex].F_Init(_iter.Current.Key, _iter.Current.Value);
                m_ItemList[_posIndex].gameObject.SetActive(true);
                ++_posIndex;                
            }
            _iter.Dispose();
            for (int cnt = _posIndex; cnt < m_ItemList.Count; ++cnt)
            {
                m_ItemList[cnt].gameObject.SetActive(false);
            }
            // Lays the table out again after rows have been shown or hidden.
            m_Table.Reposition();
        }

        public void F_OK()
        {
            if (TotemMgr.GetInstance().V_Model.F_CanAddExtraTotemCnt())
            {
                TotemMgr.GetInstance().V_NetLogic.F_ReqAddExtraTotemCnt();
            }
            else
            {
                CSystemmessage _cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(207016);
                if (_cfg != null)
                {
                    string _promtMsg = _cfg.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { _promtMsg });
                }
            }
        }
    }
}
