/*
 * One entry in the mount transformation list: shows a horse's name and a level or unlock text, a
 * red dot when a locked horse can be unlocked, and reports its index through a callback when
 * clicked. F_Init stores the callback and index and parses the unlock condition once; F_Refresh
 * later reuses that parsed condition with a new row and unlock flag, so F_Init must run first.
 */
using MU.Bag;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameResDownLoad.Model;
using MU.Common;

using System;
using UnityEngine;



namespace MU.UI.Horse
{
    // 坐骑幻化
    public class HoreseGuiseItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UIWidget m_Widget;
        [SerializeField]
        private UILabel m_ItemName;
        [SerializeField]
        private UILabel m_Layer;
        [SerializeField]
        private UISprite m_RideIcon;
        [SerializeField]
        private GameObject m_Dot;

        /// <summary>
        /// Config row currently shown; F_Init and F_Refresh replace it.
        /// </summary>
        public CHorse V_HorseInfo;
        /// <summary>
        /// Parsed from q_condition in F_Init only when the horse is locked; otherwise they stay 0
        /// or null, which keeps the red dot off.
        /// </summary>
        private int m_UnlockType;
        private int m_CurUnLockItemNum;
        private int m_UnLockNeedItemNum;
        private int m_UnLockItemId;
        private bool m_CanUnlock;
        private CItem m_Item;

        /// <summary>
        /// Callback given to F_Init, invoked with index on click.
        /// </summary>
        private System.Action<int> m_ClickAction;
        private int index;

        public void F_Init(int pIndex, CHorse pHorse, Action<int> pClickAction, bool pIsUnLook)
        {
            index = pIndex;
            V_HorseInfo = pHorse;
            m_ClickAction = pClickAction;
            m_ItemName.text = V_HorseInfo.q_name;


            // The level is converted by Util.F_Num2CNStringWithLineFeeding and its line breaks are
            // removed so it fits the one-line label.
            string levString = Util.F_Num2CNStringWithLineFeeding(pHorse.q_level);
            levString = levString.Replace("\n", string.Empty);

            int max=   DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pHorse.q_layer);

            // Locked shows desc3 with the level; unlocked shows desc2 at or above the layer's max
            // level and desc1 with the level below it.
            if (!pIsUnLook)
            {
                m_Layer.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc3"), levString);
            }
            else
            {
                if (pHorse.q_level >= max)
                {
                    m_Layer.text = Localization.Get("horse_PanelHorseGuise_desc2");
                }
                else
                {
                    m_Layer.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc1"), levString);

                }
            }

            if (!pIsUnLook)
            {
                // q_condition is type_itemId_count; for "2_100_3" the entry needs 3 of item 100
                // and, being type 2, reads the bag count. Other types leave the owned count at 0,
                // and strings without exactly three parts are ignored.
                string[] CanUnlockString = pHorse.q_condition.Split('_');
                if (CanUnlockString != null && CanUnlockString.Length == 3)
                {
                    m_UnlockType = int.Parse(CanUnlockString[0]);
                    m_UnLockItemId = int.Parse(CanUnlockString[1]);
                    m_UnLockNeedItemNum = int.Parse(CanUnlockString[2]);


                    if (m_UnlockType == 2)
                    {
                        m_CurUnLockItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_UnLockItemId);
                    }
                    m_Item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_UnLockItemId);
                }
            }

            // Until late resources are downloaded the dot stays hidden; after that it shows only
            // for a locked horse whose owned count reaches the need and whose item level the
            // player has reached.
            if (!GameResDownLoadModel.F_IsDownedLateRes())
            {
                m_Dot.SetActive(false);
            }
            else
            {
                m_Dot.SetActive(
                  !pIsUnLook
                  && m_CurUnLockItemNum >= m_UnLockNeedItemNum
                  && m_Item != null && !(BattleMgr.GetInstance().V_UserModel.V_Level < m_Item.q_level)
              );
            }

        }

        /// <summary>
        /// Selected entries are opaque at full scale at the origin; others are dimmed to 0.6 alpha,
        /// scaled to 0.8 and shifted 17 units left.
        /// </summary>
        public void F_ChangeChooseBg(bool pActive)
        {
            if (pActive)
            {
                m_Widget.alpha = 1;
                m_Widget.transform.localScale = Vector3.one;
                m_Widget.transform.localPosition = new Vector3(0, 0, 0);
            }

            else
            {
                m_Widget.alpha = 0.6f;
                m_Widget.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                m_Widget.transform.localPosition = new Vector3(-17, 0, 0);

            }
        }
        public void F_ShowRideIcon(bool pActive)
        {
            m_RideIcon.gameObject.SetActive(pActive);
        }

        public void F_Refresh(CHorse pHorse, bool isUnLock)
        {
            V_HorseInfo = pHorse;

            string levString = Util.F_Num2CNStringWithLineFeeding(pHorse.q_level);
            levString = levString.Replace("\n", string.Empty);

            int max = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pHorse.q_layer);

            if (!isUnLock)
            {
                m_Layer.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc3"), levString);
            }
            else
            {
                if (pHorse.q_level >= max)
                {
                    m_Layer.text = Localization.Get("horse_PanelHorseGuise_desc2");
                }
                else
                {
                    m_Layer.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc1"), levString);

                }
            }

            // Reuses the condition parsed by F_Init and only refreshes the bag count; unlike
            // F_Init it does not check the download state.
            if (m_UnlockType == 2)
            {
                m_CurUnLockItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_UnLockItemId);
            }
            m_Dot.SetActive(
                !isUnLock 
                && m_CurUnLockItemNum >= m_UnLockNeedItemNum 
                && m_Item != null && !(BattleMgr.GetInstance().V_UserModel.V_Level < m_Item.q_level)
            );
        }

        /// <summary>
        /// NGUI sends OnClick to the clicked object; the entry reports the index it was given in
        /// F_Init.
        /// </summary>
        void OnClick()
        {
            if (m_ClickAction != null)
            {
                m_ClickAction(index);
            }
        }
    }

}
