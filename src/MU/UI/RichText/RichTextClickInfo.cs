/*
 * Groups a goods list with mail and market flags for a click.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.UI.RichText
{
    public class RichTextClickInfo
    {
        public List<GoodsInfoRes> V_goods;
        public bool V_isMail;
        public bool V_isMarket;
    }
}
