/*
 * Parses and writes XML version manifests as plain data objects. WebXmlConfig loads a remote
 * "verinfo" document into apk, dll, art bundle, game version, platform, per-version and per-gameid
 * config, and localization entries, and SaveXml writes the same shape back to disk. AbXmlConfig
 * does the same for a local "abinfo" list of incremental and current asset bundles, and
 * ApkXmlConfig only reads a "Root" document of bundle versions and copy paths. The first two
 * parsers log or swallow errors per section, so a bad section leaves its collection empty or
 * partial while other sections may still load; ApkXmlConfig lets exceptions reach its caller.
 * Several WebXmlConfig members read VersionManager.V_CurVersion at call time, so their result
 * follows that shared value rather than anything fixed at load.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MU.Tool;

// 远程配置信息
public class WebXmlConfig
{
    /// <summary>
    /// Every entry parsed from verinfo/dllinfo/dll, in document order; GetDllVerConfigByVer
    /// searches it.
    /// </summary>
    public List<DllVerConfig> V_DllList;
    /// <summary>
    /// The single top-level /verinfo/dll entry, kept apart from V_DllList and filled in the same
    /// try block.
    /// </summary>
    public DllVerConfig V_Dll;
    /// <summary>
    /// Filled from /verinfo/art; only the part of its path before the first '|' is kept.
    /// </summary>
    public AbVerConfig V_Ab;
    /// <summary>
    /// Filled from /verinfo/art80 the same way as V_Ab.
    /// </summary>
    public AbVerConfig V_Ab80;
    public List<ApkVerConfig> V_ApkList;
    public List<PlatConfig> V_PlatList;
    public GameVerConfig V_GameVer;
    /// <summary>
    /// key:版本类型，value：多语言
    /// </summary>
    public Dictionary<VersionType, MutilLanguageConfig> V_MultiLanguageDic;
    /// <summary>
    /// Keys come from VersionManager.F_GetAllGameid(); a key exists only when a matching "gid"
    /// element was present in the document.
    /// </summary>
    public Dictionary<int, MutilLanguageConfig> V_GameidVerDic;  //gameid:mutilanguage
    /// <summary>
    /// Resolves through V_MultiLanguageDic using the current VersionManager.V_CurVersion on every
    /// read; returns null and logs when that version has no entry or its entry is null, so callers
    /// must null-check.
    /// </summary>
    public ConfigVerConfig V_Config
    {
        get
        {
            if (V_MultiLanguageDic.ContainsKey(VersionManager.V_CurVersion) && V_MultiLanguageDic[VersionManager.V_CurVersion] != null)
            {
                return V_MultiLanguageDic[VersionManager.V_CurVersion].V_Config;
            }
            else
            {
                Debuger.LogError("-----获取不到当前版本配置数据-----");
                return null;
            }
        }
    }
    /// <summary>
    /// Same lookup as V_Config, but on a miss it logs and returns a new empty list, so callers can
    /// iterate without a null check; additions to that empty list are not stored anywhere.
    /// </summary>
    public List<ConfigVerConfig> V_ConfigList
    {
        get
        {
            if (V_MultiLanguageDic.ContainsKey(VersionManager.V_CurVersion) && V_MultiLanguageDic[VersionManager.V_CurVersion] != null)
            {
                return V_MultiLanguageDic[VersionManager.V_CurVersion].V_ConfigList;
            }
            else
            {
                Debuger.LogError("-----获取不到当前版本配置数据列表-----");
                return new List<ConfigVerConfig>();
            }
        }
    }

    /// <summary>
    /// Filled from verinfo/localizationinfo/localization.
    /// </summary>
    public List<LocalVerConfig> V_LocalizationList; //多语言化文件


    /// <summary>
    /// Every collection and holder object is created before parsing, so each field is non-null even
    /// when the XML fails to load. Sections are parsed in a fixed order, and most have their own
    /// try block.
    /// </summary>
    public WebXmlConfig(string xmlcontent)
    {

        V_DllList = new List<DllVerConfig>();
        V_Dll = new DllVerConfig();
        V_Ab = new AbVerConfig();
        V_Ab80 = new AbVerConfig();
        V_ApkList = new List<ApkVerConfig>();
        V_PlatList = new List<PlatConfig>();
        V_MultiLanguageDic = new Dictionary<VersionType, MutilLanguageConfig>();
        V_GameVer = new GameVerConfig();
        V_LocalizationList = new List<LocalVerConfig>();
        V_GameidVerDic = new Dictionary<int, MutilLanguageConfig>();
        try
        {
            XmlDocument xml = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external DTDs or entities referenced by
            // the content.
            xml.XmlResolver = null;
            // Malformed content throws here and goes to the outer catch, which leaves every field
            // at its empty default.
            xml.LoadXml(xmlcontent);
            try
            {
                // SelectNodes returns an empty list when nothing matches, so a missing apk section
                // adds nothing. A missing attribute or non-numeric size on item k throws, which
                // keeps items 0..k-1 and drops the rest.
                XmlNodeList apknodelist = xml.SelectNodes("verinfo/apk/apkitem");
                for (int i = 0; i < apknodelist.Count; i++)
                {
                    ApkVerConfig pApkVersion = new ApkVerConfig();
                    pApkVersion.V_ApkVersion = apknodelist[i].Attributes["apkversion"].Value;
                    pApkVersion.V_Path = apknodelist[i].Attributes["path"].Value;
                    pApkVersion.V_Size = Convert.ToInt64(apknodelist[i].Attributes["size"].Value);
                    pApkVersion.V_ApkVersionCode = Convert.ToInt32(apknodelist[i].Attributes["apkversioncode"].Value);
                    pApkVersion.V_TimeSt = apknodelist[i].Attributes["timest"].Value;
                    pApkVersion.V_Package = apknodelist[i].Attributes["package"].Value;
                    V_ApkList.Add(pApkVersion);
                }
            }
            catch
            {
                Debuger.LogError("网上版本文件解析失败 apk");
            }
            try
            {
                // The list and the single dll node below share one try, so a bad list entry also
                // leaves V_Dll unfilled. A missing /verinfo/dll makes dllnode null and throws on
                // the first attribute read.
                XmlNodeList dllnodelist = xml.SelectNodes("verinfo/dllinfo/dll");
                if (dllnodelist != null)
                {
                    for (int i = 0; i < dllnodelist.Count; i++)
                    {
                        DllVerConfig dll = new DllVerConfig();
                        var node = dllnodelist[i];
                        dll.V_VerSion = node.Attributes["version"].Value;
                        dll.V_Path = node.Attributes["path"].Value;
                        dll.V_Size = Convert.ToInt64(node.Attributes["size"].Value);
                        dll.V_TimeSt = node.Attributes["timest"].Value;
                        dll.V_Md5 = node.Attributes["dllmd5"].Value;
                        V_DllList.Add(dll);
                    }
                }
                XmlNode dllnode = xml.SelectSingleNode("/verinfo/dll");
                V_Dll.V_VerSion = dllnode.Attributes["version"].Value;
                V_Dll.V_Path = dllnode.Attributes["path"].Value;
                V_Dll.V_Size = Convert.ToInt64(dllnode.Attributes["size"].Value);
                V_Dll.V_TimeSt = dllnode.Attributes["timest"].Value;
                V_Dll.V_Md5 = dllnode.Attributes["dllmd5"].Value;
            }
            catch
            {
                Debuger.LogError("解析dll节点 出错");
            }
            // The art, art80 and gameVer reads are not in an inner try. A missing art or art80
            // node, or a bad "ver", jumps to the outer catch and skips every later section:
            // platforms, versions, gameids and localization.
            XmlNode abnode = xml.SelectSingleNode("/verinfo/art");
            V_Ab.V_Ver = Convert.ToInt32(abnode.Attributes["ver"].Value);
            // Keeps only the text before the first '|': "a.zip|b.zip" becomes "a.zip", and a value
            // with no '|' is kept whole.
            V_Ab.V_Path = abnode.Attributes["path"].Value.Split('|')[0];
            V_Ab.V_TimeSt = abnode.Attributes["timest"].Value;

            XmlNode ab80node = xml.SelectSingleNode("/verinfo/art80");
            V_Ab80.V_Ver = Convert.ToInt32(ab80node.Attributes["ver"].Value);
            V_Ab80.V_Path = ab80node.Attributes["path"].Value.Split('|')[0];
            V_Ab80.V_TimeSt = ab80node.Attributes["timest"].Value;
            XmlNode gamevernode = xml.SelectSingleNode("/verinfo/gameVer");
            // gameVer is optional. When present, "newver" is required and "compaver" falls back to
            // an empty string.
            if (gamevernode != null)
            {
                V_GameVer.V_newVer = gamevernode.Attributes["newver"].Value;
                XmlNode attr = gamevernode.Attributes.GetNamedItem("compaver");
                V_GameVer.V_compaVer = attr != null ? gamevernode.Attributes["compaver"].Value : string.Empty;
            }
            try
            {
                XmlNodeList platlist = xml.SelectNodes("verinfo/plat_list/plat_item");
                for (int i = 0; i < platlist.Count; i++)
                {
                    // "pid" must parse as an int; "gameid" is kept as a string and stored in
                    // PlatConfig.V_PlatForm.
                    int pid = Convert.ToInt32(platlist[i].Attributes["pid"].Value);
                    string gameid = platlist[i].Attributes["gameid"].Value;
                    PlatConfig plat = new PlatConfig(pid, gameid);
                    V_PlatList.Add(plat);
                }
            }
            catch
            {
                Debuger.LogError("网上版本文件解析失败 plat");
            }
            //读取多语言版本
            foreach (VersionType pv in Enum.GetValues(typeof(VersionType)))
            {
                // Each enum member's name is used as an element name, e.g. a member named X looks
                // up "/verinfo/X". Missing members are skipped, so the dictionary holds only the
                // versions present in the document.
                XmlNode ab = xml.SelectSingleNode("/verinfo/" + pv);
                if (ab != null)
                {
                    // The MutilLanguageConfig constructor swallows its own parse errors, so a
                    // partly bad version node still adds an entry.
                    MutilLanguageConfig config = new MutilLanguageConfig(ab);
                    V_MultiLanguageDic.Add(pv, config);
                }
            }
            //读取gameid
            List<int> gameidlist = VersionManager.F_GetAllGameid();
            for (int i = 0; i < gameidlist.Count; i++)
            {
                // The element name is "gid" plus the id in decimal, e.g. game id 12 looks up
                // "/verinfo/gid12".
                XmlNode ab = xml.SelectSingleNode("/verinfo/gid" + gameidlist[i]);
                if (ab != null)
                {
                    MutilLanguageConfig config = new MutilLanguageConfig(ab);
                    V_GameidVerDic.Add(gameidlist[i], config);
                }
            }
            //读取多语言配置
            try
            {
                // Entries are read like dll entries, but the checksum comes from the
                // "localizationmd5" attribute.
                XmlNodeList loczlist = xml.SelectNodes("verinfo/localizationinfo/localization");
                for (int i = 0; i < loczlist.Count; i++)
                {
                    LocalVerConfig localizationverconfig = new LocalVerConfig();
                    var node = loczlist[i];
                    localizationverconfig.V_VerSion = node.Attributes["version"].Value;
                    localizationverconfig.V_Path = node.Attributes["path"].Value;
                    localizationverconfig.V_Size = Convert.ToInt64(node.Attributes["size"].Value);
                    localizationverconfig.V_TimeSt = node.Attributes["timest"].Value;
					localizationverconfig.V_Md5 = node.Attributes["localizationmd5"].Value;
                    V_LocalizationList.Add(localizationverconfig);
                }
            }
            catch
            {
                Debuger.LogError("解析localization节点 出错");
            }

        }
        catch
        {
            Debuger.LogError("网上版本文件解析失败");
        }
    }

    /// <summary>
    /// Returns the whole entry for VersionManager.V_CurVersion, or null with a log line when the
    /// dictionary is null or lacks that key. Unlike V_Config, an entry stored as null is returned
    /// as null without logging.
    /// </summary>
    public MutilLanguageConfig F_GetCurMutiLanguage()
    {
        if (V_MultiLanguageDic != null && V_MultiLanguageDic.ContainsKey(VersionManager.V_CurVersion))
        {
            return V_MultiLanguageDic[VersionManager.V_CurVersion];
        }
        else
        {
            UnityEngine.Debug.LogError("-----获取不到当前版本配置数据-----:" + VersionManager.V_CurVersion);
            return null;
        }
    }

    /// <summary>
    /// Writes a verinfo document in this order: gid entries, one element per version key, apk,
    /// dllinfo, dll, art, art80, gameVer, plat_list, localizationinfo. Element and attribute names
    /// match what the constructor reads, so the output can be loaded again. The declaration built
    /// on the next line is not appended to the document.
    /// </summary>
    public void SaveXml(string path)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
        XmlElement verinfonode = xmlDoc.CreateElement("verinfo");
        xmlDoc.AppendChild(verinfonode);
        XmlAttribute attr = null;
        //存储gameid
        foreach (int gameid in V_GameidVerDic.Keys)
        {
            // Only the "multilanguage" child is written for a gameid entry; no configinfo or
            // config nodes are written for it.
            XmlElement gidnode = xmlDoc.CreateElement("gid" + gameid.ToString());
            XmlElement multiflagenode = xmlDoc.CreateElement("multilanguage");
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_GameidVerDic[gameid].V_Multilanguage.V_Path;
            multiflagenode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("timest");
            attr.Value = V_GameidVerDic[gameid].V_Multilanguage.V_TimeSt;
            multiflagenode.Attributes.Append(attr);
            gidnode.AppendChild(multiflagenode);
            verinfonode.AppendChild(gidnode);
        }
        //存储版本数据
        foreach (VersionType pv in V_MultiLanguageDic.Keys)
        {
            XmlElement versionnode = xmlDoc.CreateElement(pv.ToString());
            XmlElement configinfonode = xmlDoc.CreateElement("configinfo");
            // Each version entry's V_ConfigList, V_Config and V_Multilanguage must be non-null
            // here; the constructors of MutilLanguageConfig always create them.
            for (int i = 0; i < V_MultiLanguageDic[pv].V_ConfigList.Count; i++)
            {
                XmlElement confignode = xmlDoc.CreateElement("config");
                attr = xmlDoc.CreateAttribute("version");
                attr.Value = (V_MultiLanguageDic[pv].V_ConfigList[i].V_Version);
                confignode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("ver");
                attr.Value = (V_MultiLanguageDic[pv].V_ConfigList[i].V_Ver.ToString());
                confignode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("path");
                attr.Value = (V_MultiLanguageDic[pv].V_ConfigList[i].V_Path);
                confignode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("timest");
                attr.Value = (V_MultiLanguageDic[pv].V_ConfigList[i].V_TimeSt);
                confignode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("size");
                attr.Value = V_MultiLanguageDic[pv].V_ConfigList[i].V_Size.ToString();
                confignode.Attributes.Append(attr);
                configinfonode.AppendChild(confignode);
            }
            versionnode.AppendChild(configinfonode);
            // The top-level config is written without a "version" attribute, matching the
            // constructor, which reads none for it.
            XmlElement pconfignode = xmlDoc.CreateElement("config");
            attr = xmlDoc.CreateAttribute("ver");
            attr.Value = V_MultiLanguageDic[pv].V_Config.V_Ver.ToString();
            pconfignode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_MultiLanguageDic[pv].V_Config.V_Path;
            pconfignode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("timest");
            attr.Value = V_MultiLanguageDic[pv].V_Config.V_TimeSt;
            pconfignode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("size");
            attr.Value = V_MultiLanguageDic[pv].V_Config.V_Size.ToString();
            pconfignode.Attributes.Append(attr);
            versionnode.AppendChild(pconfignode);
            // The V_Ver of V_Multilanguage is not written; only path and timest round-trip.
            XmlElement multiflagenode = xmlDoc.CreateElement("multilanguage");
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_MultiLanguageDic[pv].V_Multilanguage.V_Path;
            multiflagenode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("timest");
            attr.Value = V_MultiLanguageDic[pv].V_Multilanguage.V_TimeSt;
            multiflagenode.Attributes.Append(attr);
            versionnode.AppendChild(multiflagenode);

            //全部添加
            verinfonode.AppendChild(versionnode);

        }

        // apk版本信息
        XmlElement apknode = xmlDoc.CreateElement("apk");
        // Attribute order differs from the reader's, which does not matter because the reader
        // looks attributes up by name.
        for (int i = 0; i < V_ApkList.Count; i++)
        {

            XmlElement apkitemnode = xmlDoc.CreateElement("apkitem");
            attr = xmlDoc.CreateAttribute("apkversion");
            attr.Value = V_ApkList[i].V_ApkVersion;
            apkitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("apkversioncode");
            attr.Value = V_ApkList[i].V_ApkVersionCode.ToString();
            apkitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("package");
            attr.Value = V_ApkList[i].V_Package;
            apkitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("timest");
            attr.Value = V_ApkList[i].V_TimeSt;
            apkitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("size");
            attr.Value = V_ApkList[i].V_Size.ToString();
            apkitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_ApkList[i].V_Path;
            apkitemnode.Attributes.Append(attr);
            apknode.AppendChild(apkitemnode);
        }
        verinfonode.AppendChild(apknode);

        // An exception inside this block is dropped. If it happens after dllinfo is appended, the
        // single dll node is left out, and the rest of the document is still written.
        try
        {
            XmlElement dllinfonode = xmlDoc.CreateElement("dllinfo");
            for (int i = 0; i < V_DllList.Count; i++)
            {
                DllVerConfig Dllver;
                XmlElement dllnode = xmlDoc.CreateElement("dll");
                Dllver = V_DllList[i];
                attr = xmlDoc.CreateAttribute("version");
                attr.Value = Dllver.V_VerSion;
                dllnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("path");
                attr.Value = Dllver.V_Path;
                dllnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("timest");
                attr.Value = Dllver.V_TimeSt;
                dllnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("size");
                attr.Value = Dllver.V_Size.ToString();
                dllnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("dllmd5");
                attr.Value = Dllver.V_Md5;
                dllnode.Attributes.Append(attr);
                dllinfonode.AppendChild(dllnode);
            }
            verinfonode.AppendChild(dllinfonode);

            XmlElement dllnode2 = xmlDoc.CreateElement("dll");
            attr = xmlDoc.CreateAttribute("version");
            attr.Value = V_Dll.V_VerSion.ToString();
            dllnode2.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_Dll.V_Path;
            dllnode2.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("timest");
            attr.Value = V_Dll.V_TimeSt;
            dllnode2.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("size");
            attr.Value = V_Dll.V_Size.ToString();
            dllnode2.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("dllmd5");
            attr.Value = V_Dll.V_Md5.ToString();
            dllnode2.Attributes.Append(attr);
            verinfonode.AppendChild(dllnode2);
        }
        catch
        {
        }
        //  ab版本信息
        XmlElement abnode = xmlDoc.CreateElement("art");
        attr = xmlDoc.CreateAttribute("ver");
        attr.Value = V_Ab.V_Ver.ToString();
        abnode.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("timest");
        attr.Value = V_Ab.V_TimeSt;
        abnode.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("path");
        attr.Value = V_Ab.V_Path;
        abnode.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("size");
        attr.Value = "0";
        abnode.Attributes.Append(attr);
        verinfonode.AppendChild(abnode);


        //  ab80版本信息
        XmlElement ab80node = xmlDoc.CreateElement("art80");
        attr = xmlDoc.CreateAttribute("ver");
        attr.Value = V_Ab80.V_Ver.ToString();
        ab80node.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("timest");
        attr.Value = V_Ab80.V_TimeSt;
        ab80node.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("path");
        attr.Value = V_Ab80.V_Path;
        ab80node.Attributes.Append(attr);
        attr = xmlDoc.CreateAttribute("size");
        attr.Value = "0";
        ab80node.Attributes.Append(attr);
        verinfonode.AppendChild(ab80node);
        //gameVer
        XmlElement gameVer = xmlDoc.CreateElement("gameVer");
        attr = xmlDoc.CreateAttribute("newver");
        attr.Value = V_GameVer.V_newVer;
        gameVer.Attributes.Append(attr);
        // An empty V_compaVer is written as an empty attribute, which the constructor reads back
        // as an empty string.
        attr = xmlDoc.CreateAttribute("compaver");
        attr.Value = V_GameVer.V_compaVer;
        gameVer.Attributes.Append(attr);
        verinfonode.AppendChild(gameVer);
        //平台列表
        XmlElement platlistnode = xmlDoc.CreateElement("plat_list");
        for (int i = 0; i < V_PlatList.Count; i++)
        {
            XmlElement platitemnode = xmlDoc.CreateElement("plat_item");
            attr = xmlDoc.CreateAttribute("pid");
            attr.Value = V_PlatList[i].V_PId.ToString();
            platitemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("gameid");
            attr.Value = V_PlatList[i].V_PlatForm;
            platitemnode.Attributes.Append(attr);
            platlistnode.AppendChild(platitemnode);
        }
        verinfonode.AppendChild(platlistnode);

        //多语言数据
        try
        {
            XmlElement localizationinfonode = xmlDoc.CreateElement("localizationinfo");
            for (int i = 0; i < V_LocalizationList.Count; i++)
            {
                LocalVerConfig localizationver;
                XmlElement localizationnode = xmlDoc.CreateElement("localization");
                localizationver = V_LocalizationList[i];
                attr = xmlDoc.CreateAttribute("version");
                attr.Value = localizationver.V_VerSion;
                localizationnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("path");
                attr.Value = localizationver.V_Path;
                localizationnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("timest");
                attr.Value = localizationver.V_TimeSt;
                localizationnode.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("size");
                attr.Value = localizationver.V_Size.ToString();
                localizationnode.Attributes.Append(attr);
				attr = xmlDoc.CreateAttribute("localizationmd5");
				attr.Value = localizationver.V_Md5;
				localizationnode.Attributes.Append(attr);
                localizationinfonode.AppendChild(localizationnode);
            }
            verinfonode.AppendChild(localizationinfonode);
        }
        catch
        {
        }



        // The helper is called for the target path before saving; XmlDocument.Save then overwrites
        // any existing file.
        PathHelper.GetInstance().F_CheckFilePath(path);
        xmlDoc.Save(path);
    }

    //根据本机的packagename获取当前apk的地址
    private ApkVerConfig curapk;
    /// <summary>
    /// Looks up the device's package name through PhoneHelper and returns the path of the first apk
    /// entry whose V_Package equals it, caching that entry in curapk. GetApkSize shares the cache,
    /// so whichever method matches first serves both afterwards. With no match it returns an empty
    /// string and caches nothing, so the next call searches again.
    /// </summary>
    public string GetApkPath()
    {
        if (curapk != null)
        {
            return curapk.V_Path;
        }
        if (V_ApkList != null)
        {
            for (int i = 0; i < V_ApkList.Count; i++)
            {
                string package = PhoneHelper.GetInstance().F_GetPackageName();
                if (package.Equals(V_ApkList[i].V_Package))
                {
                    curapk = V_ApkList[i];
                    return V_ApkList[i].V_Path;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Same lookup and shared cache as GetApkPath. Returns the matched entry's size, or 0 when no
    /// entry matches the package name.
    /// </summary>
    public long GetApkSize()
    {
        if (curapk != null)
        {
            return curapk.V_Size;
        }
        if (V_ApkList != null)
        {
            for (int i = 0; i < V_ApkList.Count; i++)
            {
                string package = PhoneHelper.GetInstance().F_GetPackageName();
                if (package.Equals(V_ApkList[i].V_Package))
                {
                    curapk = V_ApkList[i];

                    return V_ApkList[i].V_Size;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Matches on the first two dot-separated parts only and returns the first such entry in list
    /// order. The argument needs at least three parts and the entry at least two, e.g. "1.2.7"
    /// matches an entry "1.2.0" or "1.2", while "1.2" as the argument matches nothing. Returns null
    /// when nothing matches.
    /// </summary>
    public DllVerConfig GetDllVerConfigByVer(string pDllVer)
    {
        string[] curver = pDllVer.Split('.');
        for (int i = 0; i < V_DllList.Count; i++)
        {
            DllVerConfig vcg = V_DllList[i];
            string[] lovercfg = vcg.V_VerSion.ToString().Split('.');
            if (lovercfg.Length > 1 && curver.Length > 2 && lovercfg[0] == curver[0] && lovercfg[1] == curver[1])
            {
                return vcg;
            }
        }
        return null;
    }

}

/// <summary>
/// Holds one version's settings: the list from configinfo/config, the single top-level config, and
/// the multilanguage path and timestamp. Its fields are never null after either constructor.
/// </summary>
public class MutilLanguageConfig
{
    /// <summary>
    /// 多config数据
    /// </summary>
    public List<ConfigVerConfig> V_ConfigList;
    /// <summary>
    /// 旧版配置数据
    /// </summary>
    public ConfigVerConfig V_Config;
    /// <summary>
    /// 多语言标记
    /// </summary>
    public AbVerConfig V_Multilanguage;
    public MutilLanguageConfig()
    {
        V_ConfigList = new List<ConfigVerConfig>();
        V_Config = new ConfigVerConfig();
        V_Multilanguage = new AbVerConfig();
    }
    /// <summary>
    /// The configs and multilanguage parts are read in separate try blocks, so a bad config still
    /// lets multilanguage load. A failure on list item k keeps items 0..k-1 and also skips the
    /// single config. A missing child node throws on its first attribute read and is caught.
    /// </summary>
    public MutilLanguageConfig(XmlNode node)
    {
        V_ConfigList = new List<ConfigVerConfig>();
        V_Config = new ConfigVerConfig();
        V_Multilanguage = new AbVerConfig();
        try
        {
            XmlNodeList configlist = node.SelectNodes("configinfo/config");
            for (int i = 0; i < configlist.Count; i++)
            {
                ConfigVerConfig pConfigVer = new ConfigVerConfig();
                var childnode = configlist[i];
                // "version" is read only for list entries; the single config keeps V_Version null.
                pConfigVer.V_Version = childnode.Attributes["version"].Value;
                pConfigVer.V_Ver = Convert.ToInt32(childnode.Attributes["ver"].Value);
                pConfigVer.V_Path = childnode.Attributes["path"].Value;
                pConfigVer.V_Size = Convert.ToInt64(childnode.Attributes["size"].Value);
                pConfigVer.V_TimeSt = childnode.Attributes["timest"].Value;
                V_ConfigList.Add(pConfigVer);
            }
            XmlNode confignode = node.SelectSingleNode("config");
            V_Config.V_Ver = Convert.ToInt32(confignode.Attributes["ver"].Value);
            V_Config.V_Path = confignode.Attributes["path"].Value;
            V_Config.V_Size = Convert.ToInt64(confignode.Attributes["size"].Value);
            V_Config.V_TimeSt = confignode.Attributes["timest"].Value;

        }
        catch
        {
            Debuger.Log("解析配置数据失败");
        }
        try
        {
            XmlNode multilanguagenode = node.SelectSingleNode("multilanguage");
            V_Multilanguage.V_Path = multilanguagenode.Attributes["path"].Value;
            V_Multilanguage.V_TimeSt = multilanguagenode.Attributes["timest"].Value;
        }
        catch
        {
            Debuger.Log("解析声音失败");
        }
    }
}
/// <summary>
/// 平台配置
/// </summary>
public  class PlatConfig
{
    public int V_PId;
    public string V_PlatForm;

    public PlatConfig(int pid,string pgameId)
    {
        V_PId = pid;
        V_PlatForm = pgameId;
    }
}
/// <summary>
/// One verinfo/apk/apkitem entry; V_Package is compared with the device package name to choose the
/// apk.
/// </summary>
public class ApkVerConfig
{
    public string V_ApkVersion;
    public string V_Path;
    public long V_Size;
    public int V_ApkVersionCode;
    public string V_TimeSt;
    public string V_Package;

}
/// <summary>
/// One dll entry; V_Md5 comes from the "dllmd5" attribute.
/// </summary>
public class DllVerConfig
{
    public string V_VerSion;
    public string V_Path;
    public long V_Size;
    public string V_TimeSt;
    public string V_Md5;

}
/// <summary>
/// Same fields as DllVerConfig, read from localization nodes, with V_Md5 taken from
/// "localizationmd5".
/// </summary>
public class LocalVerConfig
{
    public string V_VerSion;
    public string V_Path;
    public long V_Size;
    public string V_TimeSt;
    public string V_Md5;

}
/// <summary>
/// V_Version is filled only for entries of a config list. V_Ver is an int, so its attribute must
/// parse as a number.
/// </summary>
public class ConfigVerConfig
{
    public string V_Version;
    public string V_Path;
    public int V_Ver;
    public long V_Size;
    public string V_TimeSt;

}
/// <summary>
/// Used for art, art80 and multilanguage; for multilanguage only V_Path and V_TimeSt are set.
/// </summary>
public class AbVerConfig
{
    public int V_Ver;
    public string V_Path;
    public string V_TimeSt;

}

/// <summary>
/// V_compaVer is empty when the source gameVer node had no "compaver" attribute.
/// </summary>
public class GameVerConfig
{
    public string V_newVer;
    public string V_compaVer;
}

/// <summary>
/// 本地ab相关数据
/// </summary>
public class AbXmlConfig
{
    /// <summary>
    /// 当前ab列表
    /// </summary>
    public Dictionary<string, AbVerItem> V_CurAbList;
    /// <summary>
    /// ab增量列表  包含当前版本的绝对路径
    /// </summary>
    public List<AbVerItem> V_AbIncremList;
    /// <summary>
    /// ab本地公用列表 包含AssetBundles的绝对路径
    /// </summary>
    public List<string> V_CommonAbList;

    /// <summary>
    /// Collections are created first, so they stay non-null even if the content fails to load. The
    /// three lists share one inner try: a failure in abitem skips the common and cur_ab_list
    /// sections, and a failure partway through a list keeps the items added before it.
    /// </summary>
    public AbXmlConfig(string xmlcontent)
    {
        V_AbIncremList = new List<AbVerItem>();
        V_CommonAbList = new List<string>();
        V_CurAbList = new Dictionary<string, AbVerItem>();

        try
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(xmlcontent);
            try
            {
                XmlNodeList Voiceapknodelist = xml.SelectNodes("abinfo/abitem");
                for (int i = 0; i < Voiceapknodelist.Count; i++)
                {
                    int ver = Convert.ToInt32(Voiceapknodelist[i].Attributes["ver"].Value);
                    string path = Voiceapknodelist[i].Attributes["path"].Value;
                    long size = Convert.ToInt64(Voiceapknodelist[i].Attributes["size"].Value);
                    AbVerItem item = new AbVerItem(ver, path, size);
                    V_AbIncremList.Add(item);
                }
                XmlNodeList curlist = xml.SelectNodes("abinfo/cur/common");
                for (int i = 0; i < curlist.Count; i++)
                {
                    string path = curlist[i].Attributes["path"].Value;
                    V_CommonAbList.Add(path);
                }
                XmlNodeList curablist = xml.SelectNodes("abinfo/cur_ab_list/ab_item");
                for (int i = 0; i < curablist.Count; i++)
                {
                    string abpath = curablist[i].Attributes["path"].Value;
                    long absize = Convert.ToInt64(curablist[i].Attributes["size"].Value);
                    string md5 = curablist[i].Attributes["md5"].Value;
                    //加入对象
                    AbVerItem abver = new AbVerItem(0, abpath, absize, md5);
                    // Keyed by path; a repeated path makes Add throw, which ends parsing of the
                    // remaining sections through the inner catch.
                    V_CurAbList.Add(abpath, abver);
                }
            }
            catch
            {
            }
            //按照ver排序  从大到小  方便之后的判断
            V_AbIncremList.Sort((o1, o2) => { return o2.V_Ver - o1.V_Ver; });
        }
        catch
        {

            // xml 格式的配置出错
            // 初始化
        }
    }

    /// <summary>
    /// Creates the same three empty collections as the parsing constructor, with nothing loaded.
    /// </summary>
    public AbXmlConfig()
    {
        V_AbIncremList = new List<AbVerItem>();
        V_CurAbList = new Dictionary<string, AbVerItem>();
        V_CommonAbList = new List<string>();
    }
    /// <summary>
    /// Writes abitem entries in the list's current order, then cur/common, then cur_ab_list, using
    /// the names the constructor reads. Entries of V_CurAbList are saved without a version, and the
    /// constructor loads them back with version 0.
    /// </summary>
    public void SaveXml(string path)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
        XmlElement verinfonode = xmlDoc.CreateElement("abinfo");
        xmlDoc.AppendChild(verinfonode);
        XmlAttribute attr = null;
        for (int i = 0; i < V_AbIncremList.Count; i++)
        {
            XmlElement itemnode = xmlDoc.CreateElement("abitem");
            attr = xmlDoc.CreateAttribute("ver");
            attr.Value = V_AbIncremList[i].V_Ver.ToString();
            itemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("size");
            attr.Value = V_AbIncremList[i].V_Size.ToString();
            itemnode.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = V_AbIncremList[i].V_Path;
            itemnode.Attributes.Append(attr);
            verinfonode.AppendChild(itemnode);
        }
        XmlElement curnode = xmlDoc.CreateElement("cur");
        foreach (string commonpath in V_CommonAbList)
        {
            XmlElement commonnode = xmlDoc.CreateElement("common");
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = commonpath;
            commonnode.Attributes.Append(attr);
            curnode.AppendChild(commonnode);
        }
        verinfonode.AppendChild(curnode);
        //存储ablist
        XmlElement ab_list_node = xmlDoc.CreateElement("cur_ab_list");
        var enumerator = V_CurAbList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            XmlElement ab_item_node = xmlDoc.CreateElement("ab_item");
            attr = xmlDoc.CreateAttribute("path");
            attr.Value = enumerator.Current.Value.V_Path;
            ab_item_node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("md5");
            attr.Value = enumerator.Current.Value.V_Md5;
            ab_item_node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("size");
            attr.Value = enumerator.Current.Value.V_Size.ToString();
            ab_item_node.Attributes.Append(attr);
            ab_list_node.AppendChild(ab_item_node);
        }
        verinfonode.AppendChild(ab_list_node);

        PathHelper.GetInstance().F_CheckFilePath(path);
        xmlDoc.Save(path);
    }
    /// <summary>
    /// 根据传进来的 版本号 获取对应的ab包数据
    /// </summary>
    /// <param name="abver"></param>
    /// <returns></returns>
    public AbVerItem GetAbVerItem(int abver)
    {
        // Returns the first entry whose V_Ver equals abver. Otherwise it returns index 0, which is
        // the highest version when the list came from the constructor: with [7, 5, 3], asking for
        // 4 returns 7. The list must not be empty, since index 0 would then throw.
        for (int i = 0; i < V_AbIncremList.Count; i++)
        {
            if (V_AbIncremList[i].V_Ver == abver) return V_AbIncremList[i];
        }
        return V_AbIncremList[0];
    }

}
public class AbVerItem
{
    public int V_Ver;//AB包的版本
    public string V_Path;// ab 包对应的相对路径
    public long V_Size;
    public string V_Md5;
    /// <summary>
    /// V_Md5 defaults to null. It is set only for current-bundle entries, while incremental entries
    /// are built without it.
    /// </summary>
    public AbVerItem(int ver, string path, long size, string md5 = null)
    {
        V_Ver = ver;
        V_Path = path;
        V_Size = size;
        V_Md5 = md5;
    }
}

/// <summary>
/// Reads a Root document with no try around loading or the AbNode lookup, so malformed content, a
/// missing /Root/AbNode or a bad "Ver" throws to the caller.
/// </summary>
public class ApkXmlConfig
{
    /// <summary>
    /// abver
    /// </summary>
    public int abVer;
    /// <summary>
    /// Stays 0 when AbNode has no "Ver80" attribute or its value fails to parse, because that
    /// failure is swallowed.
    /// </summary>
    public int ab80Ver;
    /// <summary>
    /// config
    /// </summary>
    public int configVer;
    /// <summary>
    /// path size
    /// </summary>
    public Dictionary<string, long> CopyPathsDic = new Dictionary<string, long>();

    /// <summary>
    /// Stays null unless /Root/Ab80Node exists.
    /// </summary>
    public AbVerItem ab80Item;

    public ApkXmlConfig(string xmlContent)
    {
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.LoadXml(xmlContent);
        XmlNode abNode = xml.SelectSingleNode("/Root/AbNode");
        abVer = Convert.ToInt32(abNode.Attributes["Ver"].Value);

        try
        {
            if (abNode.Attributes["Ver80"] != null)
            {
                ab80Ver = Convert.ToInt32(abNode.Attributes["Ver80"].Value);
            }
        }
        catch
        {
        }

        // Items are read relative to AbNode, so only its direct "Items" children count; XPath
        // names are case-sensitive.
        XmlNodeList items = abNode.SelectNodes("Items");
        for (int i = 0; i < items.Count; i++)
        {
            string path = items[i].Attributes["Path"].Value;
            long size = 0;
            if (items[i].Attributes["Size"] != null)
            {
                size = Convert.ToInt64(items[i].Attributes["Size"].Value);
            }
            if (!CopyPathsDic.ContainsKey(path))
            {
                CopyPathsDic.Add(path, size);
            }
        }
        // ConfigNode is optional and leaves configVer at 0 when absent, but when present its "Ver"
        // is required.
        XmlNode confignode = xml.SelectSingleNode("/Root/ConfigNode");
        if (confignode != null)
        {
            configVer = Convert.ToInt32(confignode.Attributes["Ver"].Value);
        }


        // Ab80Node is optional, but when present its Ver, Size and Path are all required; any one
        // missing throws. The item has no md5.
        XmlNode ab80node = xml.SelectSingleNode("/Root/Ab80Node");
        if (ab80node != null)
        {
            int ver = Convert.ToInt32(ab80node.Attributes["Ver"].Value);
            long size = Convert.ToInt64(ab80node.Attributes["Size"].Value);
            string ab80path = ab80node.Attributes["Path"].Value;
            ab80Item = new AbVerItem(ver, ab80path, size);
        }

    }
}
