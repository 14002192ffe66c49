using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// Items got (EM_TipsType.ItemGetTips, e.g. a row taken out of the sell window,
    /// WinSoldOut.F_RemoveItem): one icon with its count for each IconGetInfo of the List passed,
    /// shown 0.3 s apart for 2 s each, as the reward tips show theirs.
    /// </summary>
    public class ItemGetTips : BaseTips
    {
        private const int m_Depth = 10;
        private float m_TipsTimeDelta = 0f;
        private List<IconGetInfo> m_LastIconList = new List<IconGetInfo>();
        [SerializeField]
        private GameObject m_Parent;
        [SerializeField]
        private GameObject m_Item;
        [SerializeField]
        private ItemIconBase m_IconItem;
        private float m_TipsTime = 0.3f;
        //结束删除时间
        private float m_DelayDestroy = 5f;
        private int m_CurIndex = 100;

        /// <summary>
        /// pPar[0]: the List of IconGetInfo, one icon each.
        /// </summary>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (null == pPar || pPar.Length <= 0)
            {
                return;
            }
            m_LastIconList.AddRange((List<IconGetInfo>)pPar[0]);
        }

        protected override void OnCloseToDo()
        {

        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.ItemGetTips;
        }

        void Update()
        {
            m_TipsTimeDelta += Time.deltaTime;
            if (m_TipsTimeDelta / m_TipsTime > 1f && m_LastIconList.Count > 0)
            {
                ShowItem(m_LastIconList[0]);
                m_LastIconList.RemoveAt(0);
                m_TipsTimeDelta = 0;
            }
            DelayDestroy();
        }

        void DelayDestroy()
        {
            if (m_TipsTimeDelta >= m_DelayDestroy)
            {
                Destroy(gameObject);
            }
        }

        void ShowItem(IconGetInfo pInfo)
        {
            // The template icon is filled in before cloning, so the copy shows this entry's item
            // and count.
            m_IconItem.F_Refresh(pInfo.m_ModelId);
            m_IconItem.F_SetNum(pInfo.m_Num);

            GameObject go = GameObject.Instantiate(m_Item);
            go.SetActive(true);
            go.transform.parent = m_Parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            GameObject.Destroy(go, 2f);

            UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
            for (int i = 0; i < widgets.Length; i++)
            {
                widgets[i].depth += m_CurIndex * m_Depth;
            }
            m_CurIndex--;
        }
    }
}
