using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.eudemon;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Character growth classes written in the zero-error round: the new-artifact model fed by
	/// the server's fetish messages, the player-info parser the preview models use, and the
	/// eudemon decompose window's selection rule.
	/// </summary>
	[Collection("Engine")]
	public class GrowthZeroTests
	{
		[Fact]
		public void ArtifactUnlockFromServerOpensThatKindsSlot()
		{
			NewArtifactModel model = NewArtifactMgr.GetInstance().V_Model;
			// The server's full info (empty here) replaces what an earlier test left in the model.
			Deliver(new ResFetishInfoMessage());
			ResFetishUnlockMessage msg = new ResFetishUnlockMessage();
			msg.kind = 4;
			msg.unlock = 1;
			Deliver(msg);

			Assert.True(model.F_IsUnlock(4));
			Assert.True(model.unlockFetishs.Count >= 4);
			Assert.False(model.F_IsUnlock(0));

			msg.unlock = 0;
			Deliver(msg);
			Assert.False(model.F_IsUnlock(4));
		}

		[Fact]
		public void ArtifactRemovedByServerLeavesBagAndLosesNewMark()
		{
			NewArtifactModel model = NewArtifactMgr.GetInstance().V_Model;
			// The server's full info (empty here) replaces what an earlier test left in the model.
			Deliver(new ResFetishInfoMessage());
			model.F_AddNewBagArtifact(new List<CEquipItem> { new CEquipItem(9001L), new CEquipItem(9002L) }, true);
			Assert.True(model.F_IsNew(9001L));
			Assert.True(model.V_HasRedTip);

			ResFetishRemoveMessage msg = new ResFetishRemoveMessage();
			msg.removeIds.Add(9001L);
			Deliver(msg);

			Assert.DoesNotContain(model.fetishPack, e => e.V_ID == 9001L);
			Assert.Contains(model.fetishPack, e => e.V_ID == 9002L);
			Assert.False(model.F_IsNew(9001L));

			// Closing the panel clears the remaining new marks.
			model.F_RewmoveNewTip();
			Assert.False(model.F_IsNew(9002L));
			model.F_RemoveBagArtifact(new List<long> { 9002L });
		}

		[Fact]
		public void ArtifactBagCellsNeverFewerThanArtifacts()
		{
			NewArtifactModel model = new NewArtifactModel();
			Assert.Equal(NewArtifactModel.BAG_CELL_NUM, model.F_GetMaxArtifactBagNum());
			List<CEquipItem> many = new List<CEquipItem>();
			for (int i = 0; i < NewArtifactModel.BAG_CELL_NUM + 5; i++)
			{
				many.Add(new CEquipItem(100000L + i));
			}
			model.F_AddNewBagArtifact(many, false);
			Assert.Equal(NewArtifactModel.BAG_CELL_NUM + 5, model.F_GetMaxArtifactBagNum());
			Assert.False(model.F_IsNew(100000L));
		}

		[Fact]
		public void PlayerInfoParsesIntoDisplayPlayer()
		{
			Player player = new Player();
			PlayerInfo info = new PlayerInfo();
			info.job = 21;
			info.level = 150;
			info.name = "Preview";
			info.hp = 1;
			info.pkValue = 3;
			PropertyParse.ParseProperty(info, player);

			Assert.Equal(21, player.V_Job);
			Assert.Equal(150, player.V_Level);
			Assert.Equal("Preview", player.V_Name);
			// No max hp in the info: the hp is the max.
			Assert.Equal(1L, player.F_GetProperty(EM_Property.MAXHP));
			Assert.Equal(3L, player.F_GetProperty(EM_Property.PKVALUE));
		}

		private static CPackItem Essence(long id, string value, long num)
		{
			CItem cfg = new CItem();
			cfg.q_id = 7000 + (int)id;
			cfg.q_value = value;
			CPackItem item = new CPackItem(cfg);
			item.V_ID = id;
			item.V_Num = num;
			return item;
		}

		[Fact]
		public void DecomposeSelectionSumsRefineValueTimesStack()
		{
			GameObject go = new GameObject("WinEudemonDecompose");
			WinEudemonDecompose win = go.AddComponent<WinEudemonDecompose>();
			CPackItem a = Essence(1, "5", 3);
			CPackItem b = Essence(2, "10", 1);
			CPackItem bad = Essence(3, "x", 4);

			win.F_AddSelect(a);
			win.F_AddSelect(a);
			win.F_AddSelect(b);
			win.F_AddSelect(bad);
			Assert.Equal(3, win.V_SelectList.Count);
			// 5 x 3 + 10 x 1; a non-numeric refine value adds nothing.
			Assert.Equal(25, win.F_GetSelectRefineVal());

			win.F_RemoveSelect(a);
			Assert.Equal(10, win.F_GetSelectRefineVal());
			Object.DestroyImmediate(go);
		}
	}
}
