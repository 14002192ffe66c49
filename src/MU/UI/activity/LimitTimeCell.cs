/*
 * Holds one shop item record and shows its q_name; the record stays public in m_Rec for callers to
 * read back.
 */
using MU.Common;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
    //推荐限时Cell
    public class LimitTimeCell : BaseMonoBehaviour
    {
        [SerializeField] private UILabel m_NameLab;
        public RmbShopItemInfo m_Rec = null;
        public void SetInfo(RmbShopItemInfo pRec)
        {
            m_Rec = pRec;
            m_NameLab.text = pRec.q_name;
        }
    }
}
