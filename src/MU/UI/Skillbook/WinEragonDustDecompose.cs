/*
 * Decompose window for the items in V_ItemConfigDB.V_EragonList. On Start it lays out one cell per
 * configured item and totals the experience those items in the bag are worth. The decompose button
 * is usable only when that total is non-zero. Pressing it sends the request, plays the effects and
 * tween, and closes the window one second later through DelayClose, which also removes the blur on
 * the panel view given by F_SetPanelView.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Property;
using MU.Manager;
using MU.Data.Config;
using MU.Bag;
using MU.Entity;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI.Skillbook
{
    /// <summary>
    /// 龙骨分解界面
    /// </summary>
    public class WinEragonDustDecompose : BaseWindow
    {
        [SerializeField]
        ShieldDustDecomposeItem m_CastItem;
        [SerializeField]
        UILabel m_StarExpLabel;
        [SerializeField]
        GameObject m_Effs;
        [SerializeField]
        UITweener m_ExpTweener;
        [SerializeField]
        UIButton m_Btn;
        /// <summary>
        /// The clones made in initCastItem are not stored in this list.
        /// </summary>
        List<ShieldDustDecomposeItem> m_castItems = new List<ShieldDustDecomposeItem>();
        private MU.UI.Ring.PanelDragonView m_PanelDragonView;
        protected override void Start()
        {
            base.Start();
            initCastItem();
            RefreshExp();
        }

        private void initCastItem()
        {
            // The inspector template stays hidden and only serves as the source for the clones.
            m_CastItem.gameObject.SetActive(false);
            List<CItem> items = DBMgr.GetInstance().V_ItemConfigDB.V_EragonList;
            // Centres the row on x = 0 with a 125-unit spacing. For 3 items, offsetX =
            // -(2)/2.0*125 = -125, so the cells sit at -125, 0 and 125, at y 39.
            float offsetX = -(items.Count - 1) / 2.0f * 125f;
            for (int i = 0; i < items.Count; i++)
            {
                GameObject go = NGUITools.AddChild(m_CastItem.transform.parent.gameObject, m_CastItem.gameObject);
                go.transform.localPosition = new Vector3(offsetX + i * 125, 39);
                go.SetActive(true);
                ShieldDustDecomposeItem it = go.GetComponent<ShieldDustDecomposeItem>();
                it.F_Refresh(items[i]);
            }
        }

        public void F_SetPanelView(MU.UI.Ring.PanelDragonView view) {
            m_PanelDragonView = view;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEragonDustDecompose;
        }

        public override bool F_CheckCanOpen()
        {
            // Always allows opening.
            ShowSecondLevelWindowEffect();

            return true;
        }

        /// <summary>
        /// Called by name through Invoke in OnClickDecomposeBtn, so renaming it silently stops the
        /// delayed close.
        /// </summary>
        private void DelayClose()
        {
            F_OnClickCloseBtn();
        }
        

        public void F_OnClickCloseBtn()
        {
            OnClickCloseBtn();
            UIManager.GetInstance().F_CloseAllAlert();
            UIManager.GetInstance().F_SetAllTips(false);
            UIManager.GetInstance().F_SetAllFloat(false);
            UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);

            // Null unless F_SetPanelView was called, in which case the blur is simply left alone.
            if (m_PanelDragonView != null) {
                m_PanelDragonView.F_ShowBlurBack(false);
            }
        }

        private void RefreshExp()
        {
            List<CItem> items = DBMgr.GetInstance().V_ItemConfigDB.V_EragonList;
            int exp = 0;
            // For each bag stack of each configured model ID, adds q_value times the stack count.
            // For example, q_value "5" with V_Num 3 adds 15. Stacks with no config or an empty
            // q_value are skipped. A non-numeric q_value makes int.Parse throw.
            for (int i = 0; i < items.Count; ++i)
            {
                List<CItemBase> itemBases = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(items[i].q_id);
                for (int j = 0; j < itemBases.Count; ++j)
                {
                    CItemBase itemBase = itemBases[j];
                    if (itemBase.V_Cfg == null)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(itemBase.V_Cfg.q_value))
                    {
                        exp += int.Parse(itemBase.V_Cfg.q_value) * (int)itemBase.V_Num;
                    }
                }
            }
            m_StarExpLabel.text = exp.ToString();
            m_Btn.isEnabled = exp != 0;
        }

        private void PlayExpAnim()
        {
            m_ExpTweener.enabled = true;
            // Resetting first makes the tween replay from its start on every press.
            m_ExpTweener.ResetToBeginning();
            m_ExpTweener.Play(true);
        }

        public void OnClickDecomposeBtn()
        {
            // The request is sent immediately. The effects, tween and one-second delayed close are
            // purely visual and do not wait for a reply.
            EragonMgr.GetInstance().V_NetLogic.F_ReqDivMessage();
            m_Effs.SetActive(true);
            PlayExpAnim();
            Invoke("DelayClose", 1f);
        }
    }
}
