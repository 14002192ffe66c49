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
            // Only turns stars on: slots at or above pStarScore keep their previous state, and a
            // score above the list size throws.
            for (int i = 0; i < pStarScore; i++)
            {
                m_sp_unLockList[i].gameObject.SetActive(true);
            }
        }
    }
}
