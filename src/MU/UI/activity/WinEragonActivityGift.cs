/*
 * Window that lists gift items. When the model raises the gift event it refreshes every item in
 * m_group, but only while the model's last drop time still matches the one saved when the window
 * opened, and never when the pack count shrinks.
 */
using System.Linq;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinEragonActivityGift : BaseWindow
    {
        [SerializeField]
        UIGroup m_group;

        int lastPackNum = -1;
        /// <summary>
        /// Static, so IsSame can compare against it without an instance; Start sets it.
        /// </summary>
        private static float m_dropTime;

        protected override void Start()
        {
            base.Start();
            m_dropTime = ActivityMgr.GetInstance().V_Model.EragonActivityGiftLastDropTime;
            this.Init(ActivityMgr.GetInstance().V_Model);

            this.BindModel(Define.EM_ActivityEvent.EragonActivityGift2, this.OnFresh);
            OnFresh();
        }

        #region 实现接口

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinEragonActivityGift;
        }


        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        #endregion

        public static bool IsSame()
        {
            var data = ActivityMgr.GetInstance().V_Model.EragonActivityGiftLastDropTime;

            // The times are floats, so they are compared approximately.
            return Mathf.Approximately(data, m_dropTime);
        }
        public void OnFresh(params object[] pArgs)
        {
            ResRedpackActivityPanelMessage data = ActivityMgr.GetInstance().V_Model.EragonActivityGiftData;
            if (!IsSame())
                return;
            // lastPackNum starts at -1, so the first refresh always passes; later updates with
            // fewer packs than last shown are ignored.
            if (lastPackNum > data.redpacks.Count)
                return;

            lastPackNum = data.redpacks.Count;

            for (int i = 0; i < m_group.Count; i++)
            {
                var item = m_group.Get<EragonActivityGiftItem>(i);
                item.F_Refresh(i);
            }
        }
    }
}
