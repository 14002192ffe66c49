/*
 * Info window for the collect-Fu-card activity; its open check plays the second-level window
 * effect and always allows opening, and its OK button just closes it.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Data.Net;

namespace MU.UI.activity
{
    /// <summary>
    /// 攒福卡活动，活动代言信息界面
    /// </summary>
    public class WinCollectFuInfo : BaseWindow
    {
        protected override void Awake()
        {
            base.Awake();
        }


        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCollectFuInfo;
        }

        public override bool F_CheckCanOpen()
        {
            // The effect is triggered inside the open check, before true is returned.
            ShowSecondLevelWindowEffect();
            return true;
            
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void OnClickOkBtn(){
            OnClickCloseBtn();
        }
    }
}
