/*
 * Handles the ring find-host activity. After F_InitEvent registers the reply, each
 * ResRingFindHostMessage passes its step and granted reward ids to RingMgr's activity data.
 * F_ReqGetReward asks the server for one reward by id.
 */
using MU.Data.Net;
using Core.Net.Sockets;

namespace MU.Scence.Battle.Logic
{
	public class RingActivityNetLogic
	{
		public RingActivityNetLogic( )
		{
            
		}

        public void F_InitEvent() {
            MessagePool.GetInstance().F_Register(736161, typeof(ResRingFindHostMessage), F_ResRingActivity);
        }


        private void F_ResRingActivity(Message pInfo) {
            ResRingFindHostMessage _info = pInfo as ResRingFindHostMessage;
            MU.Ring.RingMgr.GetInstance().v_ringactivity.F_SetGainRewardRing(_info.step,_info.rewardIds);
        }

        public void F_ReqGetReward(int ringactivityid)
        {
          ReqRingFindHostGetRewardMessage _msg = new ReqRingFindHostGetRewardMessage();
          // The caller's activity id is sent as the rewardId field.
          _msg.rewardId = ringactivityid;
          SocketManager.GetInstance().F_SendMsg(_msg);
        }
	}
}
