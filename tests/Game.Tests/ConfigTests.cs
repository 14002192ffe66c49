/*
 * Each test writes tab-separated text tables into its own temporary folder. Load packs them into
 * cfg.bytes and loads that file through the shared CfgManager singleton, and the test then reads
 * the rows back through a holder or the manager. In every table the first line names each column
 * as name:type. Because CfgManager is shared, each test loads its own tables before reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MU.Data.Config;
using Xunit;

/// <summary>
/// Config tables: text tables packed by the GameServer stand-in's ConfigPacker, loaded through
/// CfgManager.loadCfg and read back through the table holders the game uses.
/// </summary>
public class ConfigTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder.
	/// </summary>
	private readonly string m_Dir;

	public ConfigTests()
	{
		// The "N" format gives 32 hex digits with no hyphens, so the folder name is a single path
		// segment.
		m_Dir = Path.Combine(Path.GetTempPath(), "cfgtests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(m_Dir, "tables"));
	}

	public void Dispose()
	{
		// The delete is recursive, so it removes the tables folder and cfg.bytes along with the
		// root folder.
		Directory.Delete(m_Dir, true);
	}

	private void Table(string name, params string[] lines)
	{
		// The file name without ".txt" is what the tests expect as the table name, such as
		// CSign.TableName for "q_sign".
		File.WriteAllLines(Path.Combine(m_Dir, "tables", name + ".txt"), lines);
	}

	/// <summary>Packs the tables written so far and loads them; true when the callback ran.</summary>
	private bool Load()
	{
		string file = Path.Combine(m_Dir, "cfg.bytes");
		ConfigPacker.Pack(Path.Combine(m_Dir, "tables"), file);
		bool loaded = false;
		// The result is true only when loadCfg runs the callback before it returns. A callback
		// that ran later would leave the result false.
		CfgManager.GetInstance().loadCfg(file, () => loaded = true);
		return loaded;
	}

	[Fact]
	public void PackedTableLoadsIntoTheRowsACreateRoleHolderReads()
	{
		Table("q_creat_role",
			"q_id:int\tq_job:str\tq_describe:str\tq_skill:str",
			"1\tDark Knight\tA warrior of close combat.\t1001;1002",
			"2\tDark Wizard\tA master of magic.\t2001;2002");
		Assert.True(Load());

		CCreateRoleDB db = new CCreateRoleDB();
		db.F_InitConfigInfo();

		CCreatRole wizard = db.F_GetRoleInfo(2);
		Assert.Equal("Dark Wizard", wizard.q_job);
		Assert.Equal("A master of magic.", wizard.q_describe);
		// q_skill is a str column, so "1001;1002" is kept whole and is not split.
		Assert.Equal("1001;1002", db.F_GetRoleInfo(1).q_skill);
		// Asking for an id that is not in the table returns null and does not throw.
		Assert.Null(db.F_GetRoleInfo(3));
	}

	[Fact]
	public void SignRangeLookupReadsInclusiveBoundsAndEmptyStrings()
	{
		Table("q_sign",
			"q_id:int\tq_reward_money:str\tq_reward:str\tq_reward_show:str\tq_vip:str\tq_signvip_icon:str\tq_pay:str\tq_date:int",
			"1\t100\t1_1\t\t\t\t\t1",
			"2\t200\t1_2\t\t\t\t\t2",
			"3\t300\t1_3\t\t\t\t\t3",
			"4\t400\t1_4\t\t\t\t\t4");
		Assert.True(Load());

		// Both bounds are inclusive: (2, 3) returns ids 2 and 3 and leaves out 1 and 4.
		List<CSign> signs = new CSignConfigDB().F_GetSignById(2, 3);

		Assert.Equal(new[] { 2, 3 }, signs.ConvertAll(s => s.q_id));
		Assert.Equal("200", signs[0].q_reward_money);
		// Empty fields between tabs read back as string.Empty, not null.
		Assert.Equal(string.Empty, signs[0].q_vip);
	}

	[Fact]
	public void ForeachStopsWhenTheCallbackReturnsTrue()
	{
		// Each row gives only q_id, so the packer must accept rows with fewer fields than the
		// header has.
		Table("q_sign",
			"q_id:int\tq_reward_money:str\tq_reward:str\tq_reward_show:str\tq_vip:str\tq_signvip_icon:str\tq_pay:str\tq_date:int",
			"1", "2", "3", "4");
		Assert.True(Load());

		List<int> seen = new List<int>();
		CfgManager.GetInstance().Foreach<CSign>(CSign.TableName, row =>
		{
			seen.Add(((CSign)row).q_id);
			// Returning true stops the loop: id 1 returns false, id 2 returns true, and id 3 is
			// never visited.
			return ((CSign)row).q_id == 2;
		});

		Assert.Equal(new[] { 1, 2 }, seen);
	}

	[Fact]
	public void StringKeyedTableIsKeyedByItsFirstColumn()
	{
		// Key part_type_level, as CItemConfigDB.F_GetEquipPurifyInfo builds it.
		Table("q_equip_promote",
			"q_part_type_level:str\tq_consume:str\tq_diamonds_tips:int\tq_fail_reduce:int\tq_stage:int\tq_success_client:int\tq_success_diamonds:int\tq_tips:int\tq_up:str\tq_up_client:str",
			"3_1_10\t1001_2\t0\t1\t2",
			"3_1_11\t1001_3\t0\t1\t3");
		Assert.True(Load());

		// With a str first column, the rows are keyed by that string. Rows give 5 of the 10
		// columns, so q_stage comes from the fifth field.
		Dictionary<string, CEquipPromote> rows = CfgManager.GetInstance().getAllCfgItems<string, CEquipPromote>(CEquipPromote.TableName);

		Assert.Equal(new[] { "3_1_10", "3_1_11" }, new List<string>(rows.Keys).ToArray());
		Assert.Equal(3, rows["3_1_11"].q_stage);
		Assert.Equal("1001_2", CfgManager.GetInstance().getCfgItemByKey<CEquipPromote>(CEquipPromote.TableName, "3_1_10").q_consume);
	}

	[Fact]
	public void TableMissingFromTheFileReadsAsEmpty()
	{
		// Only q_global is packed, so this load leaves no q_sign rows, whatever an earlier test
		// loaded.
		Table("q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t");
		Assert.True(Load());

		// Each accessor answers an absent table with an empty collection, null or 0 rather than
		// throwing.
		Assert.Empty(CfgManager.GetInstance().getAllCfgItems<int, CSign>(CSign.TableName));
		Assert.Empty(CfgManager.GetInstance().getAllCfgItems<CSign>(CSign.TableName));
		Assert.Null(CfgManager.GetInstance().getCfgItemByKey<CSign>(CSign.TableName, 1));
		Assert.Equal(0, CfgManager.GetInstance().getCfgCount(CSign.TableName));
		Assert.Empty(new CSignConfigDB().F_GetSignById(1, 10));
	}

	[Fact]
	public void MissingConfigFileKeepsTheLoadedTablesAndSkipsTheCallback()
	{
		Table("q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\tpool");
		Assert.True(Load());

		bool called = false;
		// A path that does not exist leaves the tables from the last load in place and does not
		// call the callback.
		CfgManager.GetInstance().loadCfg(Path.Combine(m_Dir, "absent.bytes"), () => called = true);

		Assert.False(called);
		Assert.Equal("pool", CfgManager.GetInstance().getCfgItemByKey<CGlobal>(CGlobal.TableName, 893).q_string_value);
	}

	[Fact]
	public void MagicHollowLayersFollowTheirGroupAndTheNextLayersDungeon()
	{
		string dungeonHeader = "q_dungeonid:int\tq_name:str\tq_type:int\tq_group:int\tq_map_id:int\tq_level_min:int\tq_level_max:int\tq_addit_condition:str\tq_alive_time:int\tq_complete:str\tq_complete_describe:str\tq_complete_target:str\tq_desc:str\tq_encourage:int\tq_encourage_num:str\tq_evaluate:str\tq_evaluate_desc:str\tq_finish_countdown:int\tq_manual_num:int\tq_need_item:str\tq_open_time:str\tq_raid_condition:str\tq_raid_level:int\tq_reward_show:str\tq_start_countdown:int\tq_team_type:int\tq_vip:int";
		// These rows fill only the first four columns. Dungeons 5001 and 5002 share q_group 7, and
		// 5003 is in group 8.
		Table("q_dungeon_base", dungeonHeader,
			"5001\tHollow 1\t35\t7", "5002\tHollow 2\t35\t7", "5003\tHollow 3\t35\t8", "6001\tSpirit\t16\t0");
		Table("q_miracleisland_base", "q_id:int\tq_groups:int\tq_typename:str\tq_typeid:int\tq_dungeonid:int\tq_goal:str\tq_rewards:str\tq_reward_show:str\tq_challenge:int",
			"1\t1\tfire\t1\t5001", "2\t1\tice\t2\t5002", "3\t2\twind\t1\t5003");
		Assert.True(Load());

		CDungeonConfigDB db = new CDungeonConfigDB();
		db.F_InitConfigInfo();

		// An argument of 2 is expected to return the island rows with q_groups 1 (ids 1 and 2). An
		// argument of 9 returns null, not an empty list.
		Assert.Equal(new[] { 1, 2 }, db.V_MagicHollowList(2).ConvertAll(i => i.q_id));
		Assert.Null(db.V_MagicHollowList(9));
		Assert.Equal(5002, db.F_GetNextDungeonCfg(5001).q_dungeonid);
		// 5002 is in group 7 and 5003 in group 8, so the next dungeon is not limited to the same
		// q_group. 5003 has no row after it, which gives null.
		Assert.Equal(5003, db.F_GetNextDungeonCfg(5002).q_dungeonid);
		Assert.Null(db.F_GetNextDungeonCfg(5003));
		// Only the q_group 7 rows are returned, in file order.
		Assert.Equal(new[] { 5001, 5002 }, db.F_GetAllGroupDungeonInfo(7).ConvertAll(d => d.q_dungeonid));
		Assert.Equal(6001, db.F_GetAllEudemonDungeonInfo()[0].q_dungeonid);
	}
}
