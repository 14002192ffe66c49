/*
 * Builds the guide model and guide list view from the server's guide list the first time it
 * arrives, and sends guide ids to be saved. F_InitEvent must be called before the reply is
 * handled.
 */
using MU.Manager;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Entity;
using MU.Scence.Battle.EntityView;
using MU.UI;
using MU.UI.functionOpen;
using Core.Panel;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
    public class GuideNetLogic
    {

        public GuideNetLogic()
        {
        }

        #region F_InitEvent

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(120119, typeof(ResGetGuidesMessage), ResGuideInfos);
        }

        #endregion

        private void ResGuideInfos(Message pInfo)
        {
            ResGetGuidesMessage Msg = pInfo as ResGetGuidesMessage;

            // Only the first reply initializes the guides; later replies are ignored while the
            // list view exists.
            if (GuideMgr.GetInstance().V_GuideListView == null)
            {
                GuideMgr.GetInstance().V_Model.F_InitAllGuidInfos(Msg.guides);
                GuideMgr.GetInstance().F_CreateGuideListView();
            }
        }

        //发送引导保存信息
        public void F_ReqSaveGuide(int guideId)
        {
            // Each request carries a single guide id.
            ReqSaveGuidesMessage Msg = new ReqSaveGuidesMessage();
            Msg.guide = guideId;

            SocketManager.GetInstance().F_SendMsg(Msg);
        }

    }
}
