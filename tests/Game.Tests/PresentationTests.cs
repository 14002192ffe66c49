using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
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
		// A plot's window loads over a few frames, and one still loading would open after the skip and
		// stay, hiding the tips of later tests: it is let in and closed with the plot.
		for (int i = 0; i < 30 && Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) == null; i++)
		{
			EnterFrameManager.GetInstance().F_Update();
			EngineLoop.RunFrame();
		}
		PlotManager.GetInstance().F_Skip();
		Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.PlotMainUI);
		// The plot's window, closed with it, goes at the end of a frame (not in the next test's frames).
		EngineLoop.RunFrame();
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

	// The plot editor's timed dialogue shows each line's portrait on its speaker's side: the NPC
	// picture its icon names (TextureAtlas holds it for the side's texture), turned when the line's flip says so.
	[Fact]
	public void PlotEditorHeadShowsEachLinesPortraitTurnedAsTheLineSays()
	{
		GameObject go = new GameObject("PlotEditorHead");
		try
		{
			PlotEditorHead head = go.AddComponent<PlotEditorHead>();
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			foreach (string name in new[] { "m_ChatName_L", "m_ChatText_L", "m_ChatIcon_L", "m_ChatName_R", "m_ChatText_R", "m_ChatIcon_R", "m_DownBorder", "m_NextChat" })
			{
				GameObject child = new GameObject(name);
				child.transform.parent = go.transform;
				object widget = name.StartsWith("m_ChatIcon") ? child.AddComponent<UITexture>() : name.StartsWith("m_Chat") ? child.AddComponent<UILabel>() : child;
				typeof(PlotEditorHead).GetField(name, flags).SetValue(head, widget);
			}
			MU.Tool.TextureAtlas atlas = MU.Tool.TextureAtlas.GetInstance();

			head.F_Init(null, new[] { true, false }, new[] { 5f, 5f }, new[] { "Lia", "Bram" }, new[] { "Welcome.", "Well met." }, new[] { "npc_lia", "npc_bram" }, new[] { false, true }, null, null);
			Assert.Equal(1, atlas.F_GetRef("Icons/npcbust/npc_lia"));
			Assert.Equal(UIBasicSprite.Flip.Nothing, go.transform.Find("m_ChatIcon_L").GetComponent<UITexture>().flip);
			head.F_NextChat();
			Assert.Equal(1, atlas.F_GetRef("Icons/npcbust/npc_bram"));
			Assert.Equal(UIBasicSprite.Flip.Horizontally, go.transform.Find("m_ChatIcon_R").GetComponent<UITexture>().flip);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	// A setting kept on the server is sent as ReqChangeSetting 511217 with every saved value.
	[Fact]
	public void ASettingChangeIsSentAsReqChangeSetting()
	{
		ReqChangeSettingMessage got = Game.Tests.Support.Sent<ReqChangeSettingMessage>(511217,
			() => DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.NewSkill, "1001"));
		Assert.Contains("NewSkill=1001", got.setting.Split('\n'));
	}

	// The store rating prompt: a good moment that asks at once (a rune drawn, as the rune lottery's
	// result window reports it) shows it; the player's "later" on the phone's dialog (its answer through
	// PhoneMsgReceiver, "0") holds it off for a day, and once the player has rated ("1") it never comes again.
	[Fact]
	public void TheRatingPromptWaitsADayAfterLaterAndNeverComesAfterRating()
	{
		// Role settings are kept per player: the rating state needs a logged-in player id, who
		// enters with GameEnter's view manager in place (on the first scene's root, kept across map loads).
		Game.Tests.Support.Scene();
		ResMyPlayerInfoMessage me = new ResMyPlayerInfoMessage();
		me.personId = 4242;
		me.name = "hero";
		MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_InitMyPlayerInfo(me);
		SystemSettingMgrReset();
		int now = MU.Scence.Battle.BattleMgr.V_ServerTime;
		GameObject go = new GameObject("PhoneMsgReceiver");
		try
		{
			go.AddComponent<MU.Tool.PhoneMsgReceiver>();
			AppEvaluateMgr rating = AppEvaluateMgr.GetInstance();
			Assert.True(rating.F_EvaluteApp(EM_AppEvaluateType.GetRune));
			go.SendMessage("CloseAlertView", "0");
			Assert.False(rating.F_EvaluteApp(EM_AppEvaluateType.GetRune));

			MU.Scence.Battle.BattleMgr.V_ServerTime = now + AppEvaluateModel.NEXT_NOTICE_SECONDS;
			Assert.True(rating.F_EvaluteApp(EM_AppEvaluateType.GetRune));
			go.SendMessage("CloseAlertView", "1");
			MU.Scence.Battle.BattleMgr.V_ServerTime = now + 2 * AppEvaluateModel.NEXT_NOTICE_SECONDS;
			Assert.False(rating.F_EvaluteApp(EM_AppEvaluateType.GetRune));
		}
		finally
		{
			MU.Scence.Battle.BattleMgr.V_ServerTime = now;
			SystemSettingMgrReset();
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	private static void SystemSettingMgrReset()
	{
		MU.Scence.Battle.SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AppIsEvaluate, false);
		MU.Scence.Battle.SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppNextNoticeTime, 0);
	}

	// Reminders whose paid time has run out read as off, whatever their switches say.
	[Fact]
	public void LapsedRemindersReadOff()
	{
		int now = MU.Scence.Battle.BattleMgr.V_ServerTime;
		Game.Tests.Support.Deliver(ReminderSettings(now, 1, 1));
		MU.Scence.Battle.Model.SystemSettingModel model = MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model;
		Assert.True(model.V_TimeLost);
		Assert.False(model.F_GetRemindState(301));

		Game.Tests.Support.Deliver(ReminderSettings(now + 60, 0, 1));
		Assert.True(model.V_TimeLost);
		Assert.False(model.F_GetRemindState(302));
	}

	private static ResSystemSetMessage ReminderSettings(int overdue, int open, byte guildWar)
	{
		ResSystemSetMessage res = new ResSystemSetMessage { privateSet = open, overdueTime = overdue, shunDisturb = "22:00;07:30" };
		res.activity.Add(new Setting { type = 301, value = 1 });
		res.activity.Add(new Setting { type = 302, value = guildWar });
		res.boss.Add(new Setting { type = 401, value = 1 });
		return res;
	}

	// The server-kept values (ResChangeSetting 511219) replace the local ones as a whole.
	[Fact]
	public void ServerKeptSettingsReplaceTheLocalOnes()
	{
		Game.Tests.Support.Deliver(new ResChangeSettingMessage { setting = "NewSkill=7\nSVIPTip=True\nbroken" });
		Assert.Equal("7", DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.NewSkill));
		Assert.Equal("True", DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.SVIPTip));

		Game.Tests.Support.Deliver(new ResChangeSettingMessage { setting = "SVIPTip=False" });
		Assert.Equal(string.Empty, DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.NewSkill));
		Assert.Equal("False", DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.SVIPTip));
	}

	// Phone verification goes out as ReqImproveData 103214 with the number; ResImproveData 103215
	// says verified (3, with the number) and later claimed (2, the number kept).
	[Fact]
	public void PhoneVerificationIsSentAsImproveDataAndItsResultReachesTheUser()
	{
		ReqImproveDataMessage sent = Game.Tests.Support.Sent<ReqImproveDataMessage>(103214,
			() => MU.Scence.Battle.SystemSettingMgr.GetInstance().V_NetLogic.F_ReqMobileAttestation("13800138000"));
		Assert.Equal("13800138000", sent.phone);

		var user = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
		List<object[]> told = new List<object[]>();
		Core.MVC.Notifier.StandardDelegate onResult = args => told.Add(args);
		user.AddEventHandlerEx(EM_PlayerEvent.AttestationResultChange, onResult);
		try
		{
			Game.Tests.Support.Deliver(new ResImproveDataMessage { result = 3, phone = "13800138000" });
			Assert.Equal(3, user.V_AttestationResult);
			Assert.Equal("13800138000", user.V_AttestationPhone);

			Game.Tests.Support.Deliver(new ResImproveDataMessage { result = 2, phone = "" });
			Assert.Equal(2, user.V_AttestationResult);
			Assert.Equal("13800138000", user.V_AttestationPhone);
		}
		finally
		{
			user.RemoveEventHandleEx(EM_PlayerEvent.AttestationResultChange, onResult);
		}
		Assert.Equal(2, told.Count);
	}

	// Tools: ConfigManager.ReadCSV drops blank lines and control bytes before a line and turns an escaped
	// "\n" into a line break; the last line needs no line end.
	[Fact]
	public void ReadCsvKeepsTextLinesAndTurnsEscapedBreaksIntoNewlines()
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes("id,text\r\n\r\n1,line\\ntwo\n\t2,zwei");
		BetterList<string> lines = ConfigManager.ReadCSV(bytes);
		Assert.Equal(3, lines.size);
		Assert.Equal("id,text", lines[0]);
		Assert.Equal("1,line\ntwo", lines[1]);
		Assert.Equal("2,zwei", lines[2]);
		Assert.Equal(0, ConfigManager.ReadCSV(null).size);
	}

	// Tools: the GUID upgrade table written by SaveUpgradeGUID reads back keyed by the new or the old GUID;
	// of two rows with one key the first is kept.
	[Fact]
	public void UpgradeGuidTableRoundTripsKeyedByNewOrOldGuid()
	{
		string file = Path.Combine(m_Dir, "VersionTool", "Csv", "UpgradeGUID.csv");
		Dictionary<int, UpgradeGUID> table = new Dictionary<int, UpgradeGUID>();
		table[10] = new UpgradeGUID { m_iNewGUID = 10, m_iOldGUID = 1, m_bAutoAdd = true };
		table[11] = new UpgradeGUID { m_iNewGUID = 11, m_iOldGUID = 1, m_bAutoAdd = false };
		ConfigManager.SaveUpgradeGUID(table, file);

		Dictionary<int, UpgradeGUID> byNew = new Dictionary<int, UpgradeGUID>();
		ConfigManager.ReadUpgradeGUID(byNew, file, true);
		Assert.Equal(new[] { 10, 11 }, new List<int>(byNew.Keys).ToArray());
		Assert.True(byNew[10].m_bAutoAdd);
		Assert.False(byNew[11].m_bAutoAdd);

		Dictionary<int, UpgradeGUID> byOld = new Dictionary<int, UpgradeGUID>();
		ConfigManager.ReadUpgradeGUID(byOld, file, false);
		Assert.Single(byOld);
		Assert.Equal(10, byOld[1].m_iNewGUID);
	}

	// Tools (MapEdit): monster points snap to the 0.5 grid and export as CSV rows in id order under the
	// column header, with the editor's map id.
	[Fact]
	public void MonsterPointsExportAsCsvRowsInIdOrderOnTheGrid()
	{
		GameObject editor = new GameObject("MonsterRefresh");
		GameObject template = new GameObject("MonsterPoint");
		try
		{
			template.AddComponent<MU.MapEdit.MonsterRefreshPoint>();
			MU.MapEdit.MonsterRefresh refresh = editor.AddComponent<MU.MapEdit.MonsterRefresh>();
			typeof(MU.MapEdit.MonsterRefresh).GetField("mPointPrefab", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(refresh, template);
			refresh.mapID = 100001;
			refresh.AddMonsterPoint(new Vector3(1.2f, 3f, 2.7f));
			refresh.AddMonsterPoint(new Vector3(-0.8f, 0f, 10f));
			string file = Path.Combine(m_Dir, "MapEdit", "q_monster_coord.csv");
			refresh.SaveToCSV(file);

			List<string[]> rows = MU.MapEdit.CSVHelper.Instance().ReadCSV(file);
			Assert.Equal(3, rows.Count);
			Assert.Equal(new[] { "q_id", "q_mapid", "q_monster_num", "q_monster_model", "q_x", "q_z", "q_radius", "q_patrol_time", "q_patrol_pro", "q_whether_display", "q_relive", "q_attack" }, rows[0]);
			int first = int.Parse(rows[1][0]);
			Assert.Equal(first + 1, int.Parse(rows[2][0]));
			Assert.Equal("100001", rows[1][1]);
			Assert.Equal(new[] { "2", "5" }, new[] { rows[1][4], rows[1][5] });
			Assert.Equal(new[] { "-2", "20" }, new[] { rows[2][4], rows[2][5] });
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(editor);
			UnityEngine.Object.DestroyImmediate(template);
		}
	}

	// Tools (MapEdit): block points export one "id|map|radius|x|z|type" line each, with the editor's map id;
	// a removed point is gone.
	[Fact]
	public void BlockPointsExportOneLineEachAndARemovedPointIsGone()
	{
		GameObject editor = new GameObject("MapBlockRefresh");
		GameObject safe = new GameObject("SafeBlock");
		GameObject neutral = new GameObject("NeutralBlock");
		try
		{
			MU.MapEdit.MapBlockRefresh refresh = editor.AddComponent<MU.MapEdit.MapBlockRefresh>();
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			typeof(MU.MapEdit.MapBlockRefresh).GetField("safeBlockPrefab", flags).SetValue(refresh, safe);
			typeof(MU.MapEdit.MapBlockRefresh).GetField("neutralityBlockPrefab", flags).SetValue(refresh, neutral);
			refresh.mapId = 100001;
			refresh.AddSafeBlock(new Vector3(1.3f, 0f, 0.2f));
			refresh.AddNeutralityBlock(new Vector3(2f, 0f, 2.4f));
			refresh.AddSafeBlock(new Vector3(5f, 0f, 5f));
			string file = Path.Combine(m_Dir, "MapEdit", "block.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			refresh.Save(file);
			string[] lines = File.ReadAllLines(file);
			Assert.Equal(3, lines.Length);
			string[] a = lines[0].Split('|');
			string[] b = lines[1].Split('|');
			Assert.Equal(new[] { "100001", "3", "0", "1" }, new[] { a[1], a[3], a[4], a[5] });
			Assert.Equal(new[] { "100001", "4", "5", "2" }, new[] { b[1], b[3], b[4], b[5] });

			refresh.RemovePoint(int.Parse(a[0]));
			refresh.Save(file);
			lines = File.ReadAllLines(file);
			Assert.Equal(2, lines.Length);
			Assert.Equal(b[0], lines[0].Split('|')[0]);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(editor);
			UnityEngine.Object.DestroyImmediate(safe);
			UnityEngine.Object.DestroyImmediate(neutral);
		}
	}

	// The QR code QcodeTool draws (ZXing.Net, black modules on white) reads back as the text it
	// was made from; the same text and size give the same texture again.
	[Fact]
	public void QrCodeTextureDecodesBackToItsText()
	{
		const string url = "https://share.example/invite?role=10001&server=1";
		Texture2D tex = QcodeTool.F_CreateQRCodeTexture(url, 200, 200);
		byte[] gray = new byte[200 * 200];
		for (int y = 0; y < 200; y++)
		{
			for (int x = 0; x < 200; x++)
			{
				gray[y * 200 + x] = tex.GetPixel(x, y).r > 0.5f ? (byte)255 : (byte)0;
			}
		}
		ZXing.BinaryBitmap bitmap = new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(new ZXing.RGBLuminanceSource(gray, 200, 200, ZXing.RGBLuminanceSource.BitmapFormat.Gray8)));
		ZXing.Result read = new ZXing.QrCode.QRCodeReader().decode(bitmap);
		Assert.NotNull(read);
		Assert.Equal(url, read.Text);
		Assert.Same(tex, QcodeTool.F_CreateQRCodeTexture(url, 200, 200));
		Assert.NotSame(tex, QcodeTool.F_CreateQRCodeTexture(url, 100, 100));
	}

	// WeChat share: the SDK's callback "0" (shared) asks the server for the share reward
	// (ReqShareAr 720601) through the receiver the native side calls by method name.
	[Fact]
	public void ASuccessfulWeChatShareAsksForTheShareReward()
	{
		GameObject go = new GameObject("PhoneMsgReceiver");
		try
		{
			go.AddComponent<MU.Tool.PhoneMsgReceiver>();
			// A cancelled share (-2) asks for nothing; the shared one asks once.
			List<int> sent = Game.Tests.Support.SentIds(() =>
			{
				go.SendMessage("OnReceiveShareToWXCallBack", "-2");
				go.SendMessage("OnReceiveShareToWXCallBack", "0");
			});
			Assert.Equal(new List<int> { 720601 }, sent);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	// Camera effects: ChangeFOV on the camera narrows the field of view of a screen wider than 16:9 by the
	// excess width over its scale (2560x1080: 640 / 150), from the camera's starting view every frame;
	// a 16:9 screen keeps it.
	[Fact]
	public void ChangeFovNarrowsAWideScreenToTheSixteenByNineView()
	{
		GameObject go = new GameObject("PlotCamera");
		int width = Screen.width;
		int height = Screen.height;
		try
		{
			Camera cam = go.AddComponent<Camera>();
			cam.fieldOfView = 60f;
			go.AddComponent<ChangeFOV>();
			EngineLoop.RunFrame();
			Assert.Equal(60f, cam.fieldOfView, 3);

			Screen.SetResolution(2560, 1080, true);
			EngineLoop.RunFrame();
			EngineLoop.RunFrame();
			Assert.Equal(60f - 640f / 150f, cam.fieldOfView, 2);
		}
		finally
		{
			Screen.SetResolution(width, height, false);
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	// A GM command with a "{0}" takes the GM window's input text, and the input is emptied after it
	// is sent as GmCommand 200201.
	[Fact]
	public void AGmCommandWithAPlaceholderTakesTheInputText()
	{
		Game.Tests.Support.LoadTables(new[] { "q_gm_function", "q_id:int\tq_button_function:str\tq_button_name:str\tq_page_id:int",
			"1\t&additem {0}\tAdd item\t2" });
		GameObject go = new GameObject("m_CommonUseWin");
		try
		{
			GMCommonUseSubWin page = go.AddComponent<GMCommonUseSubWin>();
			UIInput input = new GameObject("m_Input").AddComponent<UIInput>();
			input.transform.parent = go.transform;
			typeof(GMCommonUseSubWin).GetField("m_Input", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, input);
			input.value = "1001 5";
			GmCommandMessage sent = Game.Tests.Support.Sent<GmCommandMessage>(200201, () => page.OnClickGmBtn(1));
			Assert.Equal("&additem 1001 5", sent.command);
			Assert.Equal(string.Empty, input.value);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	// Sound: a click on a button plays the UI sound its sprite names (q_uisound) under the sound root.
	[Fact]
	public void ButtonClickPlaysTheUiSoundOfItsSprite()
	{
		Game.Tests.Support.LoadTables(new[] { "q_sound", "q_id:int\tq_path:str\tq_loop:int\tq_volume_acquiescent:int\tq_time:int\tq_replace_level:int\tq_limit:int\tq_thineffect:int\tq_volume:int",
				"602\tui/click\t0\t100\t0\t0\t0\t0\t0" },
			new[] { "q_uisound", "q_id:int\tq_spriteid:str\tq_soundid:int", "1\tbtn_common\t602" },
			new[] { "q_systemsetting", "q_id:int\tq_name:str\tq_kind:int\tq_value:int\tq_on:int\tq_hot:int\tq_circle:str\tq_time:str",
				(int)EM_RoleSettingType.SoundOpen + "\tSound\t1\t0\t1" });
		DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
		DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
		DBMgr.GetInstance().V_SoundConfigDB.F_UnLoadNoUseConfigInfo();
		DBMgr.GetInstance().V_SoundConfigDB.F_InitConfigInfo();
		GameObject root = new GameObject("SoundTestRoot");
		GameObject button = new GameObject("m_Btn");
		// A fresh sound manager: an earlier test's UI layer root and UI sources are gone with its sound root.
		System.Reflection.FieldInfo instance = typeof(Core.Sound.SoundManager).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		instance.SetValue(null, null);
		try
		{
			Core.Sound.SoundManager.GetInstance().F_CreatSoundList(root.transform);
			button.AddComponent<UISprite>().spriteName = "btn_common";
			button.AddComponent<UIButton>().tweenTarget = button;
			EngineLoop.RunFrame();
			UICamera.Notify(button, "OnClick", null);
			for (int i = 0; i < 12; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				EngineLoop.RunFrame();
			}
			Core.Sound.SoundSource playing = null;
			foreach (Core.Sound.SoundSource source in root.GetComponentsInChildren<Core.Sound.SoundSource>())
			{
				if (source.V_Clip != null) playing = source;
			}
			Assert.NotNull(playing);
			Assert.Equal("click", playing.V_Clip.name);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(root);
			UnityEngine.Object.DestroyImmediate(button);
			instance.SetValue(null, null);
		}
	}

	// Camera effects: the plot's shake cue on the camera bobs it up and down by its margin while the cue
	// plays (three waves over the cue: a quarter wave in, it is at the top) and puts it back at the end.
	[Fact]
	public void PlotShakeMovesTheCameraAndPutsItBack()
	{
		GameObject go = new GameObject("plot");
		try
		{
			PlotRoot root = go.AddComponent<PlotRoot>();
			GameObject cam = new GameObject("PlotCamera");
			cam.AddComponent<Camera>();
			cam.transform.parent = go.transform;
			cam.transform.localPosition = new Vector3(1f, 5f, -3f);
			PlotShake shake = cam.AddComponent<PlotShake>();
			shake.v_StartTime = 0f;
			shake.v_EndTime = 1.5f;
			root.F_Init(false);
			root.F_Play();

			root.F_Tick(0.125f);
			Assert.Equal(5.3f, cam.transform.localPosition.y, 3);
			root.F_Tick(0.25f);
			Assert.Equal(4.7f, cam.transform.localPosition.y, 3);
			root.F_Tick(1.5f);
			Assert.Equal(new Vector3(1f, 5f, -3f), cam.transform.localPosition);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	// Camera effects: a shake only cuts into one still playing when its level (the name's last digit) is
	// higher; once the playing one is over any shake starts.
	[Fact]
	public void AShakeInterruptsAPlayingOneOnlyWithAHigherLevel()
	{
		GameObject go = new GameObject("ShakeCamera");
		try
		{
			Animator anim = go.AddComponent<Animator>();
			anim.SetBool("shake1", true);
			anim.SetBool("shake2", true);
			anim.SetBool("shake3", true);
			CameraShake shake = go.AddComponent<CameraShake>();
			shake.F_SetAnimator(anim);

			shake.F_StartShake("shake2");
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("shake2"));
			shake.F_StartShake("shake1");
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("shake2"));
			shake.F_StartShake("shake3");
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("shake3"));

			anim.Update(1f);
			shake.F_StartShake("shake1");
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("shake1"));
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}
}
