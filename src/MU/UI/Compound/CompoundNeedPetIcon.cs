/*
 * Shows a required pet for a compound recipe with a held/needed count. Only unexpired bag equips
 * whose model id appears in the item id string of compose entry 260 or 261 are counted. F_Refresh
 * caches the matching pets and the one with the latest expiry. F_GetId returns that pet's id.
 * F_ShowTips shows that pet's tip, or a config-built tip when none matched, and F_CheckBind checks
 * bound and unbound counts over the cached matches. F_RefreshCurItem re-runs the scan before
 * redrawing the count, so the count drawn reflects the bag at that moment.
 */
using System.Collections.Generic;
using System;
using MU.Define;
using MU.UI.Base;
using MU.Bag;
using MU.Property;
using MU.Common;
using MU.Scence.Battle;

namespace MU.UI.Compound
{
    public class CompoundNeedPetIcon : CastItemIconBase
    {
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject m_EnoughMask;

        private CEquipItem selectedPet;  //保存剩余时间最长的物品

        /// <summary>
        /// Filled by F_Refresh and read by F_CheckBind. It stays empty until a refresh reaches the
        /// bag scan.
        /// </summary>
        private List<CEquipItem> m_MatchedPets = new List<CEquipItem>();

        private void RefreshEnoughMark()
        {
            if (V_Num < V_NeedNum)
            {
                m_EnoughMask.SetActive(true);
            }
            else
            {
                m_EnoughMask.SetActive(false);
            }
        }

        public override void F_Refresh(int modelId)
        {
            base.F_Refresh(modelId);
         
            string item_model_id;
            // Both compose entries must exist. The icon's model id is matched by substring against
            // each entry's id string, and the first entry that contains it wins. That entry's
            // whole string then becomes the filter for bag models.
            if (Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(260) != null
                && Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(261) != null)
            {
                if (Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(260).use_not_sign_item_id.Contains(modelId.ToString()))
                {
                    item_model_id = Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(260).use_not_sign_item_id;
                }
                else if (Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(261).use_not_sign_item_id.Contains(modelId.ToString()))
                {
                    item_model_id = Manager.DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(261).use_not_sign_item_id;
                }
                else {
                    // Returning here skips the bag scan, so V_Num, m_MatchedPets and selectedPet
                    // keep whatever the previous refresh left.
                    return;
                }
            }
            else {
                return;
            }
            selectedPet = null;
            //查找背包
            Dictionary<long, CEquipItem> itemDic = BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems();
            List<CEquipItem> itemList = new List<CEquipItem>();
            foreach (long key in itemDic.Keys)
            {
                CEquipItem item = itemDic[key];
                if (item_model_id.Contains(item.V_ModelID.ToString())
                    && this.isPetTimeNotOver(item))
                    itemList.Add(item);
            }

            // V_Num is the number of matching pets, one per equip, not a sum of their V_Num
            // stacks.
            V_Num = itemList.Count;
            m_MatchedPets = itemList;
            if (itemList.Count < 1)
                return;
            selectedPet = itemList[0];
            long lostTime = selectedPet.V_LostTime;
            // Keeps the pet with the largest V_LostTime. With 500, 800 and 800, the first 800 wins
            // because the test is strictly greater.
            for (int i = 1; i < itemList.Count; ++i)
            {
                if (itemList[i].V_LostTime > lostTime)
                {
                    selectedPet = itemList[i];
                    lostTime = selectedPet.V_LostTime;
                }
            }
        }

        public void F_RefreshCurItem()
        {
            F_Refresh(V_ModelId);
            RefreshNum();
        }

        private bool isPetTimeNotOver(CEquipItem equ)
        {
            if (equ == null)
                return false;
            int lostTime = equ.V_LostTime;
            // Uses the same expiry test as the choose dialog: a positive lost time that is still
            // later than the server time. So 1000 at server time 900 is live, and 0 is not.
            if (lostTime > 0)
            {
                int overTime = 0;
                overTime = (lostTime - BattleMgr.V_ServerTime);
                if (overTime > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        protected override void RefreshNum()
        {
            string numStr = string.Empty;
            // NGUI color markup paints the held count red when it is short: 1 of 2 renders
            // "[ff0000]1[-]/2".
            if (m_Num < m_NeedNum)
            {
                numStr = string.Format("[ff0000]{0}[-]/{1}", m_Num, m_NeedNum);
            }
            else
            {
                numStr = string.Format("{0}/{1}", m_Num, m_NeedNum);
            }
            m_NumLabel.text = numStr;
        }

        public override void F_ShowTips()
        {
            long id = F_GetId();
            // An id of -1 means no live pet matched, so the tip is built from the config instead
            // of from a bag item.
            if (id == -1)
            {
                if (m_Cfg == null)
                {
                    return;
                }
                CPackItem item = new CPackItem(m_Cfg);

                if (item != null)
                {
                    // 显示TIPS
                    UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
                    return;
                }
            }
            else {
                CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(id);
                if (item != null)
                {
                    // 显示TIPS
                    UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
                }
                return;
            }
            
           
        }

        /// <summary>
        /// 获取包里的实际物品id，无则返回-1；
        /// </summary>
        /// <returns></returns>
        public long F_GetId()
        {
            return (selectedPet == null ? -1 : selectedPet.V_ID);
        }

        /// <summary>
        /// 检查包裹里是否有合成物品，并且检查材料数是否足够
        /// 返回0:无足够材料，返回1：有非绑定材料，返回2：全部材料都是绑定的
        /// </summary>
        public int F_CheckBind()
        {
            // Unlike the item icon, this reads the match list cached by the last F_Refresh rather
            // than querying the bag again, and it sums each pet's V_Num.
            List<CEquipItem> lst = m_MatchedPets;
            int unbindnum = 0;
            int bindnum = 0;
            if (lst.Count > 0)
            {
                CItemBase item = null;
                for (int i = 0; i < lst.Count; ++i)
                {
                    item = lst[i];
                    if (!UtilItem.F_IsBind(item))
                    {
                        unbindnum += (int)item.V_Num;
                        if (unbindnum >= V_NeedNum)
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        bindnum += (int)item.V_Num;
                    }
                }
            }

            if (bindnum + unbindnum >= V_NeedNum)
            {
                return 2;
            }
            return 0;
        }
        protected override void OnClick()
        {
            F_ShowTips();
        }
    }
}
