using System;
using MU.Data.Config;

namespace MU.UI
{
    /// <summary>
    /// A world-map region (a transfer row with no source map) in the order the world map's slots
    /// take them: by picture index (q_map_picture), then by transfer id.
    /// </summary>
    public class OrderedTransfer : IComparable<OrderedTransfer>
    {
        public CTransfer V_Transfer;

        public OrderedTransfer(CTransfer pTransfer)
        {
            V_Transfer = pTransfer;
        }

        public int CompareTo(OrderedTransfer pOther)
        {
            if (pOther == null)
            {
                return 1;
            }
            int c = V_Transfer.q_map_picture.CompareTo(pOther.V_Transfer.q_map_picture);
            return c != 0 ? c : V_Transfer.q_tran_id.CompareTo(pOther.V_Transfer.q_tran_id);
        }
    }
}
