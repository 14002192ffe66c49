// Parts that sat beside the holder their code switches, so the placeholder showed them: the wardrobe's
// locked-outfit cover, the rune chart's info view and change button. Each is saved hidden and shows where its code
// shows it.
using System;
using System.Linq;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.rune;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WardrobeRuneSwallowPartsTests : IDisposable
	{
		public void Dispose()
		{
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
		}

		private static bool Shows(Component pRoot, string pPath)
		{
			Transform t = pRoot.transform.Find(pPath);
			Assert.NotNull(t);
			return t.gameObject.activeInHierarchy;
		}

		// The wardrobe opens on the player's model without the locked-outfit cover; a locked outfit touched (a copy of
		// q_fashion_attribute locking the Crimson Robe, outfit 101) shows the cover instead of the model.
		[Fact]
		public void TheWardrobeShowsTheLockCoverOnlyForALockedOutfit()
		{
			string[] locked = Shipped("q_fashion_attribute").Select(l => l.StartsWith("101\t0\t") ? "101\t1\t" + l.Substring(6) : l).ToArray();
			LoadTables(Shipped("q_global"), Shipped("q_item"), locked, Shipped("q_fashion_wardrobe"), Shipped("q_systemsetting"), Shipped("q_system_screen"), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(11701);
			FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.Armor;
			BaseWindow win = Open<BaseWindow>(EM_WinType.FashionStorage);
			try
			{
				Assert.True(Shows(win, "m_showTexture"));
				Assert.False(Shows(win, "m_PlayerLockTexture") || Shows(win, "m_LockLabel"));

				Transform crimson = win.transform.Find("m_scrollList/m_Grid").GetComponentsInChildren<UILabel>().First(l => l.text == "Crimson Robe").transform.parent;
				UICamera.Notify(crimson.gameObject, "OnClick", null);
				Frames(2);
				Assert.True(Shows(win, "m_PlayerLockTexture") && Shows(win, "m_LockLabel"));
				Assert.False(Shows(win, "m_showTexture"));
			}
			finally
			{
				Close(EM_WinType.FashionStorage);
			}
		}

		// The rune chart before a slot is chosen shows the no-rune tip and the embed button, not the rune info or the
		// change button; slot 1's Fire rune chosen shows its info and the change button instead.
		[Fact]
		public void TheRuneChartShowsTheRuneInfoOnlyForAChosenRune()
		{
			WinRune win = GrowthWindowTests.RunePage(11702);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/";
			try
			{
				Assert.True(Shows(win, PAGE + "m_InfoTipObj") && Shows(win, PAGE + "m_EmbedBtnObj"));
				Assert.False(Shows(win, PAGE + "m_InfoView") || Shows(win, PAGE + "m_ChangeBtnObj"));

				Click(win, PAGE + "m_PosTransList/pos1/m_EmbedItemPrefab(Clone)");
				Assert.True(Shows(win, PAGE + "m_InfoView") && Shows(win, PAGE + "m_ChangeBtnObj"));
				Assert.Contains("Rune of Fire", Text(win, PAGE + "m_InfoView/m_NameLabel"));
				Assert.False(Shows(win, PAGE + "m_InfoTipObj") || Shows(win, PAGE + "m_EmbedBtnObj"));
			}
			finally
			{
				Close(EM_WinType.WinRune);
			}
		}
	}
}
