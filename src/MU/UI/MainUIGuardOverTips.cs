/*
 * A notice tip that shows the icon of each equipment item whose ID it is handed, one at a time.
 * IDs passed through F_InitTipsInfo go into a queue. Only the first is shown at once; the rest
 * wait until the player closes or confirms the current one. Confirming opens WinGuardOver for the
 * shown item, then moves on like closing. When the queue is empty the tip object is destroyed.
 * Panel depth comes from a static counter shared by every instance of this class.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Define;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.UI
{
    public class MainUIGuardOverTips : BaseTips
    {
        [SerializeField] private UISprite m_SpIcon;
        [SerializeField] private UISprite m_EffectBgSpr;
        /// <summary>
        /// Waiting IDs; it is created lazily on the first F_InitTipsInfo call.
        /// </summary>
        private Queue<long> m_GuardIDQueue;
        private long       m_CurShowGuradId;
        /// <summary>
        /// Depth counter shared across instances; the getter below hands out 2, 3, 4 and so on, one
        /// value per read.
        /// </summary>
        private static int m_Depth = 2;
        private int m_MaxTipDepth {
            get {
                // A zero counter is seeded from the main UI view's panel depth when that window
                // and its UIPanel exist.
                if (MainUIGuardOverTips.m_Depth == 0) {
                    BaseWindow pwin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                    if (pwin != null && pwin.GetComponent<UIPanel>() != null) {
                        MainUIGuardOverTips.m_Depth = pwin.GetComponent<UIPanel>().depth;
                    }
                }

                // Post-increment, so each tip gets its own depth, one above the previous tip's.
                return MainUIGuardOverTips.m_Depth++;
            }
        }
        private void Start () {
            var panel = this.GetComponent<UIPanel>();
            if (panel != null) {
                panel.depth = m_MaxTipDepth;
            }
        }
        protected override void OnCloseToDo() {
        }
        public override void F_InitTipsInfo(object[] pParam) {
            // pParam[0] must hold a boxed long, or the cast throws.
            long guardId = (long)pParam[0];
            if (m_GuardIDQueue == null) {
                m_GuardIDQueue = new Queue<long>();
            }
            m_GuardIDQueue.Enqueue(guardId);
            // Zero means nothing has been shown yet. Later calls only queue, because the current
            // ID is never reset to zero here. For example, init with 7 then 9 shows 7 and queues
            // 9.
            if (m_CurShowGuradId == 0) {
                m_CurShowGuradId = m_GuardIDQueue.Dequeue();
                ShowGuard(m_CurShowGuradId);
            }
        }
        public override EM_TipsType F_GetTipsType() {
            return EM_TipsType.MainUIGuardOverTips;
        }
        public override EM_NewTipsShowType F_GetShowTipsType() {
            return EM_NewTipsShowType.Notice;
        }
        private void ShowGuard(long guardId) {
            CEquipItem equip = BagMgr.GetInstance().F_GetEquipItem(guardId);
            // An unknown ID leaves the icon and background as they were.
            if (equip != null) {
                string tszPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, equip.V_Cfg.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, tszPath, true, string.Empty, null);
                int tszQuality = UtilItem.F_GetItemRealQuality(equip.V_Cfg);
                // The quality background sprite is enabled only for quality above 1.
                if (tszQuality > 1) {
                    m_EffectBgSpr.spriteName = UtilItem.F_GetItemQualitySprName(tszQuality);
                    m_EffectBgSpr.gameObject.SetActive(true);
                }
            }
        }
        public void OnOkBtnClick() {
            // The ID is copied first because OnClickCloseBtn, called below, may replace
            // m_CurShowGuradId before the window callback runs.
            long showGuard = m_CurShowGuradId;
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuardOver, false, delegate(BaseWindow win) {
                WinGuardOver guardOver = (WinGuardOver) win;
                guardOver.F_Show(showGuard);
            }, true, false, false);
            this.OnClickCloseBtn();
        }
        public void OnClickCloseBtn() {
            // Advances to the next queued ID instead of closing. After 7 is closed, 9 is shown,
            // and closing 9 destroys the tip.
            if (m_GuardIDQueue != null && m_GuardIDQueue.Count > 0) {
                m_CurShowGuradId = m_GuardIDQueue.Dequeue();
                ShowGuard(m_CurShowGuradId);
                return;
            }
            Destroy(this.gameObject);
        }
    }
}
