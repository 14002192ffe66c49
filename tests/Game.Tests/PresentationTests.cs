using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using MU.AppEvaluate;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Effect;
using MU.Manager;
using MU.Scence.Plot;
using UnityEngine;
using Xunit;

/// <summary>
/// Presentation and tools: the map plot started by its map's config and run by PlotManager, the plot
/// clock of PlotRoot, the settings sent to the server, and the rules they rest on.
/// </summary>
[Collection("Presentation")]
public class PresentationTests : IDisposable
{
	private readonly string m_Dir;

	public PresentationTests()
	{
		m_Dir = Path.Combine(Path.GetTempPath(), "presentation-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(m_Dir, "tables"));
	}

	public void Dispose()
	{
		PlotManager.GetInstance().F_Skip();
		Directory.Delete(m_Dir, true);
	}

	private void Table(string name, params string[] lines)
	{
		File.WriteAllLines(Path.Combine(m_Dir, "tables", name + ".txt"), lines);
	}

	private const string DIRECTOR_HEADER = "q_id:int\tq_director:int\tq_mapid:int\tq_implement_num:int\tq_director_type:int\tq_director_trigger:str\tq_cartoon_camera:str\tq_fight_camera:str\tq_fight_position:str\tq_fight_number:int\tq_fight_endkey:str\tq_task_complete:int\tq_end_director:int\tq_start_black:int\tq_end_black:int\tq_skill_type:str\tq_ring_function:int\tq_ring_start:int\tq_half_dead:int\tq_transfer_mapid:int\tq_pause:int\tq_settlement:str\tq_object_information:str\tq_global:int\tq_waiting:int";

	// One fight step per row: id, director, implement order, monsters to kill, transfer map.
	private static string Step(int id, int director, int order, int kills, int transferMap)
	{
		return id + "\t" + director + "\t1\t" + order + "\t2\t\t\t\t\t" + kills + "\t\t0\t0\t0\t0\t\t0\t0\t0\t" + transferMap + "\t0\t\t\t0\t0";
	}

	private void LoadConfig()
	{
		Table("q_map",
			"q_id:int\tq_is_compatible:int\tq_map_height:int\tq_map_min_level:int\tq_map_name:str\tq_map_pk:int\tq_map_plot:int\tq_map_prefabs:str\tq_map_ride:int\tq_map_width:int\tq_map_zones:int\tq_mapresid:str\tq_vip:int\tq_cost_gold:str",
			"1\t0\t256\t1\tLorencia\t0\t0\t\t1\t256\t0\tmap_1\t0\t",
			"7\t0\t256\t1\tDevias\t0\t9001\t\t1\t256\t0\tmap_7\t0\t");
		Table("q_director", DIRECTOR_HEADER,
			Step(2, 9001, 2, 3, 0),
			Step(1, 9001, 1, 0, 0),
			Step(3, 9002, 1, 1, 100001));
		string file = Path.Combine(m_Dir, "cfg.bytes");
		ConfigPacker.Pack(Path.Combine(m_Dir, "tables"), file);
		bool loaded = false;
		CfgManager.GetInstance().loadCfg(file, () => loaded = true);
		Assert.True(loaded);
		DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
		DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
		DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
	}

	// Job 47: entering a map whose config names a plot starts that plot once the map has loaded.
	[Fact]
	public void MapPlotConfigStartsItsPlotThroughPlotManagerWhenTheMapHasLoaded()
	{
		LoadConfig();
		SceneMgr.GetInstance().F_SetCurrentMapId(7);
		Assert.Equal(9001, PlotManager.GetInstance().V_PlotConfig.v_LoadPlotId);
		Assert.False(PlotManager.GetInstance().V_InPlot);

		EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { 7 });

		Assert.True(PlotManager.GetInstance().V_InPlot);
		Assert.Equal(9001, PlotManager.GetInstance().V_CurrentPlotId);
	}

	[Fact]
	public void AMapWithoutPlotStartsNothing()
	{
		LoadConfig();
		SceneMgr.GetInstance().F_SetCurrentMapId(1);
		EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { 1 });
		Assert.False(PlotManager.GetInstance().V_InPlot);
	}

	[Fact]
	public void UnknownPlotIsRefusedAndASecondPlotWaitsForTheFirst()
	{
		LoadConfig();
		Assert.False(PlotManager.GetInstance().F_PlayPlot(12345));
		Assert.True(PlotManager.GetInstance().F_PlayPlot(9001));
		Assert.False(PlotManager.GetInstance().F_PlayPlot(9002));
		Assert.Equal(9001, PlotManager.GetInstance().V_CurrentPlotId);
	}

	[Fact]
	public void SkippingEndsThePlotAndClearsTheMapRequest()
	{
		LoadConfig();
		PlotManager.GetInstance().V_PlotConfig.F_MapLoad(9001);
		Assert.True(PlotManager.GetInstance().F_PlayPlot(9001));
		PlotManager.GetInstance().F_Skip();
		Assert.False(PlotManager.GetInstance().V_InPlot);
		Assert.Equal(0, PlotManager.GetInstance().V_PlotConfig.v_LoadPlotId);
		Assert.False(PlotManager.GetInstance().F_PlotPlaing());
	}

	[Fact]
	public void APlotEndingInAnotherMapIsTheChangeScenePlot()
	{
		LoadConfig();
		Assert.True(PlotManager.GetInstance().F_PlayPlot(9002));
		Assert.Equal(PlotManager.GetInstance().ChangeScenePlot, PlotManager.GetInstance().V_CurrentPlotId);
	}

	// Plot cue ordering: a cue plays inside its window, and one frame that jumps over a short cue still plays it.
	public class CountingEvent : IPlotEvent
	{
		public List<string> Log;
		public string Name;
		public override void F_Play() { base.F_Play(); Log.Add(Name + ":play"); }
		public override void F_Stop() { base.F_Stop(); Log.Add(Name + ":stop"); }
	}

	private static CountingEvent Cue(GameObject root, List<string> log, string name, float start, float end)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = root.transform;
		CountingEvent e = go.AddComponent<CountingEvent>();
		e.Log = log;
		e.Name = name;
		e.v_StartTime = start;
		e.v_EndTime = end;
		return e;
	}

	[Fact]
	public void PlotRootPlaysItsCuesInTimeOrderAndEndsAfterTheLast()
	{
		List<string> log = new List<string>();
		GameObject go = new GameObject("plot");
		PlotRoot root = go.AddComponent<PlotRoot>();
		Cue(go, log, "a", 0f, 1f);
		Cue(go, log, "b", 1.5f, 1.6f);
		Cue(go, log, "c", 2f, 3f);
		bool finished = false;
		root.V_OnFinish = () => finished = true;
		root.F_Init(false);
		root.F_Play();

		root.F_Tick(0.5f);
		Assert.Equal(new List<string> { "a:play" }, log);
		root.F_Tick(1.5f); // 2.0: jumps over b, which still plays once
		Assert.Equal(new List<string> { "a:play", "a:stop", "b:play", "c:play" }, log);
		Assert.False(finished);
		Assert.Equal(3f, root.V_TotalTime);
		root.F_Tick(1.1f);
		Assert.True(finished);
	}

	[Fact]
	public void APausedPlotClockStandsStillUntilItContinues()
	{
		List<string> log = new List<string>();
		GameObject go = new GameObject("plot");
		PlotRoot root = go.AddComponent<PlotRoot>();
		Cue(go, log, "a", 1f, 2f);
		root.F_Init(false);
		root.F_Play();
		root.F_Pause(true);
		root.F_Tick(5f);
		Assert.Equal(0f, root.V_CurTime);
		Assert.Empty(log);
		root.F_Pause(false);
		root.F_Tick(1.2f);
		Assert.Equal(new List<string> { "a:play" }, log);
	}

	[Fact]
	public void PlotColoursAreTheNguiTagsOfRedGreenAndYellow()
	{
		Assert.Equal("ff0000", PlotRoot.GetPlotColor(PlotColorType.Red));
		Assert.Equal("00ff00", PlotRoot.GetPlotColor(PlotColorType.Green));
		Assert.Equal("ffff00", PlotRoot.GetPlotColor(PlotColorType.Yellow));
	}

	[Fact]
	public void AnIconNpcChatIsABorderChat()
	{
		Assert.Equal(NpcChatType.Border, NpcChatType.Icon);
		Assert.NotEqual(NpcChatType.Border, NpcChatType.BlackWord);
	}

	// Job 45: a setting kept on the server is sent as ReqChangeSetting 511217 with every saved value.
	[Fact]
	public void ASettingChangeIsSentAsReqChangeSetting()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		try
		{
			SocketManager.GetInstance().F_InitSocketCon("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, false, true);
			TcpClient server = listener.AcceptTcpClient();
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!SocketManager.GetInstance().F_IsSocketConnect())
			{
				Assert.True(DateTime.Now < end, "timed out");
				EnterFrameManager.GetInstance().F_Update();
				Thread.Sleep(5);
			}

			DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.NewSkill, "1001");

			NetworkStream stream = server.GetStream();
			stream.ReadTimeout = 5000;
			int id;
			byte[] body;
			do
			{
				Assert.True(ByteSocket.F_ReadFrame(stream, out id, out body));
			}
			while (id != 511217);
			ReqChangeSettingMessage got = new ReqChangeSettingMessage();
			got.read(body);
			Assert.Contains("NewSkill=1001", got.setting.Split('\n'));
			server.Close();
		}
		finally
		{
			SocketManager.GetInstance().F_CloseSocketCon(false);
			listener.Stop();
		}
	}

	[Fact]
	public void TheRatingPromptComesOnTheTwentiethEquipmentAndNeverAfterRating()
	{
		// Role settings are kept per player: the rating state needs a logged-in player id, who
		// enters with GameEnter's view manager in place.
		if (MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr == null)
			MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr = new GameObject("AllViewMgr").AddComponent<MU.Scence.Battle.AllViewMgr>();
		ResMyPlayerInfoMessage me = new ResMyPlayerInfoMessage();
		me.personId = 4242;
		me.name = "hero";
		MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_InitMyPlayerInfo(me);
		AppEvaluateModel model = new AppEvaluateModel();
		SystemSettingMgrReset();
		for (int i = 1; i < 20; i++)
		{
			Assert.False(model.F_AddMoment(EM_AppEvaluateType.GetEquip));
		}
		Assert.True(model.F_AddMoment(EM_AppEvaluateType.GetEquip));
		Assert.Equal(0, model.F_GetCount(EM_AppEvaluateType.GetEquip));
		Assert.True(model.F_AddMoment(EM_AppEvaluateType.PlayerJob));

		MU.Scence.Battle.SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AppIsEvaluate, true);
		Assert.False(model.F_AddMoment(EM_AppEvaluateType.PlayerJob));
		SystemSettingMgrReset();
	}

	private static void SystemSettingMgrReset()
	{
		MU.Scence.Battle.SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AppIsEvaluate, false);
		MU.Scence.Battle.SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppNextNoticeTime, 0);
	}
}
