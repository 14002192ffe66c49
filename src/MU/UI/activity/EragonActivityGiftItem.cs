/*
 * Shows one red-pack slot of the gift activity, picked by index. With no pack at that index in the
 * model, the claim button shows and the progress tween is reset. Once a pack exists, its diamonds
 * and items are drawn as icons and the tween either plays or jumps to full. A click sends the
 * claim for the slot through the network logic, but only after a check on WinEragonActivityGift
 * passes.
 */
using System;
using MU.Common;
using MU.Data.Net;
using UnityEngine;
using System.Collections.Generic;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;

namespace MU.UI.activity
{
    public class EragonActivityGiftItem : BaseMonoBehaviour
    {
        [SerializeField]
        UIGroup m_group;

        [SerializeField]
        UITweenProgress m_tween;

        [SerializeField]
        UIButton m_btn;

        /// <summary>
        /// Pack seen at the last refresh; while it is null, a pack that appears counts as newly
        /// opened.
        /// </summary>
        Redpack curPack;
        int curIdx;

        public void F_Refresh(int idx)
        {
            curIdx = idx;
            EventDelegate.Set(m_btn.onClick, OnClickExchange);

            var msg = ActivityMgr.GetInstance().V_Model.EragonActivityGiftData;
            Redpack p = null;
            if (msg != null) {
                p = msg.redpacks.Find(_p => _p.index == idx);
            }

            if (p == null) {
                m_btn.gameObject.SetActive(true);
                m_tween.F_ResetStop();
            } else {
                m_btn.gameObject.SetActive(false);

                // Diamonds are put first as an item with a fixed model id so they draw like the
                // other rewards; zero diamonds adds nothing.
                List<ItemInfo> ids = new List<ItemInfo>();
                if (p.diamond > 0) {
                    var d = new ItemInfo();
                    d.itemModelId = 700071;
                    d.num = p.diamond;
                    ids.Add(d);
                }

                ids.AddRange(p.items);

                m_group.SetCount(ids.Count);

                for (int i=0; i<ids.Count; i++) {
                    var info = ids[i];
                    var icon = m_group.Get<ItemIconBase>(i);
                    icon.F_Refresh(info);
                    icon.F_SetNum(info.num);
                }

                // The tween plays the first time a pack appears; on later refreshes it is set
                // straight to full so it does not replay.
                if (curPack == null) {
                    m_tween.F_ResetPlay(-1f);
                } else {
                    m_tween.F_SetProgress(1f);
                    m_tween.F_Stop();
                }
                curPack = p;
            }
        }

        void OnClickExchange()
        {
            if (!WinEragonActivityGift.IsSame()) {
                // When the check fails, a tip is shown and no request is sent.
                Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("design_eragon_activity_desc10") }, false, true);
                return;
            }

            // The button is hidden at once so further clicks send nothing; a refresh that still
            // finds no pack for this index shows it again.
            m_btn.gameObject.SetActive(false);
            ActivityMgr.GetInstance().V_NetLogic.F_GetEragonActivityGift(curIdx);
        }
    }
}
