using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Base.Ring;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Character growth (jobs 31-40): server messages decoded and handled by the project's own
	/// NetLogics into their models, then the rules the growth windows rest on.
	/// </summary>
	public class GrowthTests
	{
		private static void Deliver(Message msg)
		{
			byte[] bytes = msg.write();
			Message decoded = MessagePool.GetInstance().F_GetMessage(msg.getId());
			decoded.read(bytes);
			MessagePool.GetInstance().F_SendHandler(msg.getId(), decoded);
		}

		private static HorcruxBean Relic(int id, int level)
		{
			HorcruxBean bean = new HorcruxBean();
			bean.id = id;
			bean.level = level;
			return bean;
		}

		[Fact]
		public void HorcruxPanelFromServerFillsModel()
		{
			HorcruxMgr.F_GetInstance();
			ResHorcruxPanelMessage msg = new ResHorcruxPanelMessage();
			msg.records.Add(Relic(7, 3));
			msg.coins.AddRange(new long[] { 10, 20, 30, 40 });
			Deliver(msg);

			HorcruxModel model = HorcruxMgr.F_GetInstance().V_model;
			Assert.Equal(3, model.F_GetHorcruxRecord(7).level);
			Assert.Equal(20, model.V_midIcionNum);
			Assert.Equal(40, model.V_extraCoinNum);
		}

		[Fact]
		public void HorcruxResolveAddsGainedCoinsAndUpgradeReplacesRecord()
		{
			HorcruxModel model = HorcruxMgr.F_GetInstance().V_model;
			model.UpdateIcion(new List<long> { 1, 2, 3, 4 });
			model.UpdateAddIcion(new List<int> { 5, 0, 1 });
			Assert.Equal(6, model.V_lowIcionNum);
			Assert.Equal(4, model.V_highIcionNum);
			Assert.Equal(4, model.V_extraCoinNum);

			model.F_UpdateServerInfo(Relic(9, 1));
			model.F_UpdateServerInfo(Relic(9, 2));
			Assert.Equal(2, model.F_GetHorcruxRecord(9).level);
			Assert.Null(model.F_GetHorcruxRecord(99));
		}

		[Fact]
		public void InvadeRingIsActiveOnlyAboveLevelZero()
		{
			RingInvadeData data = new RingInvadeData();
			data.F_Set(0, null, 6);
			Assert.False(data.V_IsActive);
			data.F_Refresh(2, new List<int> { 101, 102 });
			Assert.True(data.V_IsActive);
			Assert.Equal(2, data.V_SkillList.Count);
		}

		[Fact]
		public void HorcruxEnchantColourFollowsProgress()
		{
			HorcruxModel model = new HorcruxModel();
			Assert.Equal("[ffffff]", model.F_GetColorByProgress(0));
			Assert.Equal("[1eff00]", model.F_GetColorByProgress(30));
			Assert.Equal("[ff9600]", model.F_GetColorByProgress(100));
		}
	}
}
