/*
 * Singleton that builds resource paths and URLs. It joins relative names onto the
 * streaming-assets, persistent-data and Resources roots, maps each EM_ResPathStyle to its folder,
 * and rewrites CDN host names. Every combine method turns '\' into '/' and returns an empty string
 * for null input. The CDN host in use is chosen by m_resUrlIndex, which F_ChangeToNextResPath
 * advances and F_GetCurResCdnUrl reads. A caller can therefore move to another host by advancing
 * the index and then rewriting the URL again.
 */
using MU.Define;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MU.Tool
{
	public class PathHelper
	{
		public const string FILE_PREFIX = "file:///";

		public const string ZIP = ".zip";

		public const string ABFILE = ".assetbundle";

		public const string Apk = ".apk";

		public const string EncryptFile = ".bytes";

		public const string EM_RoleCommonPath = "Role/Common";

		public const string EM_RoleAvatarPath = "Role/Avatars";

		public const string EM_RolePartPath = "Role/PlayerParts";

		public const string EM_RoleWeaponPath = "Role/weapons";

		public const string EM_RoleWingPath = "Role/wings";

		public const string EM_RoleHorsePath = "Role/horse";

		public const string EM_RoleEudemonPath = "Role/Eudemon";

		public const string EM_MonsterPath = "Role/Monster";

		public const string EM_NpcPath = "Role/Npc";

		public const string EM_CameraPath = "Camera";

		public const string EM_CommonPath = "common";

		public const string EM_SkillIconPath = "Icons/Skill";

		public const string EM_TitleIconPath = "Icons/Title";

		public const string EM_UIPath = "UI/Window";

		public const string EM_UIEffectPath = "UI/Effect";

		public const string EM_MapBlock = "MapBlock";

		public const string EM_SuitEffect = "suit";

		public const string EM_BagItemIconPath = "Icons/Bag";

		public const string EM_RuneItemIconPath = "Icons/Rune";

		public const string EM_EffectResPath = "skill";

		public const string EM_HitLostResPath = "World/LostHp";

		public const string EM_BuffResPath = "Icons/buff";

		public const string EM_BuffEffectResPath = "skill";

		public const string EM_RoleGuardPath = "Role/Guard";

		public const string EM_MapUIResourcePath = "UI/maps";

		public const string EM_MonsterHeadIconPath = "Icons/MonsterHead";

		public const string EM_ShiLianIconPath = "Icons/shilian";

		public const string EM_ChallengePath = "Icons/Challenge";

		public const string EM_PlotConfigPath = "World/Plots";

		public const string EM_SoundPath = "sound";

		public const string EM_DropIcon = "Icons/dropItem";

		public const string EM_RoleTombPath = "World/Tomb";

		public const string EM_WordEffect = "World";

		public const string EM_WarnEffect = "Warning";

		public const string EM_WholeScene = "wholescene";

		public const string EM_RingPath = "World/Ring";

		public const string EM_NpcIconPath = "Icons/npcbust";

		public const string EM_RingIconPath = "Icons/Ring";

		public const string EM_GodResPath = "World/Magic";

		public const string EM_SceneResPath = "Scene";

		public const string EM_RoleOther = "Role/other";

		public const string EM_MonsterNamePath = "Icons/MonsterName";

		public const string EM_TutengIconPath = "Icons/tuteng";

		public const string EM_ShieldModelPath = "World/Shield";

		public const string EM_HorcruxModelPath = "World/Horcruxes";

		public const string DefaultHs = "default_hs";

		public const string DefaultHorse = "default_zq";

		public const string DefaultMonster = "default_ms";

		public const int DefaultNpcId = 999999;

		public const int DefaultMonsterId = 888888888;

		public const int DefaultMonsterBossId = 999999999;

		public const string DefaultEquipResName = "equip_res_not_found";

		public const int DefaultMapId = 100001;

		public const int DefaultTranserId = 10001;

		/// <summary>
		/// Created on the first GetInstance call. The constructor is private, so this is the only
		/// instance.
		/// </summary>
		private static PathHelper _instarnce;

		private string persistentDataPath;

		/// <summary>
		/// Filled once in the constructor and read by F_GetResPath.
		/// </summary>
		private Dictionary<EM_ResPathStyle, string> m_ResPathDic = new Dictionary<EM_ResPathStyle, string>();

		/// <summary>
		/// A single rotation counter shared by all five host groups. Only F_ChangeToNextResPath
		/// changes it.
		/// </summary>
		private int m_resUrlIndex;

		/// <summary>
		/// Host groups. Within each group, any listed host found in a URL is swapped for the one
		/// picked by m_resUrlIndex.
		/// </summary>
		private string[] m_mgameWebUrl = new string[]
		{
			"res.cdn-a.example",
			"res1.cdn-a.example",
			"res2.cdn-a.example"
		};

		private string[] m_globalmgameWebUrl = new string[]
		{
			"static.cdn-b.example",
			"static1.cdn-b.example"
		};

		private string[] m_xmGlobalmgameWebUrl = new string[]
		{
			"assets-c1.example",
			"assets-c2.example"
		};

		private string[] m_euGlobalmgameWebUrl = new string[]
		{
			"assets-d1.example",
			"assets-d2.example"
		};

		private string[] m_weGlobalmgameWebUrl = new string[]
		{
			"assets-e1.example",
			"assets-e2.example"
		};

		public string AppStoreUrl
		{
			get
			{
				return VersionManager.GetAppStoreUrl();
			}
		}

		private PathHelper()
		{
			// Each EM_ResPathStyle is added once, because Add throws on a duplicate key and a
			// second entry would break construction. A style left out makes F_GetResPath log an
			// error. GameEff and BuffEffObj both map to "skill".
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleAvatar, "Role/Avatars");
			this.m_ResPathDic.Add(EM_ResPathStyle.RolePart, "Role/PlayerParts");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleWeapon, "Role/weapons");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleWing, "Role/wings");
			this.m_ResPathDic.Add(EM_ResPathStyle.Scene, "Scene");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleHorse, "Role/horse");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleEudemon, "Role/Eudemon");
			this.m_ResPathDic.Add(EM_ResPathStyle.Monster, "Role/Monster");
			this.m_ResPathDic.Add(EM_ResPathStyle.Camera, "Camera");
			this.m_ResPathDic.Add(EM_ResPathStyle.SkillIcon, "Icons/Skill");
			this.m_ResPathDic.Add(EM_ResPathStyle.Common, "common");
			this.m_ResPathDic.Add(EM_ResPathStyle.TitleIcon, "Icons/Title");
			this.m_ResPathDic.Add(EM_ResPathStyle.UI, "UI/Window");
			this.m_ResPathDic.Add(EM_ResPathStyle.UIEffect, "UI/Effect");
			this.m_ResPathDic.Add(EM_ResPathStyle.MapBlock, "MapBlock");
			this.m_ResPathDic.Add(EM_ResPathStyle.SuitEffect, "suit");
			this.m_ResPathDic.Add(EM_ResPathStyle.BagItemIcon, "Icons/Bag");
			this.m_ResPathDic.Add(EM_ResPathStyle.RuneItem, "Icons/Rune");
			this.m_ResPathDic.Add(EM_ResPathStyle.GameEff, "skill");
			this.m_ResPathDic.Add(EM_ResPathStyle.HitLostHp, "World/LostHp");
			this.m_ResPathDic.Add(EM_ResPathStyle.Npc, "Role/Npc");
			this.m_ResPathDic.Add(EM_ResPathStyle.BuffIcon, "Icons/buff");
			this.m_ResPathDic.Add(EM_ResPathStyle.BuffEffObj, "skill");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleGuard, "Role/Guard");
			this.m_ResPathDic.Add(EM_ResPathStyle.MapUIResource, "UI/maps");
			this.m_ResPathDic.Add(EM_ResPathStyle.MonsterHeadIcon, "Icons/MonsterHead");
			this.m_ResPathDic.Add(EM_ResPathStyle.ShiLianBoss, "Icons/shilian");
			this.m_ResPathDic.Add(EM_ResPathStyle.Challenge, "Icons/Challenge");
			this.m_ResPathDic.Add(EM_ResPathStyle.PlotConfig, "World/Plots");
			this.m_ResPathDic.Add(EM_ResPathStyle.Sound, "sound");
			this.m_ResPathDic.Add(EM_ResPathStyle.DropIcon, "Icons/dropItem");
			this.m_ResPathDic.Add(EM_ResPathStyle.WordEffect, "World");
			this.m_ResPathDic.Add(EM_ResPathStyle.WarningEffect, "Warning");
			this.m_ResPathDic.Add(EM_ResPathStyle.WholeScene, "wholescene");
			this.m_ResPathDic.Add(EM_ResPathStyle.Ring, "World/Ring");
			this.m_ResPathDic.Add(EM_ResPathStyle.NpcIcon, "Icons/npcbust");
			this.m_ResPathDic.Add(EM_ResPathStyle.RingIcon, "Icons/Ring");
			this.m_ResPathDic.Add(EM_ResPathStyle.GodRes, "World/Magic");
			this.m_ResPathDic.Add(EM_ResPathStyle.RoleOther, "Role/other");
			this.m_ResPathDic.Add(EM_ResPathStyle.MonsterName, "Icons/MonsterName");
			this.m_ResPathDic.Add(EM_ResPathStyle.Tuteng, "Icons/tuteng");
			this.m_ResPathDic.Add(EM_ResPathStyle.ShieldModel, "World/Shield");
			this.m_ResPathDic.Add(EM_ResPathStyle.HorcruxModel, "World/Horcruxes");
		}

		public static PathHelper GetInstance()
		{
			if (PathHelper._instarnce == null)
			{
				PathHelper._instarnce = new PathHelper();
			}
			return PathHelper._instarnce;
		}

		public string V_BuildAssetBundlePath
		{
			get
			{
				return Application.streamingAssetsPath;
			}
		}

		public string V_PathRes
		{
			get
			{
				if (this.persistentDataPath == null)
				{
					// Read on first access and then cached, so later changes to
					// AndroidPathHelper.persistentDataPath are not seen.
					this.persistentDataPath = AndroidPathHelper.persistentDataPath;
				}
				return this.persistentDataPath;
			}
		}

		public string F_PathCombineStream(string path)
		{
			if (path == null)
			{
				return string.Empty;
			}
			// Path.Combine returns path unchanged when it is already rooted, so an absolute path
			// bypasses the streaming-assets root.
			return Path.Combine(this.V_BuildAssetBundlePath, path).Replace("\\", "/");
		}

		public string F_PathCombineStreamFile(string path, bool bFileLoad)
		{
			if (path == null)
			{
				return string.Empty;
			}
			if (bFileLoad)
			{
				// With bFileLoad set, the root is Application.dataPath with "!assets" appended,
				// rather than the streaming-assets path.
				return Path.Combine(Application.dataPath + "!assets", path).Replace("\\", "/");
			}
			return Path.Combine(this.V_BuildAssetBundlePath, path).Replace("\\", "/");
		}

		public string F_PathCombineRes(string path)
		{
			if (path == null)
			{
				return string.Empty;
			}
			return Path.Combine(this.V_PathRes, path).Replace("\\", "/");
		}

		/// <summary>
		/// pRelative (a zip entry's folder or file name, maybe with "..") under pBase, resolved to a
		/// full path with '/' separators, so the caller can check it stays inside pBase.
		/// </summary>
		public string F_PathCombinRelative(string pBase, string pRelative)
		{
			if (pBase == null || pRelative == null)
			{
				return string.Empty;
			}
			// GetFullPath collapses ".." segments, so base "/a/b" with "../c" gives "/a/c".
			return Path.GetFullPath(Path.Combine(pBase, pRelative)).Replace("\\", "/");
		}

		public string F_PathCombineAssets(string path)
		{
			if (path == null)
			{
				return string.Empty;
			}
			// The root is the Resources folder under Application.dataPath.
			return Path.Combine(Application.dataPath + "/Resources", path).Replace("\\", "/");
		}

		public bool F_CheckFilePath(string FilePath)
		{
			// Takes everything before the last '/', so "a/b/c.txt" checks "a/b". FilePath must
			// contain a '/' or Substring throws.
			string path = FilePath.Substring(0, FilePath.LastIndexOf('/'));
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			// Returns false when the folder had to be created and true when it already existed.
			// False still means the folder exists now.
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
				return false;
			}
			return true;
		}

		public string F_GetResPath(EM_ResPathStyle ResStyle, string ResName)
		{
			// A null or empty name gives null, while an unmapped style gives an empty string, so
			// callers can tell the two apart.
			if (string.IsNullOrEmpty(ResName))
			{
				return null;
			}
			if (this.m_ResPathDic.ContainsKey(ResStyle))
			{
				// For example, RoleWing with "w01" gives "Role/wings/w01".
				return string.Format("{0}/{1}", this.m_ResPathDic[ResStyle], ResName);
			}
			Debuger.LogError("没有找到资源类型对应的目录");
			return string.Empty;
		}

		public bool F_CheckFileExists(string filePath)
		{
			return File.Exists(filePath);
		}

		public string F_AddFilePro(string path)
		{
			if (!path.Contains("file:///"))
			{
				return "file:///" + path;
			}
			return path;
		}

		public string F_GetCurResCdnUrl(string url)
		{
			// Any exception is swallowed and the URL is returned as rewritten so far. A null url
			// throws on the first Replace and comes back as null.
			try
			{
				// The index wraps per group. With m_resUrlIndex at 4, the three-host group picks
				// its second host and the two-host groups pick their first.
				string mgameUrl = this.m_mgameWebUrl[this.m_resUrlIndex % this.m_mgameWebUrl.Length];
				for (int i = 0; i < this.m_mgameWebUrl.Length; i++)
				{
					// Every known host of the group is replaced, so a URL holding any of them ends
					// up on the current one. Replacing the current host with itself has no effect.
					url = url.Replace(this.m_mgameWebUrl[i], mgameUrl);
				}
				string globalUrl = this.m_globalmgameWebUrl[this.m_resUrlIndex % this.m_globalmgameWebUrl.Length];
				for (int j = 0; j < this.m_globalmgameWebUrl.Length; j++)
				{
					url = url.Replace(this.m_globalmgameWebUrl[j], globalUrl);
				}
				string xmGlobalUrl = this.m_xmGlobalmgameWebUrl[this.m_resUrlIndex % this.m_xmGlobalmgameWebUrl.Length];
				for (int k = 0; k < this.m_xmGlobalmgameWebUrl.Length; k++)
				{
					url = url.Replace(this.m_xmGlobalmgameWebUrl[k], xmGlobalUrl);
				}
				string euGlobalUrl = this.m_euGlobalmgameWebUrl[this.m_resUrlIndex % this.m_euGlobalmgameWebUrl.Length];
				for (int l = 0; l < this.m_euGlobalmgameWebUrl.Length; l++)
				{
					url = url.Replace(this.m_euGlobalmgameWebUrl[l], euGlobalUrl);
				}
				string weGlobalUrl = this.m_weGlobalmgameWebUrl[this.m_resUrlIndex % this.m_weGlobalmgameWebUrl.Length];
				for (int m = 0; m < this.m_weGlobalmgameWebUrl.Length; m++)
				{
					url = url.Replace(this.m_weGlobalmgameWebUrl[m], weGlobalUrl);
				}
			}
			catch
			{
			}
			return url;
		}

		public void F_ChangeToNextResPath()
		{
			// Moves every group to its next host for the next F_GetCurResCdnUrl call. The modulo
			// there makes the choice cycle.
			this.m_resUrlIndex++;
		}
	}
}
