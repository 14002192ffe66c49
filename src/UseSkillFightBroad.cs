/*
 * Collects the targets of a server skill-use broadcast as ID and death-flag pairs, either
 * converted from message entries or added one at a time.
 */
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.Data;
using MU.Define;
using MU.StateMachine;
//服务器推送的使用技能通知单条目标的
public  class FightTagetsInfo
{
	public long TagetsId = 0;
	public bool IsDead = false;
	public FightTagetsInfo(long pId, bool pIsDead)
	{
		TagetsId = pId;
		IsDead = pIsDead;
	}
}

public class UseSkillFightBroad
{

	public List<FightTagetsInfo> V_Tagets = new List<FightTagetsInfo>();

	public void F_SetTagetsInfo(List<FightBroadInfo> pMsgInfo)
	{
		for (int i = 0; i < pMsgInfo.Count; i++)
		{
			// A die value of 1 marks the target dead, any other value alive; entries are appended
			// and never cleared here.
			FightTagetsInfo pInfo = new FightTagetsInfo(pMsgInfo[i].targetId, pMsgInfo[i].die == 1);
			V_Tagets.Add(pInfo);
		}
	}

	public void F_AddTagetsInfo(long pTagetId, bool pIsDead)
	{
		FightTagetsInfo pInfo = new FightTagetsInfo(pTagetId, pIsDead);
		V_Tagets.Add(pInfo);
	}

}
