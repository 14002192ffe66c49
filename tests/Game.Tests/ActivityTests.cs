using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.FindTreasure;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Activities and PvP: server replies decoded from their wire bytes and handled by the project's own net
	/// logics into their models, then the rules the windows rest on.
	/// </summary>
	public class ActivityTests
	{
		/// <summary>Encodes msg as the server would, decodes it through MessagePool's registered type and runs the handler.</summary>
		private static void Deliver(Message msg)
		{
			byte[] bytes = msg.write();
			Message received = MessagePool.GetInstance().F_GetMessage(msg.getId());
			Assert.NotNull(received);
			received.read(bytes);
			MessagePool.GetInstance().F_SendHandler(msg.getId(), received);
		}

		[Fact]
		public void ActivityOpenReplyMarksTheActivityOpenInActivityModel()
		{
			ActivityMgr mgr = ActivityMgr.GetInstance();
			Deliver(new ResActivityOpenMessage { activityId = 10168, isOpen = true });
			Assert.True(mgr.V_Model.F_IsActivityOpen(10168));
			Deliver(new ResActivityOpenMessage { activityId = 10168, isOpen = false });
			Assert.False(mgr.V_Model.F_IsActivityOpen(10168));
		}

		[Fact]
		public void UnknownActivityIsNotOpen()
		{
			Assert.False(ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(987654));
		}

		[Fact]
		public void BossInfoReplyFillsFollowListAndDeathTimesOfMonsterBossMgr()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			ResBossInfoMessage msg = new ResBossInfoMessage();
			msg.attentions.Add(2001);
			msg.logs.Add(new BossDeathLog { id = 2001, time = 5000 });
			msg.logs.Add(new BossDeathLog { id = 2002, time = 0 });
			Deliver(msg);
			Assert.Contains(2001, mgr.V_AttentionList);
			Assert.Equal(5000, mgr.V_BossDeadTimeDict[2001]);
			Assert.Equal(0, mgr.V_BossDeadTimeDict[2002]);
		}

		[Fact]
		public void BossInfoReplaysReplaceEarlierDeathTimes()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			ResBossInfoMessage first = new ResBossInfoMessage();
			first.logs.Add(new BossDeathLog { id = 3001, time = 10 });
			Deliver(first);
			ResBossInfoMessage second = new ResBossInfoMessage();
			second.logs.Add(new BossDeathLog { id = 3002, time = 20 });
			Deliver(second);
			Assert.False(mgr.V_BossDeadTimeDict.ContainsKey(3001));
			Assert.Equal(20, mgr.V_BossDeadTimeDict[3002]);
		}

		[Fact]
		public void FindTreasureResultListsStorageItemsBeforeMailItems()
		{
			FindTreasureMgr mgr = FindTreasureMgr.GetInstance();
			ResFindTreasureMessage msg = new ResFindTreasureMessage();
			msg.score = 30;
			msg.storageItems.Add(new ItemInfo { itemModelId = 1001, num = 1 });
			msg.mailItems.Add(new ItemInfo { itemModelId = 1002, num = 2 });
			Deliver(msg);
			List<ItemInfo> items = mgr.v_model.V_FindTreasureItemList;
			Assert.Equal(2, items.Count);
			Assert.Equal(1001, items[0].itemModelId);
			Assert.Equal(1002, items[1].itemModelId);
			Assert.Equal(30, mgr.v_model.V_iGetScore);
		}

		[Fact]
		public void DropLogInsertOutsideTheListAppends()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			mgr.F_SetBossDropList(new List<CBossDropInfo> { new CBossDropInfo { V_Log = "a" } });
			mgr.F_InsertBossDropLog(5, new CBossDropInfo { V_Log = "b" });
			mgr.F_InsertBossDropLog(-1, new CBossDropInfo { V_Log = "c" });
			Assert.Equal(new[] { "a", "b", "c" }, mgr.V_DropListLogs.ConvertAll(l => l.V_Log).ToArray());
		}

		[Fact]
		public void SincereWordsButtonPassFlagsUseTheSameBitAsTheyAreRead()
		{
			var logic = BattleMgr.GetInstance().V_SincereWordsNetLogic;
			logic.ResetAllButtonState();
			logic.SetButtonPass(2, true);
			Assert.True(logic.IsButtonPass(2));
			Assert.False(logic.IsButtonPass(1));
			logic.IsCanvassClick = true;
			Assert.True(logic.IsCanvassClick);
			logic.ResetAllButtonState();
			Assert.False(logic.IsButtonPass(2));
		}

		[Fact]
		public void SweepIsRefusedInsideADungeon()
		{
			DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.DungeonRound;
			try
			{
				Assert.False(DungeonMgr.GetInstance().V_NetLogic.F_IsCanRaid(10005));
			}
			finally
			{
				DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.None;
			}
		}
	}
}
