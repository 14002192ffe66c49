namespace MU.Scence.Battle.Logic
{
	using Core.Net.Sockets;
	using MU.Data.Net;
	using MU.Define;

	/// <summary>
	/// Network side of sharing: the share state (720600) tells whether today's share reward is still open,
	/// the WeChat service answer (563002) whether the VIP service channel was granted. The SDK share itself
	/// goes through PhoneHelper; the reward is asked for with ReqArShareReward once the share is done.
	/// </summary>
	public class FaceBookNetLogic
	{
		public void F_Init()
		{
			MessagePool.GetInstance().F_Register(720600, typeof(ResArShareStateMessage), OnArShareState);
			MessagePool.GetInstance().F_Register(563002, typeof(ResGetWeixinMessage), OnGetWeixin);
		}

		/// <summary>State 0 = not shared yet today (the share button glows), otherwise shared / rewarded.</summary>
		private void OnArShareState(Message msg)
		{
			byte state = ((ResArShareStateMessage)msg).arShareState;
			FaceBookMgr.GetInstance().v_model.V_FaceBookShare = state == 0;
			ActivityMgr.GetInstance().V_Model.Refresh(EM_ActivityEvent.ARShareReward, state);
		}

		private void OnGetWeixin(Message msg)
		{
			FaceBookMgr.GetInstance().v_model.V_vipServiceChannel = ((ResGetWeixinMessage)msg).get != 0;
		}

		public void F_ReqArShareReward()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqArShareRewardMessage());
		}

		public void F_ReqGetWeixin(string number)
		{
			ReqGetWeixinMessage msg = new ReqGetWeixinMessage();
			msg.number = number;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
	}
}
