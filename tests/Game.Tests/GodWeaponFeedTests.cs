// The ring window's god-weapon tab (PanelDiamond) fed and released through its placeholder: the material slots are
// an array of plain entries (UIMaterialItem) that the placeholder fills from the prefab's lines.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GodWeaponFeedTests
	{
		private const string PANEL = "m_TabBtnList/m_AllTabBtn/Diamond/TabPanelObj/";


		private static void Click(Component win, string path)
		{
			UICamera.Notify(win.transform.Find(path).gameObject, "OnClick", null);
			Frames(2);
		}

		// The tab shows the server's weapons (700321): the sealed weapon it opens on (type 2) with its exp toward the
		// seal's release; it is fed the selected slot's Spirit Stone (720430); once the server fills its seal (700320)
		// the same button releases it (720431).
		[Fact]
		public void GodWeaponIsFedFromItsMaterialSlotAndThenReleased()
		{
			// The ring window opens on the rings of the player's race (q_ring).
			LoadTables(Shipped("q_diamond_quality"), Shipped("q_item"), Shipped("q_ring"));
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DiamondConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_BattleExpConfigDB.F_InitConfigInfo();
			EnterAs(7260);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900006, itemModelId = 7001, gridId = 1, num = 3 });
			Deliver(bag);
			ResTreasureDiamondMessage weapons = new ResTreasureDiamondMessage();
			foreach (int exp in new[] { 0, 0, 40, 0 })
			{
				weapons.rings.Add(new TreasureDiamondInfo { exp = exp });
			}
			Deliver(weapons);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing);
			Frames(6);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRing);
			Click(win, "m_TabBtnList/m_AllTabBtn/Diamond/TabBtn");
			Frames(4);
			Assert.True(win.transform.Find(PANEL.TrimEnd('/')).gameObject.activeSelf);
			Assert.Equal("40/100", win.transform.Find(PANEL + "m_progress").GetComponent<UILabel>().text);
			Assert.Equal("40%", win.transform.Find(PANEL + "m_unlockProgLabel").GetComponent<UILabel>().text);
			Assert.Equal("3", win.transform.Find(PANEL + "m_materialItems/0/num").GetComponent<UILabel>().text);

			ReqTreasureDiamondBaptizeMessage feed = Sent<ReqTreasureDiamondBaptizeMessage>(720430, () =>
			{
				Click(win, PANEL + "m_materialItems/0/btn");
				Click(win, PANEL + "m_funcBtn");
			});
			Assert.Equal(2, feed.type);
			Assert.Equal(7001, feed.itemModelId);

			Deliver(new ResTreasureDiamondBaptizeMessage { type = 2, ringInfo = new TreasureDiamondInfo { exp = 100 } });
			Frames(2);
			Assert.Equal("100/100", win.transform.Find(PANEL + "m_progress").GetComponent<UILabel>().text);
			ReqTreasureDiamondRemoveSealMessage release = Sent<ReqTreasureDiamondRemoveSealMessage>(720431, () => Click(win, PANEL + "m_funcBtn"));
			Assert.Equal(2, release.type);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinRing);
			Frames(2);
		}
	}
}
