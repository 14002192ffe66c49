using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Data.Config;

namespace MU.UI
{
    /// <summary>
    /// 装备星级组件
    /// </summary>
    public class EquipTipStar : BaseMonoBehaviour
    {
        [SerializeField]
        private List<UISprite> m_sp_unLockList;
        /// <summary>
        /// 刷新星级
        /// </summary>
        public void F_FreshStarLev(int pStarScore) 
        {
            // Slots below pStarScore are shown and the rest are hidden.
            for (int i = 0; i < m_sp_unLockList.Count; i++)
            {
                m_sp_unLockList[i].gameObject.SetActive(i < pStarScore);
            }
        }
    }
}
