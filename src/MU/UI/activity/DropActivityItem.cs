/*
 * Renders one exchange offer row. It parses the offer's cost and reward strings from the config
 * and lays them out as item icons in one group, costs first. It then shows the personal use count
 * and enables the button only when the bag covers the cost and the personal cap is not reached.
 * F_Refresh must run before a click, because the click handler reads the config it stores.
 */
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.UI.Base;
using UnityEngine;
using System;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI.activity
{
    public class DropActivityItem : BaseMonoBehaviour
    {
        [SerializeField]
        UIGroup m_group;

        [SerializeField]
        UILabel m_limit;

        [SerializeField]
        UIButton m_btn;

        /// <summary>
        /// Config of the offer on display; set by F_Refresh and read by the click handler.
        /// </summary>
        CDropActivity m_cfg;
        DropActivityBean m_data;

        public void F_Refresh(CDropActivity cfg, DropActivityBean data)
        {
            m_cfg = cfg;
            m_data = data;

            // EventDelegate.Set replaces the existing handlers, so refreshing a reused row does
            // not stack click callbacks.
            EventDelegate.Set(m_btn.onClick, OnClickExchange);

            ItemDatas idsCost = UtilItem.ParseItemDatas(cfg.q_exchange, false, ';');
            ItemDatas idsGet = UtilItem.ParseItemDatas(cfg.q_reward, true, ';');

            if (idsGet.V_datas.Count == 0) {
                Debug.LogError("逻辑错误，可以兑换出的物品为0 CDropActivity的id:" + cfg.q_id);
            }

            // Icons are indexed costs first, then rewards: with 2 costs and 1 reward there are 3
            // icons, and index 2 maps to reward 0.
            m_group.SetCount(idsCost.V_datas.Count + idsGet.V_datas.Count);
            for (int i=0; i<m_group.Count; i++) {
                var icon = m_group.Get<ItemIconBase>(i);
                bool isCost = i < idsCost.V_datas.Count;
                ItemData item = isCost ? idsCost.V_datas[i] : idsGet.V_datas[i - idsCost.V_datas.Count];

                icon.F_Refresh(item.GetItemInfo());
                if (isCost)
                    icon.F_SetNumCompareBag(item.V_num);
                else
                    icon.F_SetNum(item.V_num);

                var tm = icon.transform.Find("mark");
                tm.gameObject.SetActive(i != m_group.Count - 1);
                // The mark is hidden on the final icon, and the icon at the last cost index gets
                // the other sprite, setting the boundary between costs and rewards apart.
                tm.GetComponent<UISprite>().spriteName = i == idsCost.V_datas.Count - 1 ? "tianjianghf_0004" : "tianjianghf_0003";

                var clipEffect = icon.transform.Find("sp_bg/ClipEffect");
                if (clipEffect != null) {
                    // The clip effect appears only on reward icons, and only when q_effect is 1.
                    clipEffect.gameObject.SetActive(!isCost && m_cfg.q_effect == 1);
                }
            }

            // Missing server data counts as zero uses.
            int limit = data == null ? 0 : data.personLimit;
            m_limit.gameObject.SetActive(cfg.q_limited_personal > 0);
            if (cfg.q_limited_personal > 0) {
                // The count is coloured by whether the cap is reached: 2 of 3 uses one colour, 3
                // of 3 the other.
                m_limit.text = Localization.Format("design_eragon_activity_gift_exchange3",
                    limit < cfg.q_limited_personal ? "[1eff00]" : "[ff0000]",
                    limit,
                    cfg.q_limited_personal);
            }


            // A q_limited_personal of 0 or less means no cap, so only affordability decides the
            // button.
            m_btn.isEnabled = idsCost.IsEnough && (cfg.q_limited_personal <= 0 || limit < cfg.q_limited_personal);
        }

        void OnClickExchange()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(m_cfg.q_activity, (byte)m_cfg.q_type);
        }
    }
}
