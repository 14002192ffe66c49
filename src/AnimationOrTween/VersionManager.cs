/// <summary>
/// Works out which language version the running build uses and serves per-build settings read from
/// global config entries. Init parses the pid table in pidversion.txt, picks the row for the
/// hardware pid, applies the saved language or else the system language, and then runs InitConfig.
/// InitAfterLoad reads the download-related config lists, writes the language back through
/// V_LanguageId and clears the lazy caches. InitAfterLogin sends the chosen version name to the
/// server. The remaining lookups fill their static caches from global config on first use, and
/// refill them only while they are empty.
/// </summary>
public class VersionManager {
	public VersionManager() {}
	/// <summary>
	/// Stays none until InitCurVersion finds a table row for the current pid; the V_LanguageId
	/// setter also writes it.
	/// </summary>
	private static VersionType m_CurVersion = VersionType.none;
	/// <summary>
	/// Null when the pid has no row or Init has not run; V_GameName then gives an empty string,
	/// V_ResGid gives 0 and V_MixedLanguage gives false.
	/// </summary>
	private static PidVersion m_CurPidVersion = null;
	/// <summary>
	/// Keyed by pid; when pidversion.txt repeats a pid, only the first row is kept.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, PidVersion> m_PidVersionDic = new System.Collections.Generic.Dictionary<int, PidVersion>();
	private static System.Collections.Generic.List<int> m_AB3GLoadPidList = new System.Collections.Generic.List<int>();
	/// <summary>
	/// Phone string to match mode: true means the phone must equal the key exactly, false also
	/// accepts phones that merely contain the key.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, bool> m_WWWLoadPhone = new System.Collections.Generic.Dictionary<string, bool>();
	/// <summary>
	/// Lazy cache for GetAppId; InitAfterLoad clears it so the next call re-reads the freshly
	/// loaded config.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, string> m_AppIdList = new System.Collections.Generic.Dictionary<int, string>();
	private static System.Collections.Generic.List<int> m_ActivityIdList = new System.Collections.Generic.List<int>();
	private static string m_CurVersionName = string.Empty;
	private static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<MU.Define.EM_QFunction>> m_CloseFuntionList = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<MU.Define.EM_QFunction>>();
	/// <summary>
	/// Item id to event level, filled by the UseImportantItem branch of AddImportantEvent.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, int> m_ImportantItemList = new System.Collections.Generic.Dictionary<int, int>();
	/// <summary>
	/// Item id to event level, filled by the BuyImportantItem branch of AddImportantEvent.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, int> m_UseItemList = new System.Collections.Generic.Dictionary<int, int>();
	/// <summary>
	/// Distinct gid values from the pid table; InitPidVersion does not clear it, and its Contains
	/// check keeps reloads from adding duplicates.
	/// </summary>
	private static System.Collections.Generic.List<int> m_allGameid = new System.Collections.Generic.List<int>();
	public static VersionType V_CurVersion {
		get {
			return m_CurVersion;
		}
	}
	public static string V_GameName {
		get {
			if (m_CurPidVersion != null) {
				return m_CurPidVersion.V_GameName;
			}
			return string.Empty;
		}
	}
	public static string V_CurVersionName {
		get {
			// The value is cached once it is non-empty; if the file is missing or yields nothing,
			// the file is scanned again on every get.
			if (string.IsNullOrEmpty(m_CurVersionName)) {
				string configPath = UnityEngine.Application.dataPath + "/Resources/urlConfig.txt";
				configPath = configPath.Replace("\\", "/");
				if (System.IO.File.Exists(configPath)) {
					System.IO.StreamReader reader = new System.IO.StreamReader(configPath, System.Text.Encoding.UTF8);
					string line = reader.ReadLine();
					string areaSuffix = string.Empty;
					string version = string.Empty;
					while (line != null) {
						// Blank and "#" lines are skipped, and "BundleVersion=" lines are excluded
						// because they also contain "Version="; the last matching line wins. For
						// example "Version = english" becomes "english" once spaces are removed.
						if (line != string.Empty && !line.StartsWith("#") && line.IndexOf("Version=") >= 0 && line.IndexOf("BundleVersion=") < 0) {
							string trimmed = line.Replace(" ", string.Empty);
							version = trimmed.Replace("Version=", string.Empty);
						} else if (line != string.Empty && !line.StartsWith("#") && line.IndexOf("ResDownLoadURL=") >= 0) {
							if (line.Contains("ma_")) {
								areaSuffix = "_ma";
							} else if (line.Contains("yf_")) {
								areaSuffix = "_yf";
							} else if (line.Contains("eu_")) {
								areaSuffix = "_eu";
							} else if (line.Contains("we_")) {
								areaSuffix = "_we";
							}
						}
						line = reader.ReadLine();
					}
					reader.Close();
					// Without a Version line the result is just the suffix, or empty.
					m_CurVersionName = version + areaSuffix;
				}
			}
			return m_CurVersionName;
		}
		// Assigning a non-empty value bypasses the file scan entirely.
		set {
			m_CurVersionName = value;
		}
	}
	public static VersionType V_CurVersionType {
		get {
			if (m_CurVersion == VersionType.none) {
				// Any exception is only logged; the getter then returns whatever m_CurVersion
				// holds.
				try {
					InitPidVersion();
				} catch (System.Exception ex) {
					UnityEngine.Debug.LogError(ex.ToString());
				}
			}
			return m_CurVersion;
		}
	}
	public static int V_Pid {
		get {
			// Asked of PhoneHelper on every access, never cached here.
			return MU.Tool.PhoneHelper.GetInstance().F_GetHwPid();
		}
	}
	public static int V_ResGid {
		get {
			if (m_CurPidVersion != null) {
				return m_CurPidVersion.m_iGid;
			}
			return 0;
		}
	}
	public static bool V_LoadAB3G {
		get {
			// False until InitLoadAB3G has filled the list.
			return m_AB3GLoadPidList.Contains(V_Pid);
		}
	}
	public static int V_LanguageId {
		get {
			// One-based position in the pid's version list, for example index 0 gives 1; builds
			// with a single version always report 1.
			if (V_MixedLanguage) {
				return m_CurPidVersion.m_VersionIndex + 1;
			}
			return 1;
		}
		set {
			if (V_MixedLanguage) {
				// Ignored unless the build is mixed; otherwise it stores value - 1, switches
				// m_CurVersion, makes sure the resource directory exists, and saves the one-based
				// id as a string setting.
				m_CurPidVersion.m_VersionIndex = value - 1;
				m_CurVersion = m_CurPidVersion.V_Version;
				if (!System.IO.Directory.Exists(MU.Tool.PathHelper.GetInstance().V_PathRes)) {
					System.IO.Directory.CreateDirectory(MU.Tool.PathHelper.GetInstance().V_PathRes);
				}
				MU.Manager.DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(MU.Define.EM_SettingConstant.Language, string.Empty + (m_CurPidVersion.m_VersionIndex + 1));
				// The SDK gets "1" for chs, hongkong and taiwan and "2" for every other version.
				string sdkLanguage = "2";
				if (m_CurVersion == VersionType.chs || m_CurVersion == VersionType.hongkong || m_CurVersion == VersionType.taiwan) {
					sdkLanguage = "1";
				}
				MU.Tool.PhoneHelper.GetInstance().F_HwSDKSetLocalLanguage(sdkLanguage);
			}
		}
	}
	public static bool V_MixedLanguage {
		get {
			// Mixed only when more than one version name parsed for this pid.
			return m_CurPidVersion != null && m_CurPidVersion.m_VersionList.Count > 1;
		}
	}
	public static bool V_ForergnLanguage {
		get {
			return IsForergnLanguage(m_CurVersion);
		}
	}
	public static bool IsForergnLanguage(VersionType vt) {
		// none counts as not foreign.
		return vt != VersionType.none && vt != VersionType.chs && vt != VersionType.taiwan && vt != VersionType.hongkong;
	}
	public static System.Collections.Generic.List<int> F_GetAllGameid() {
		// Reloads the pid table while the list is empty; unlike Init, exceptions here are not
		// caught.
		if (m_allGameid.Count == 0) {
			InitPidVersion();
		}
		return m_allGameid;
	}
	/// <summary>
	/// Each step has its own try, so one failure does not skip the next; InitCurVersion relies on
	/// the table that InitPidVersion builds.
	/// </summary>
	public static void Init() {
		try {
			InitPidVersion();
		} catch (System.Exception ex) {
			UnityEngine.Debug.LogError(ex.ToString());
		}
		try {
			InitCurVersion();
		} catch (System.Exception ex) {
			UnityEngine.Debug.LogError(ex.ToString());
		}
		try {
			InitConfig();
		} catch (System.Exception ex) {
			UnityEngine.Debug.LogError(ex.ToString());
		}
	}
	/// <summary>
	/// No try here, so an exception stops the remaining steps; SaveLanguage persists the language
	/// and informs the SDK, and the two Clear calls force GetAppId and ShowGoToButton to re-read
	/// config.
	/// </summary>
	public static void InitAfterLoad() {
		InitConfig();
		TextManager.InitFont();
		InitLoadAB3G();
		InitWWWLoadPhone();
		SaveLanguage();
		ImageManager.InitImage();
		MU.Scence.Battle.FaceBookMgr.GetInstance();
		m_AppIdList.Clear();
		m_ActivityIdList.Clear();
	}
	public static void InitAfterLogin() {
		// Sends m_CurVersion's enum name, so login must come after the version is chosen.
		SendServerVersion();
		TextManager.InitCommonFont();
	}
	public static void InitConfig() {
		TextManager.InitReplaceSprite();
		TextManager.InitAdjustLabel();
		TextManager.InitAddLocalization();
	}
	public static string ChangeForergnLanguage(string str) {
		// Replaces only the full-width comma with an ASCII comma.
		return str.Replace("，", ",");
	}
	public static void InitLocalization() {
		// Tries a version folder first, then the bare name, then the asset manager; for version
		// english and path "Localization" it checks "english/Localization.txt", then
		// "Localization.txt", then asks the asset manager for "Localization".
		Localization.loadFunction = new Localization.LoadFunction((string path) => {
			byte[] bytes = null;
			string fileName = m_CurVersion + "/" + path + ".txt";
			string fullPath = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(fileName);
			if (!MU.Tool.PathHelper.GetInstance().F_CheckFileExists(fullPath)) {
				fileName = path + ".txt";
				fullPath = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(fileName);
			}
			if (MU.Tool.PathHelper.GetInstance().F_CheckFileExists(fullPath)) {
				try {
					bytes = System.IO.File.ReadAllBytes(fullPath);
				} catch {
					Core.Asset.AssetManager.GetInstance().F_GetAsset(path, new System.Action<UnityEngine.Object>((UnityEngine.Object go) => {
						UnityEngine.TextAsset textAsset = (UnityEngine.TextAsset)go;
						bytes = textAsset.bytes;
					}), false, true, false, false, false, false);
				}
			} else {
				fileName = path;
				Core.Asset.AssetManager.GetInstance().F_GetAsset(fileName, new System.Action<UnityEngine.Object>((UnityEngine.Object go) => {
					UnityEngine.TextAsset textAsset = (UnityEngine.TextAsset)go;
					bytes = textAsset.bytes;
				}), false, true, false, false, false, false);
			}
			// bytes holds whatever the callback has assigned by the time F_GetAsset returns, and
			// stays null if nothing assigned it.
			return bytes;
		});
		// The language name is always "Chinese"; the version is chosen by the loader's file path,
		// not by this key.
		Localization.language = "Chinese";
	}
	private static void InitPidVersion() {
		m_PidVersionDic.Clear();
		byte[] data = null;
		// A file under the resource path takes precedence over the built-in Resources asset
		// "pidversion".
		string filePath = MU.Tool.PathHelper.GetInstance().F_PathCombineRes("pidversion.txt");
		if (MU.Tool.PathHelper.GetInstance().F_CheckFileExists(filePath)) {
			data = System.IO.File.ReadAllBytes(filePath);
		} else {
			UnityEngine.TextAsset textAsset = (UnityEngine.TextAsset)UnityEngine.Resources.Load("pidversion");
			data = textAsset.bytes;
		}
		BetterList<string> rows = ConfigManager.ReadCSV(data);
		if (rows.size > 0) {
			// Row 0 is skipped as the header; columns are pid, ";"-separated version names,
			// ";"-separated display names and gid.
			for (int row = 1; row < rows.size; row++) {
				if (!string.IsNullOrEmpty(rows[row])) {
					string[] columns = rows[row].Split(new char[]{','});
					// A non-numeric pid throws, and so does a row with fewer than three columns,
					// which ends the parse.
					int pid = int.Parse(columns[0]);
					if (!m_PidVersionDic.ContainsKey(pid)) {
						PidVersion pidVersion = new PidVersion();
						pidVersion.m_iPid = pid;
						pidVersion.m_VersionIndex = 0;
						string[] versions = columns[1].Split(new char[]{';'});
						string[] names = columns[2].Split(new char[]{';'});
						for (int i = 0; i < versions.Length; i++) {
							try {
								// Enum.Parse is case-sensitive; a name that fails to parse is
								// logged and skipped.
								VersionType version = (VersionType)System.Enum.Parse(typeof(VersionType), versions[i]);
								pidVersion.m_VersionList.Add(version);
								pidVersion.m_NameList.Add(names[i]);
							} catch {
								Debuger.Log("找不到版本枚举:" + versions[i]);
							}
						}
						// The gid is read from column 3 only when the row has more than four
						// columns, so a four-column row gets the default 17.
						if (columns.Length > 4) {
							pidVersion.m_iGid = int.Parse(columns[3]);
						} else {
							pidVersion.m_iGid = 17;
						}
						if (!m_allGameid.Contains(pidVersion.m_iGid)) {
							m_allGameid.Add(pidVersion.m_iGid);
						}
						m_PidVersionDic.Add(pid, pidVersion);
					}
				}
			}
		}
	}
	private static void InitCurVersion() {
		// If the pid has no row, an error is logged and m_CurPidVersion keeps its earlier value.
		int pid = MU.Tool.PhoneHelper.GetInstance().F_GetHwPid();
		if (m_PidVersionDic.ContainsKey(pid)) {
			m_CurPidVersion = m_PidVersionDic[pid];
		} else {
			Debuger.LogError("找不到Pid为:" + pid + "的语言配置");
		}
		if (m_CurPidVersion != null) {
			int language = MU.Scence.Battle.SystemSettingMgr.GetInstance().F_GetIntSettingVal(MU.Define.EM_SettingConstant.Language);
			// A stored value of 0 lets the system language choose; any other value is used as the
			// one-based id that V_LanguageId saved.
			if (language == 0) {
				m_CurPidVersion.F_SetLanguageAndroid(MU.Tool.PhoneHelper.GetInstance().F_GetSystemCurLanguage());
			} else {
				m_CurPidVersion.m_VersionIndex = language - 1;
			}
			m_CurVersion = m_CurPidVersion.V_Version;
		}
	}
	private static void SaveLanguage() {
		// Reads and writes the same id so the setter persists it and pushes it to the SDK.
		int languageId = V_LanguageId;
		V_LanguageId = languageId;
	}
	private static void InitLoadAB3G() {
		m_AB3GLoadPidList.Clear();
		MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(768);
		if (config != null) {
			string value = config.q_string_value;
			if (!string.IsNullOrEmpty(value)) {
				// Every ";"-separated entry must be an integer, or int.Parse throws.
				string[] pids = value.Split(new char[]{';'});
				for (int i = 0; i < pids.Length; i++) {
					m_AB3GLoadPidList.Add(int.Parse(pids[i]));
				}
			}
		} else {
			Debuger.LogError("找不到3G下载Global配置:" + 768);
		}
	}
	private static void InitWWWLoadPhone() {
		m_WWWLoadPhone.Clear();
		MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(3001);
		if (config != null) {
			string value = config.q_string_value;
			if (!string.IsNullOrEmpty(value)) {
				string[] entries = value.Split(new char[]{';'});
				for (int i = 0; i < entries.Length; i++) {
					string[] parts = entries[i].Split(new char[]{'&'});
					bool exactMatch = true;
					// "model&0" allows substring matching; "model" or "model&1" requires an exact
					// match. A repeated key makes Add throw.
					if (parts.Length > 1 && int.Parse(parts[1]) == 0) {
						exactMatch = false;
					}
					m_WWWLoadPhone.Add(parts[0], exactMatch);
				}
			}
			string phone = MU.Tool.PhoneHelper.GetInstance().GetPhoneMsg();
			Debuger.Log("Phone:" + phone);
			// bFileLoad becomes false on an exact match or when the phone contains any key marked
			// for substring matching; otherwise it is left unchanged.
			if (m_WWWLoadPhone.ContainsKey(phone)) {
				Core.Asset.AssetManager.bFileLoad = false;
			} else {
				foreach (string key in m_WWWLoadPhone.Keys) {
					if (!m_WWWLoadPhone[key] && phone.Contains(key)) {
						Core.Asset.AssetManager.bFileLoad = false;
					}
				}
			}
			Debuger.Log("AssetManager.bFileLoad:" + Core.Asset.AssetManager.bFileLoad);
		} else {
			Debuger.LogError("找不到WWW下载的机型Global配置:" + 3001);
		}
	}
	public static string GetAppId() {
		// Entries look like "pid_appid", and the first entry for a pid wins; if the config is
		// missing the list stays empty and is re-read on each call.
		if (m_AppIdList.Count == 0) {
			MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(848);
			if (config != null && !string.IsNullOrEmpty(config.q_string_value)) {
				string[] entries = config.q_string_value.Split(new char[]{';'});
				for (int i = 0; i < entries.Length; i++) {
					string[] parts = entries[i].Split(new char[]{'_'});
					int pid = int.Parse(parts[0]);
					if (!m_AppIdList.ContainsKey(pid)) {
						m_AppIdList.Add(pid, parts[1]);
					}
				}
			}
		}
		// Falls back to the entry for pid 0, then to "0".
		if (m_AppIdList.ContainsKey(V_Pid)) {
			return m_AppIdList[V_Pid];
		}
		if (m_AppIdList.ContainsKey(0)) {
			return m_AppIdList[0];
		}
		return "0";
	}
	public static bool ShowGoToButton(int Id) {
		// Filled once from ";"-separated activity ids, without duplicates.
		if (m_ActivityIdList.Count == 0) {
			MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(3004);
			if (config != null && !string.IsNullOrEmpty(config.q_string_value)) {
				string[] ids = config.q_string_value.Split(new char[]{';'});
				for (int i = 0; i < ids.Length; i++) {
					int activityId = int.Parse(ids[i]);
					if (!m_ActivityIdList.Contains(activityId)) {
						m_ActivityIdList.Add(activityId);
					}
				}
			}
		}
		return m_ActivityIdList.Contains(Id);
	}
	public static string GetAppStoreUrl() {
		// Looks up a localization key made from the pid, for example "AppStoreUrl_5".
		return Localization.Get("AppStoreUrl_" + V_Pid);
	}
	private static void SendServerVersion() {
		MU.Data.Net.ReqChangeLanguageMessage message = new MU.Data.Net.ReqChangeLanguageMessage();
		message.language = m_CurVersion.ToString();
		Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
	}
	public static void AddImportantEvent(ImportantEvent et, params object[] args) {
		// Each handled event is sent as a fixed level; ClickRelicChest, ClickDiamonds,
		// FindTreasureOne, FindTreasureTen, RuneLotteryOne, RuneLotteryTen and GuildChat send
		// nothing.
		if (et == ImportantEvent.Recharge) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(10001);
		} else if (et == ImportantEvent.CreatRoleFinish) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(10002);
		} else if (et == ImportantEvent.BuyImportantItem) {
			if (m_UseItemList.Count == 0) {
				// Entries look like "itemId_level"; the GetGlobalConfig result is used without a
				// null check.
				string[] entries = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(90002).q_string_value.Split(new char[]{';'});
				for (int i = 0; i < entries.Length; i++) {
					string[] parts = entries[i].Split(new char[]{'_'});
					if (!m_UseItemList.ContainsKey(int.Parse(parts[0]))) {
						m_UseItemList.Add(int.Parse(parts[0]), int.Parse(parts[1]));
					}
				}
			}
			// args[0] must be a boxed int, or the cast throws.
			int itemId = (int)args[0];
			if (m_UseItemList.ContainsKey(itemId)) {
				MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(m_UseItemList[itemId]);
			}
		} else if (et == ImportantEvent.UseImportantItem) {
			if (m_ImportantItemList.Count == 0) {
				string[] entries = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(90001).q_string_value.Split(new char[]{';'});
				for (int i = 0; i < entries.Length; i++) {
					string[] parts = entries[i].Split(new char[]{'_'});
					if (!m_ImportantItemList.ContainsKey(int.Parse(parts[0]))) {
						m_ImportantItemList.Add(int.Parse(parts[0]), int.Parse(parts[1]));
					}
				}
			}
			int itemId = (int)args[0];
			if (m_ImportantItemList.ContainsKey(itemId)) {
				MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(m_ImportantItemList[itemId]);
			}
		} else if (et == ImportantEvent.Pray) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(20004);
		} else if (et == ImportantEvent.Purchase) {
			int baseLevel = 40001;
			// The level is 40001 plus the argument, for example 3 gives 40004.
			int level = (int)args[0] + baseLevel;
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(level);
		} else if (et == ImportantEvent.FindTreasure) {
			// The two booleans pick one of four levels: true/true gives 30002, true/false 30001,
			// false/true 30004 and false/false 30003.
			bool first = (bool)args[0];
			bool second = (bool)args[1];
			if (first) {
				if (second) {
					MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(30002);
				} else {
					MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(30001);
				}
			} else if (second) {
				MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(30004);
			} else {
				MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(30003);
			}
		} else if (et == ImportantEvent.WorldChat) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(50001);
		} else if (et == ImportantEvent.AllianceChat) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(50002);
		} else if (et == ImportantEvent.PrivateChat) {
			MU.Tool.PhoneHelper.GetInstance().F_AddEventLevel(50003);
		}
	}
	public static bool IsFuntionClose(MU.Define.EM_QFunction fun) {
		// Entries look like "pid:FunA_FunB"; each name must parse as an EM_QFunction, and only the
		// first entry for a pid is kept.
		if (m_CloseFuntionList.Count == 0) {
			MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8003);
			if (config != null && !string.IsNullOrEmpty(config.q_string_value)) {
				string[] entries = config.q_string_value.Split(new char[]{';'});
				for (int i = 0; i < entries.Length; i++) {
					int pid = int.Parse(entries[i].Split(new char[]{':'})[0]);
					string[] functionNames = entries[i].Split(new char[]{':'})[1].Split(new char[]{'_'});
					System.Collections.Generic.List<MU.Define.EM_QFunction> functions = new System.Collections.Generic.List<MU.Define.EM_QFunction>();
					for (int j = 0; j < functionNames.Length; j++) {
						functions.Add((MU.Define.EM_QFunction)System.Enum.Parse(typeof(MU.Define.EM_QFunction), functionNames[j]));
					}
					if (!m_CloseFuntionList.ContainsKey(pid)) {
						m_CloseFuntionList.Add(pid, functions);
					}
				}
			}
		}
		// True only if the current pid has a list and that list contains the function.
		return m_CloseFuntionList.ContainsKey(V_Pid) && m_CloseFuntionList[V_Pid].Contains(fun);
	}
	public static bool PlayFirstPlot() {
		MU.Data.Config.CGlobal config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8004);
		if (config != null) {
			// A missing config or a value of 0 or less means false.
			return config.q_int_value > 0;
		}
		return false;
	}
	private static void SetUrlLanguage(VersionType vType) {
		string configPath = UnityEngine.Application.dataPath + "/Resources/urlConfig.txt";
		configPath = configPath.Replace("\\", "/");
		if (System.IO.File.Exists(configPath)) {
			System.IO.StreamReader reader = new System.IO.StreamReader(configPath, System.Text.Encoding.UTF8);
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			string line = reader.ReadLine();
			while (line != null) {
				// Every active "Version=" line except BundleVersion is replaced with "Version="
				// plus the enum name, and all other lines are kept as they are.
				if (line != string.Empty && !line.StartsWith("#") && line.IndexOf("Version=") >= 0 && line.IndexOf("BundleVersion=") < 0) {
					line = "Version=" + vType.ToString();
				}
				lines.Add(line);
				line = reader.ReadLine();
			}
			reader.Close();
			System.IO.StreamWriter writer = new System.IO.StreamWriter(configPath, false);
			for (int i = 0; i < lines.Count; i++) {
				// Every line but the last gets a newline, so the file gains no trailing newline.
				if (i < lines.Count - 1) {
					writer.WriteLine(lines[i]);
				} else {
					writer.Write(lines[i]);
				}
			}
			writer.Close();
		}
	}
}
public enum AdjustOverflow {
	ShrinkContent,
	ClampContent,
	ResizeFreely,
	ResizeHeight,
}

public enum AreaType {
	taiwan,
	xinma,
	oumei,
	korea,
	yinfei,
	xiou,
}

public delegate void BoolDelegate(bool reach);
public enum ConnectionType {
	Connection,
	ModifyNode,
}

public enum FontType {
	STHeiti,
	HYChaoCuSongF,
	CTZongYiSF,
	MSTIFFHEIHK_ULTRABOLD,
}

public delegate void GameObjectDelegate(UnityEngine.GameObject g);
public delegate UnityEngine.Vector3[] GetNextTargetDelegate(Pathfinding.Path p, UnityEngine.Vector3 currentPosition);
public enum GraphDebugMode {
	Areas,
	G,
	H,
	F,
	Penalty,
	Connections,
	Tags,
}

public enum GraphUpdateThreading {
	UnityThread,
	SeparateThread,
	SeparateAndUnityInit,
}

public enum Heuristic {
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None,
}

public interface IRefresh {
	void F_Refresh(params object[] ps);
}
/// <summary>
/// Numbering starts at 1; AddImportantEvent handles only some of these members.
/// </summary>
public enum ImportantEvent {
	Recharge = 1,
	CreatRoleFinish,
	BuyImportantItem,
	UseImportantItem,
	FindTreasure,
	Purchase,
	Pray,
	ClickRelicChest,
	ClickDiamonds,
	FindTreasureOne,
	FindTreasureTen,
	RuneLotteryOne,
	RuneLotteryTen,
	WorldChat,
	GuildChat,
	AllianceChat,
	PrivateChat,
}

public delegate void IntDelegate(int val);
public delegate void ListVector2Delegate(System.Collections.Generic.List<UnityEngine.Vector2> l);
public delegate void NodeDelegate(Pathfinding.GraphNode node);
public delegate void OnGraphDelegate(Pathfinding.NavGraph graph);
public delegate void OnPathDelegate(Pathfinding.Path p);
public delegate void OnScanDelegate(AstarPath script);
public delegate void OnScanStatus(Pathfinding.Progress progress);
public enum PathCompleteState {
	NotCalculated,
	Error,
	Complete,
	Partial,
}

public enum PathLog {
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors,
}

public enum PathState {
	Created,
	PathQueue,
	Processing,
	ReturnQueue,
	Returned,
}


public delegate void QuaternionDelegate(UnityEngine.Quaternion quaternion);
/// <summary>
/// The explicit values are not in declaration order.
/// </summary>
enum RaidWinType{
	MaterialDungeon = 21,
	RoundDungeon = 27,
	EudemonDungeon = 16
}
/// <summary>
/// The negative values select the automatic modes; One to Eight follow None as 1 to 8.
/// </summary>
public enum ThreadCount {
	AutomaticLowLoad = -1,
	AutomaticHighLoad = -2,
	None = 0,
	One,
	Two,
	Three,
	Four,
	Five,
	Six,
	Seven,
	Eight,
}

public delegate void Vector2Delegate(UnityEngine.Vector2 v);
/// <summary>
/// Member names are parsed from pidversion.txt, used as localization folder names and sent to the
/// server, so renaming one changes all three; chs is 0 because none is -1.
/// </summary>
public enum VersionType {
	none = -1,
	chs,
	taiwan,
	hongkong,
	english,
	korea,
	vietnam,
	thailand,
	spain,
	portuguesa,
	german,
	french,
	turkey,
	russia,
	arabic,
}

public delegate void VoiceDelegate(long id, string val);
public delegate void VoidDelegate();
public delegate void WWWDelegate(UnityEngine.WWW val);
namespace AnimationOrTween {

/// <summary>
/// Reverse, Toggle and Forward map to -1, 0 and 1.
/// </summary>
public enum Direction {
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// Same -1, 0 and 1 pattern as Direction.
/// </summary>
public enum DisableCondition {
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

public enum EnableCondition {
	DoNothing,
	EnableThenPlay,
	IgnoreDisabledState,
}

public enum Trigger {
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}
}
namespace Core.MVC {
/// <summary>
/// Same fields as PerspectiveCameraData.
/// </summary>
public struct CameraData {
	public UnityEngine.GameObject cameraObject;
	public int index;
	public UnityEngine.Vector3 actorPos;
	public UnityEngine.Quaternion actorAng;
}
public struct PerspectiveCameraData {
	public UnityEngine.GameObject cameraObject;
	public int index;
	public UnityEngine.Vector3 actorPos;
	public UnityEngine.Quaternion actorAng;
}
}
namespace Core.Sound {
public enum AudioSourceRootType {
	BackGround,
	Environment,
	UI,
	Npc,
	Event,
	UserSkill,
	BossEvent,
	BeHit,
	ExtendEvent,
	NormalMonster,
	FootStep,
	MicroPhone,
}
}
namespace LitJson {

enum Condition {
	InArray,
	InObject,
	NotAProperty,
	Property,
	Value,
}

delegate void ExporterFunc (object obj, JsonWriter writer);

public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

/// <summary>
/// Combines the collection interfaces with typed getters and setters, so one wrapper can act as a
/// JSON array, object or scalar.
/// </summary>
public interface IJsonWrapper : System.Collections.IEnumerable, System.Collections.IList, System.Collections.ICollection, System.Collections.IDictionary, System.Collections.Specialized.IOrderedDictionary {
	bool IsArray { get; }
	bool IsBoolean { get; }
	bool IsDouble { get; }
	bool IsInt { get; }
	bool IsLong { get; }
	bool IsObject { get; }
	bool IsString { get; }
	bool GetBoolean ();
	double GetDouble ();
	int GetInt ();
	JsonType GetJsonType ();
	long GetLong ();
	string GetString ();
	void SetBoolean (bool val);
	void SetDouble (double val);
	void SetInt (int val);
	void SetJsonType (JsonType type);
	void SetLong (long val);
	void SetString (string val);
	string ToJson ();
	void ToJson (JsonWriter writer);
}
delegate object ImporterFunc (object input);

public delegate TValue ImporterFunc<TJson,TValue> (TJson input);

public enum JsonToken {
	None,
	ObjectStart,
	PropertyName,
	ObjectEnd,
	ArrayStart,
	ArrayEnd,
	Int,
	Long,
	Double,
	String,
	Boolean,
	Null,
}

public enum JsonType {
	None,
	Object,
	Array,
	String,
	Int,
	Long,
	Double,
	Boolean,
}

/// <summary>
/// Starting at 65536 puts every member above the char range, so a parser token and a char code cast
/// to int never share a value.
/// </summary>
internal enum ParserToken {
	None = 65536,
	Number,
	True,
	False,
	Null,
	CharSeq,
	Char,
	Text,
	Object,
	ObjectPrime,
	Pair,
	PairRest,
	Array,
	ArrayPrime,
	Value,
	ValueRest,
	String,
	End,
	Epsilon,
}

struct PropertyMetadata {
	public System.Reflection.MemberInfo Info;
	public bool IsField;
	public System.Type Type;
}

public delegate IJsonWrapper WrapperFactory ();
}
namespace MU.Common {

public interface IFilter {
	bool Filter(string fileName);
}
}
namespace MU.Define {
/// <summary>
/// Two values, 0 and 1.
/// </summary>
public enum AUTOFIGHT_TYPE{
	TYPE_POINT = 0x0,
	TYPE_RANGE = 0x1,
} 
public enum EM_ActionType{
	/// <summary>
	/// 待机 
	/// </summary>
	F_Idle,
	/// <summary>
	/// 走路
	/// </summary>
	F_Walk,
	/// <summary>
	/// 跑步
	/// </summary>
	F_Run,
	/// <summary>
	/// 飞行
	/// </summary>
	F_FlyMove,
	/// <summary>
	/// 飞行idle
	/// </summary>
	F_FlyIdle,
	/// <summary>
	/// 胡三跑动
	/// </summary>
	F_HsRun,
	/// <summary>
	/// 胡三idle
	/// </summary>
	F_HsIdle,
	/// <summary>
	/// 胡三死亡
	/// </summary>
	F_HsDead,
	/// <summary>
	/// 攻击
	/// </summary>
	F_Attack,
	/// <summary>
	/// 受击
	/// </summary>
	F_Hit,
}
public enum EM_ABType{
	/// <summary>
	/// 场景
	/// </summary>
	Scence,
	/// <summary>
	/// 基础界面
	/// </summary>
	BaseUI,
}
public enum EM_AccoutArr{
	/// <summary>
	/// 账户角色改变
	/// </summary>
	RoleListChange,
}
public enum EM_AchieveEventType{
	/// <summary>
	/// 收到玩家身上成就总体信息.
	/// </summary>
	AchieveTotalInfo = 0,
	/// <summary>
	/// 收到玩家身上单项成就信息.
	/// </summary>
	AchieveTypeInfo = 1,
	/// <summary>
	/// 领取成就奖励
	/// </summary>
	GetReward = 2,
}

/// <summary>
/// Values run from 0 in declaration order; each *_con member follows the four base actions.
/// </summary>
public enum EM_Action{
	skill = 0,
	idle,
	move,
	dead,
	skill_con,
	move_con,
	idle_con,
	dead_con
}
/// <summary>
/// None is the last member, so it takes the highest value rather than 0.
/// </summary>
public enum EM_ActionState{
	//攻击
	Attack,
	//站立idle
	StandIdle,
	//移动
	Move,
	//受创
	Hit,
	//我死了,尼玛
	Dead,
	//无定义状态
	None
}
}
