/*
 * Store-held item: the base item plus binding, grid slot and expiry fields.
 */
using MU.Data.Config;
using MU.Data.Net;
using UnityEngine;

namespace MU.Property
{
    public class CStoreItem : CItemBase
    {
        public int V_IsBind;
        public int V_GridId;
        public int V_LostTime;
    }
}
