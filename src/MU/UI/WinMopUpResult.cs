using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Result of a raid (written from its callers: the raid reply ResDungeonRaidMessage 700197 that
    /// WinMopUp's request brings back, handed here by DungeonResNetLogic): the exp and soul won and
    /// the items, one icon each under the grid (the zhuling as its item 700011, as the dungeon result
    /// window shows it). The OK button closes it.
    /// </summary>
    public class WinMopUpResult : BaseWindow
    {
        [SerializeField]
        private UILabel m_ExpLabel;
        [SerializeField]
        private UILabel m_SoulLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIButton m_OkBtn;

        private List<GameObject> m_Items = new List<GameObject>();

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMopUpResult;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_OkBtn.onClick, OnClickCloseBtn);
        }

        public void F_Refresh(ResDungeonRaidMessage pInfo)
        {
            m_ExpLabel.text = Util.F_Num2String(pInfo.exp);
            m_SoulLabel.text = pInfo.soul.ToString();
            for (int i = 0; i < m_Items.Count; i++)
            {
                Destroy(m_Items[i]);
            }
            m_Items.Clear();
            for (int i = 0; i < pInfo.itemsModelId.Count; i++)
            {
                AddItem(pInfo.itemsModelId[i], i < pInfo.itemsNum.Count ? pInfo.itemsNum[i] : 1);
            }
            if (pInfo.zhuling > 0)
            {
                AddItem(700011, pInfo.zhuling);
            }
            m_Grid.Reposition();
        }

        private void AddItem(int pModelId, long pNum)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
            obj.SetActive(true);
            ItemIconBase item = obj.GetComponent<ItemIconBase>();
            item.F_Refresh(pModelId);
            item.F_SetNum(pNum);
            m_Items.Add(obj);
        }
    }
}
