/*
 * Keeps the queued, self-closing behaviour of SystemSpTips but reports its own tip type.
 */
using UnityEngine;
using MU;
using MU.Define;

namespace MU.UI.SystemTip
{
    public class TitansAddHonorTip : SystemSpTips
    {
        public override Define.EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.TitansAddHonorTips;
        }
    }
}
