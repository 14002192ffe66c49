using System;
using System.Collections.Generic;
using System.IO;
using Core.Net.Sockets;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Items and trade (jobs 10-15): server messages decoded and handled by the project's own
	/// NetLogics into BagModel / StoreModel, then the rules the windows rest on.
	/// </summary>
	public class ItemsTests
	{
		private const string ITEM_HEADER = "q_id:int\tq_name:str\tq_type:int\tq_level:int\tq_add_type:int\tq_bind:int\tq_buff:str\tq_describe:str\tq_drop_model:str\tq_drop_music:int\tq_effective_time:int\tq_effict_type:str\tq_effict_value:str\tq_equip_effect:str\tq_equip_resource:str\tq_equip_steplv:int\tq_equipshow_value:str\tq_is_precious:str\tq_item_icon:str\tq_item_limit:str\tq_job_limit:str\tq_kind:int\tq_max:int\tq_max_promote:str\tq_max_strength:int\tq_quality_lv:int\tq_remarkable_score:str\tq_score:int\tq_sell_price:int\tq_set_uniquelevel:int\tq_stars_score:str\tq_strength_type:int\tq_third_type:int\tq_value:str";

		/// <summary>The item table (1001 equipment, 1002 a plain item) loaded through CfgManager into DBMgr's item table holder.</summary>
		private static void LoadItemTable()
		{
			string dir = Path.Combine(Path.GetTempPath(), "itemstests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string pad = new string('\t', 31);
				File.WriteAllLines(Path.Combine(dir, "q_item.txt"), new[] { ITEM_HEADER,
					"1001\tSword\t" + (int)EM_ItemType.Equip + pad,
					"1002\tApple\t0" + pad });
				string file = Path.Combine(dir, "cfg.bytes");
				ConfigPacker.Pack(dir, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		/// <summary>Encodes a message the way the server sends it and hands it to its registered handler.</summary>
		private static void Deliver(Message msg)
		{
			byte[] bytes = msg.write();
			Message decoded = MessagePool.GetInstance().F_GetMessage(msg.getId());
			decoded.read(bytes);
			MessagePool.GetInstance().F_SendHandler(msg.getId(), decoded);
		}

		private static ItemInfo Item(long id, int model, int grid, long num)
		{
			ItemInfo info = new ItemInfo();
			info.itemId = id;
			info.itemModelId = model;
			info.gridId = grid;
			info.num = num;
			return info;
		}

		[Fact]
		public void BagListFromServerFillsBagModel()
		{
			LoadItemTable();
			BagModel model = BagMgr.GetInstance().V_BagModel;
			ResItemInfosMessage msg = new ResItemInfosMessage();
			msg.cellNum = 30;
			msg.items.Add(Item(11, 1001, 1, 5));
			msg.items.Add(Item(12, 1002, 2, 1));
			Deliver(msg);

			Assert.Equal(30, model.F_GetCellNum());
			Assert.Equal(2, model.F_GetAllPackInfo().Count);
			Assert.Equal(28, model.F_GetPackSpace());
			Assert.Equal(1, model.F_GetGridById(11));
			Assert.IsType<CEquipItem>(model.F_GetPackItem(11L));
			Assert.IsType<CPackItem>(model.F_GetPackItem(12L));
		}

		[Fact]
		public void ItemRemovedFromServerLeavesTheBag()
		{
			LoadItemTable();
			BagModel model = BagMgr.GetInstance().V_BagModel;
			ResItemInfosMessage list = new ResItemInfosMessage();
			list.cellNum = 10;
			list.items.Add(Item(21, 1001, 3, 2));
			Deliver(list);

			ResItemRemoveMessage remove = new ResItemRemoveMessage();
			remove.itemId = 21;
			Deliver(remove);

			Assert.Null(model.F_GetPackItem(21L));
			Assert.Equal(10, model.F_GetPackSpace());
		}

		[Fact]
		public void GoldCheckRefusesACostAboveTheGold()
		{
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 100);
			BagModel model = BagMgr.GetInstance().V_BagModel;
			Assert.True(model.F_ChechGoldEnough(100));
			Assert.False(model.F_ChechGoldEnough(101));
		}
	}
}
