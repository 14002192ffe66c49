/*
 * Links the puppet feature to the server. Six reply types are routed into PuppetMgr's model, and
 * seven request methods each build one message and pass it to SocketManager. Registration happens
 * in the constructor, so constructing the object sets up its handlers and no separate init call is
 * needed. Each handler casts with as and checks for null, so a payload of another type is dropped
 * instead of reaching the model. Boolean options go out as bytes: 1 for true and 0 for false.
 */
using MU.Data.Net;
using Core.Net.Sockets;


namespace MU.Scence.Battle.Logic {
public class PuppetNetLogic
{
    public PuppetNetLogic()
    {
        // The handlers are bound as delegates to this instance, so every construction calls
        // F_Register again with the same ids.
        InitEvent();
    }

    private void InitEvent()
    {
        // Each id is paired with the concrete reply type its handler expects, and the handler's
        // as-cast depends on that pairing.
        MessagePool.GetInstance().F_Register(122402, typeof(ResPuppetScoreMessage), this.ResPuppetScoreMessage);
        MessagePool.GetInstance().F_Register(122403, typeof(ResPuppetEntrustRewardMessage), this.ResPuppetEntrustRewardMessage);
        MessagePool.GetInstance().F_Register(122404, typeof(ResPuppetAdoptPanelMessage), this.ResPuppetAdoptPanelMessage);
        MessagePool.GetInstance().F_Register(122405, typeof(ResPuppetEntrustPanelMessage), this.ResPuppetEntrustPanelMessage);
        MessagePool.GetInstance().F_Register(122401, typeof(ResPuppetEntrustMessage), this.ResPuppetEntrustMessage);
        MessagePool.GetInstance().F_Register(122406, typeof(ResPuppetStatusMessage), this.ResPuppetStatusMessage);
        
    }

    private void ResPuppetScoreMessage(Message info)
    {
        ResPuppetScoreMessage msg = info as ResPuppetScoreMessage;
        // A null here means the payload was not a ResPuppetScoreMessage, and the model is left
        // untouched.
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceiveScoreRewardMsg(msg);
        }
    }

    private void ResPuppetEntrustRewardMessage(Message info)
    {
        ResPuppetEntrustRewardMessage msg = info as ResPuppetEntrustRewardMessage;
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceivePuppetGainMsg(msg);
        }
    }

    private void ResPuppetAdoptPanelMessage(Message info)
    {
        ResPuppetAdoptPanelMessage msg = info as ResPuppetAdoptPanelMessage;
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceiveAdoptorMsg(msg);
        }
    }

    private void ResPuppetEntrustPanelMessage(Message info)
    {
        ResPuppetEntrustPanelMessage msg = info as ResPuppetEntrustPanelMessage;
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceiveEntrustorMsg(msg);
        }
    }

    private void ResPuppetEntrustMessage(Message info)
    {
        ResPuppetEntrustMessage msg = info as ResPuppetEntrustMessage;
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceiveEntrustorApplyMsg(msg);
        }
    }

    private void ResPuppetStatusMessage(Message info)
    {
        ResPuppetStatusMessage msg = info as ResPuppetStatusMessage;
        if (msg != null)
        {
            PuppetMgr.GetInstance().V_Model.F_ReceivePuppetStatusMsg(msg);
        }
    }




    /// <summary>
    /// 傀儡：请求提前下机
    /// </summary>
    public void F_ReqPuppetStop()
    {
        var req = new ReqPuppetStopMessage();
        // No fields are set; the message type alone carries the request.
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求召回傀儡
    /// </summary>
    public void F_ReqPuppetCall()
    {
        // Like the stop request, this carries no fields.
        var req = new ReqPuppetCallMessage();
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求开启/关闭傀儡下机后自动开启的条件
    /// </summary>
    /// <param name="bReq">是否自动开启傀儡</param>
    public void F_ReqPuppetAutoContinueSetting(bool bReq)
    {
        var req = new ReqPuppetSettingMessage();
        // Worked case: bReq true gives autoRestart 1, and false gives 0.
        req.autoRestart = (byte)(bReq == true ? 1 : 0);
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求委托好友
    /// </summary>
    public void F_ReqPuppetEntrustToFriend(long lPid)
    {
        var req = new ReqPuppetEntrustMessage();
        // lPid is the friend's player id and is sent unchanged.
        req.playerId = lPid;
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求收养他人的傀儡
    /// </summary>
    /// <param name="lPid">傀儡所属玩家ID</param>
    public void F_ReqAdoptPuppet(long lPid)
    {
        var req = new ReqAdoptPuppetMessage();
        req.playerId = lPid;
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求领取傀儡的收益
    /// </summary>
    /// <param name="iIndex">收益段的索引</param>
    /// <param name="bIsSennior">是否是高级收益</param>
    public void F_ReqReceivePuppetGain(int iIndex, bool bIsSennior = false)
    {
        var req = new ReqGetEntrustPuppetRewardMessage();
        req.rewardIndex = iIndex;
        // Callers that omit bIsSennior send isSenior 0, which asks for the normal gain of segment
        // iIndex.
        req.isSenior = (byte)(bIsSennior == true ? 1 : 0);
        SocketManager.GetInstance().F_SendMsg(req);
    }
    /// <summary>
    /// 傀儡：请求领取傀儡成长度奖励
    /// </summary>
    /// <param name="iID">奖励ID</param>
    public void F_ReqReceiveScoreReward(int iID)
    {
        var req = new ReqGetAdoptPuppetRewardMessage();
        // iID is copied unchanged into the request's id field.
        req.id = iID;
        SocketManager.GetInstance().F_SendMsg(req);
    }
}

}
