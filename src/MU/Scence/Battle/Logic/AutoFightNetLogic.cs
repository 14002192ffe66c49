/*
 * Keeps the auto-fight settings in step with the server. The constructor registers a handler that
 * unpacks a received PlugSetInfo into bytes for AutoFightMgr's model. F_ReqPlugSetInfoMessage
 * packs the model's current settings into a PlugSetInfo and sends it. Both directions use the same
 * six fields: type, hpper, mpper, pickup, teamper and function.
 */
using System.Collections.Generic;
using MU.Data.Net;
using Core.Net.Sockets;

namespace MU.Scence.Battle.Logic
{
    public class AutoFightNetLogic
    {
        public AutoFightNetLogic()
        {
            // ResPlugSetInfo
            MessagePool.GetInstance().F_Register(131101, typeof(ResPlugSetInfoMessage), MyResPlugSetInfoMessage);
        }


        //****************************RECIVE*****************************

        /// <summary>
        /// 设置返回
        /// </summary>
        /// <param name="info"></param>
        private void MyResPlugSetInfoMessage(Message info)
        {
            ResPlugSetInfoMessage _msg = (ResPlugSetInfoMessage)info;
            // The six bytes are added in a fixed order, type first and function last; reordering
            // these lines changes the position each value has in the list passed to F_ParseBytes.
            List<byte> list = new List<byte>();
            list.Add(_msg.plugsetinfo.type);
            list.Add(_msg.plugsetinfo.hpper);
            list.Add(_msg.plugsetinfo.mpper);
            list.Add(_msg.plugsetinfo.pickup);
            list.Add(_msg.plugsetinfo.teamper);
            list.Add(_msg.plugsetinfo.function);
            AutoFightMgr.GetInstance().V_Model.F_ParseBytes(list);
        }



        //******************************SEND*******************************
        /// <summary>
        /// 请求发送挂机设置
        /// </summary>
        public void F_ReqPlugSetInfoMessage()
        {
            PlugSetInfo _plug = new PlugSetInfo();
            // V_FightType is cast to byte, and the three config objects are each reduced to one
            // byte with F_ToByte, matching the byte fields read in MyResPlugSetInfoMessage.
            _plug.type = (byte)AutoFightMgr.GetInstance().V_Model.V_FightType;
            _plug.hpper = AutoFightMgr.GetInstance().V_Model.V_HPScale;
            _plug.mpper = AutoFightMgr.GetInstance().V_Model.V_MPScale;
            _plug.pickup = AutoFightMgr.GetInstance().V_Model.V_PickUpConfig.F_ToByte();
            _plug.teamper = AutoFightMgr.GetInstance().V_Model.V_TemperConfig.F_ToByte();
            _plug.function = AutoFightMgr.GetInstance().V_Model.V_FunctionConfig.F_ToByte();
            ReqPlugSetInfoMessage _msg = new ReqPlugSetInfoMessage();
            _msg.plugsetinfo = _plug;
            SocketManager.GetInstance().F_SendMsg(_msg);
        }
    }
}
