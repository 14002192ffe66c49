/*
 * Plain data holder with an item id and bind, num and job fields, and no behaviour.
 */
#region

using MU.Common;
using MU.Data;

#endregion

namespace MU.UI.Ring
{
    public class SeasonRewardItemConfig
    {
        public int ItemId;
        public int bind;
        public int num;
        public string job;
    }
}
