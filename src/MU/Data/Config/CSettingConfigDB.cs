/*
 * Gathers game settings from several sources and keeps them in memory. Device-wide settings come
 * from setting.config and then from a URL config text, which is either a string supplied by
 * PhoneHelper or the built-in urlConfig resource; keys loaded later overwrite earlier ones.
 * Per-role settings live in a file named after the current user id and are filled with defaults
 * from the system setting table on demand. Server-saved values are parsed from text and sent back
 * through the network logic whenever one changes, and FPS limits are read lazily from their table.
 * Unloading writes the role settings to disk before clearing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using MU.Base.DB;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.Data.Config
{
    public class CSettingConfigDB : ConfigBase
    {
        /// <summary>
        /// Device-wide settings keyed by name (EM_SettingConstant names or keys from the URL
        /// config), one value per key.
        /// </summary>
        Dictionary<string, string> m_SettingDic = new Dictionary<string, string>();
        /// <summary>
        /// Per-role settings keyed by EM_RoleSettingType names; defaults looked up on demand are
        /// stored here too, so they are written to the role file as well.
        /// </summary>
        Dictionary<string, string> m_RoleSettingDict = new Dictionary<string, string>();
        List<string> m_HighPhoneBrandsList = new List<string>();
        /// <summary>
        /// FPS limit rows, loaded on the first F_GetControlVal call that finds the list empty.
        /// </summary>
        List<CAutoscreenLimit> m_FpsSetting = new List<CAutoscreenLimit>();
        /// <summary>
        /// Key/value pairs received from the server, replaced by F_AnalysisSaveInfo and sent back
        /// by F_SaveServerInfo.
        /// </summary>
        Dictionary<string, string> m_ServerSaveInfos = new Dictionary<string, string>();
        /// <summary>
        /// Both paths are computed once, from PathHelper's resource path, when the class is first
        /// used.
        /// </summary>
        private static readonly string LOCALSAVEPATH = PathHelper.GetInstance().V_PathRes + "/setting.config";
        private static readonly string NOTICEPATH = PathHelper.GetInstance().V_PathRes + "/notice.config";
        public override void F_InitConfigInfo()
        {
            // The local file is read first, so any key that also appears in the URL config takes
            // the URL config's value.
            LoadSettingFromLocal();
            LoadSettingFromGamePath();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            // The role file is written before the dictionary is cleared; the path uses the user id
            // current at this moment.
            F_WriteRoleSettingToFile();
            m_RoleSettingDict.Clear();
            m_ServerSaveInfos.Clear();
        }

        public List<string> V_HighPhoneBrandsList
        {
            get
            {
                // The list is filled only once, but if the global string is empty it stays empty
                // and the global config is read again on each access.
                if (m_HighPhoneBrandsList.Count == 0)
                {
                    CGlobal mGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GLOBAL.ehighPhone);
                    if (!string.IsNullOrEmpty(mGlobal.q_string_value))
                    {
                        // A value such as "A;B" yields the entries "A" and "B".
                        string[] phoneArr = mGlobal.q_string_value.Split(';');
                        for (int i = 0; i < phoneArr.Length; i++)
                        {
                            m_HighPhoneBrandsList.Add(phoneArr[i]);
                        }
                    }
                }
                return m_HighPhoneBrandsList;
            }
        }

        public void F_SaveSettingToLocal(EM_SettingConstant key, string value)
        {
            string temp = string.Empty;
            // Stores the value and then rewrites the whole file on every call.
            if (m_SettingDic.TryGetValue(key.ToString(), out temp))
            {
                m_SettingDic.Remove(key.ToString());
            }
            m_SettingDic[key.ToString()] = value;
            F_WriteSettingToLocalFile();
        }

        public void F_WriteSettingToLocalFile()
        {
            List<string> settingList = new List<string>();
            foreach (KeyValuePair<string, string> pair in m_SettingDic)
            {
                settingList.Add(pair.Key + '=' + pair.Value);
            }
            // Overwrites the file with one key=value line per entry, including entries that came
            // from the URL config.
            File.WriteAllLines(LOCALSAVEPATH, settingList.ToArray());
        }

        public string F_GetSettingValue(EM_SettingConstant key)
        {
            string result = string.Empty;
            if (!m_SettingDic.TryGetValue(key.ToString(), out result))
            {
                // Only keys whose numeric value is above 100 fall back to the system setting
                // table's q_on; for other keys a missing entry gives an empty string.
                if ((int)key > 100)
                {
                    CSystemsetting temp = F_GetSettingInfo((int)key);
                    if (temp != null)
                    {
                        return temp.q_on.ToString();
                    }
                }
                return string.Empty;
            }
            return result;
        }

        private string GetRoleSettingConfigPath()
        {
            // The file name is the user id, e.g. id 12345 gives <resource path>/12345.config.
            return string.Format("{0}/{1}.config", PathHelper.GetInstance().V_PathRes, BattleMgr.GetInstance().V_UserModel.V_ID);
        }

        private void ReadAllRoleSetting(string path)
        {
            string[] arrConfig = File.ReadAllLines(path, System.Text.Encoding.UTF8);
            for (int i = 0; i < arrConfig.Length; i++)
            {
                // Carriage returns are stripped and lines starting with '#' are skipped; a line
                // must split on '=' into exactly two parts, so "a=b=c" and lines without '=' are
                // ignored.
                string config = Regex.Replace(arrConfig[i], @"[\r]", string.Empty);
                if (config.StartsWith("#"))
                {
                    continue;
                }
                string[] cfg = config.Split('=');
                if (cfg.Length == 2)
                {
                    m_RoleSettingDict[cfg[0]] = cfg[1];
                }
            }
        }

        public void F_InitRoleSettingInfos()
        {
            m_RoleSettingDict.Clear();
            // The file is read and FpsManager is updated only when a role with a positive id is
            // present.
            if (BattleMgr.GetInstance().V_UserModel.V_ID > 0)
            {
                string path = GetRoleSettingConfigPath();
                if (PathHelper.GetInstance().F_CheckFileExists(path))
                {
                    if (m_RoleSettingDict.Count == 0)
                    {
                        ReadAllRoleSetting(path);
                    }
                }
                FpsManager.GetInstance().UpdateParams();
            }
        }

        public string F_GetRoleSettingVal(EM_RoleSettingType key)
        {
            if (BattleMgr.GetInstance().V_UserModel.V_ID > 0)
            {
                // On a miss, the default is taken from the system setting table and cached, with
                // image quality derived from the device instead of q_on.
                if (!m_RoleSettingDict.ContainsKey(key.ToString()))
                {
                    CSystemsetting temp = F_GetSettingInfo((int)key);
                    if (temp != null)
                    {
                        if (key == EM_RoleSettingType.ImageQuality)
                        {
                            m_RoleSettingDict[key.ToString()] = F_GetDefaultQuality();
                        }
                        else
                        {
                            m_RoleSettingDict[key.ToString()] = temp.q_on.ToString();
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                return m_RoleSettingDict[key.ToString()];
            }
            else
            {
                // With no role logged in, defaults are returned without being cached.
                CSystemsetting temp = F_GetSettingInfo((int)key);
                if (temp != null)
                {
                    if (key == EM_RoleSettingType.ImageQuality)
                    {
                        return F_GetDefaultQuality();
                    }
                    return temp.q_on.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 保存玩家个人设置
        /// </summary>
        public void F_SaveRoleSettingToLocal(EM_RoleSettingType key, string value)
        {
            // Changes only memory; F_WriteRoleSettingToFile or unloading persists it.
            m_RoleSettingDict[key.ToString()] = value;
        }

        public void F_WriteRoleSettingToFile()
        {
            // An empty dictionary leaves any existing role file untouched.
            if (m_RoleSettingDict.Count == 0)
            {
                return;
            }
            List<string> settingList = new List<string>();
            foreach (KeyValuePair<string, string> pair in m_RoleSettingDict)
            {
                settingList.Add(pair.Key + '=' + pair.Value);
            }
            string path = GetRoleSettingConfigPath();
            File.WriteAllLines(path, settingList.ToArray());
        }

        public string F_GetDefaultQuality()
        {
            // Returns "1" when a configured high-end entry contains the device's phone name, e.g.
            // the entry "BrandX Pro" matches the name "BrandX"; otherwise it returns "2".
            string name = PhoneHelper.GetInstance().GetPhoneMsg();
            for (int i = 0; i < V_HighPhoneBrandsList.Count; i++)
            {
                if (V_HighPhoneBrandsList[i].Contains(name))
                {
                    return "1";
                }
            }
            return "2";
        }

        private CSystemsetting F_GetSettingInfo(int id)
        {
            return DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetSettingInfo(id);
        }

        #region 读取配置
        private void LoadSettingFromLocal()
        {
            if (PathHelper.GetInstance().F_CheckFileExists(LOCALSAVEPATH))
            {
                string[] arrConfig = File.ReadAllLines(LOCALSAVEPATH, System.Text.Encoding.UTF8);
                for (int i = 0; i < arrConfig.Length; i++)
                {
                    string config = Regex.Replace(arrConfig[i], @"[\r]", string.Empty);
                    if (config.StartsWith("#"))
                    {
                        continue;
                    }
                    string[] cfg = config.Split('=');
                    if (cfg.Length == 2)
                    {
                        m_SettingDic[cfg[0]] = cfg[1];
                    }
                }
            }
        }

        private void LoadSettingFromGamePath()
        {
            string[] arrConfig = null;
            // An empty asset string falls back to the built-in urlConfig resource; either text is
            // split into lines on '\n'.
            string assetList = PhoneHelper.GetInstance().F_GetAssetsurlConfig();
			if (string.IsNullOrEmpty(assetList))
			{
				TextAsset obj = (TextAsset)Resources.Load("urlConfig");
				arrConfig = Encoding.UTF8.GetString(obj.bytes).Split('\n');
			}
			else
			{
                arrConfig = assetList.Split('\n');
			}
            for (int i = 0; i < arrConfig.Length; i++)
            {
                string config = Regex.Replace(arrConfig[i], @"[\r]", string.Empty);
                if (config.StartsWith("#"))
                {
                    continue;
                }
                string[] cfg = config.Split('=');
                if (cfg.Length == 2)
                {
                    m_SettingDic[cfg[0]] = cfg[1];
                }
            }
        }
        #endregion
        private void LoadFpsSettingInfo()
        {
            CAutoscreenLimit tempInfo = null;
            CfgManager.GetInstance().Foreach<CAutoscreenLimit>(CAutoscreenLimit.TableName, delegate(Bean obj)
            {
                tempInfo = (CAutoscreenLimit)obj;
                m_FpsSetting.Add(tempInfo);
                return false;
            });
        }

        public int F_GetControlVal(EM_ImageQuality vQuality,EM_FPSControlType vType)
        {
            // The FPS table is loaded lazily.
            if(m_FpsSetting.Count == 0)
            {
                LoadFpsSettingInfo();
            }
            for (int i = 0; i < m_FpsSetting.Count; i++)
            {
                CAutoscreenLimit temp = m_FpsSetting[i];
                if (temp.q_screen_quilty_type == (int)vQuality && temp.q_type == (int)vType)
                {
                    return temp.q_limit;
                }
            }
            // When no row matches, the types available for that quality are logged and the method
            // returns 0.
            string typeStr = "type:";
            for (int i = 0; i < m_FpsSetting.Count; i++)
            {
                CAutoscreenLimit temp = m_FpsSetting[i];
                if (temp.q_screen_quilty_type == (int)vQuality)
                {
                    typeStr = typeStr + " " + temp.q_type;
                }
            }
            typeStr = typeStr + " can not find type:" + (int)vType;
            Debuger.Log(typeStr);
            return 0;
        }

        public string F_GetNotice()
        {
           // A missing notice file yields an empty string.
           if (PathHelper.GetInstance().F_CheckFileExists(NOTICEPATH))
            {
                return File.ReadAllText(NOTICEPATH, Encoding.UTF8);
            }
           return string.Empty;
        }

        public void F_SaveNotice(string txt)
        {
            // Replaces the whole notice file.
            File.WriteAllText(NOTICEPATH, txt);
        }

        public void F_AnalysisSaveInfo(string txt)
        {
            // Earlier server values are cleared first, so an empty or null text leaves the
            // dictionary empty.
            m_ServerSaveInfos.Clear();
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            string[] configStr = txt.Split('\n');
            for (int i = 0; i < configStr.Length; i++)
            {
                if (!string.IsNullOrEmpty(configStr[i]))
                {
                    string[] singleInfo = configStr[i].Split('=');
                    // Lines need at least one '='; for "a=b=c" only "b" is stored under "a".
                    if (singleInfo.Length > 1)
                    {
                        m_ServerSaveInfos[singleInfo[0]] = singleInfo[1];
                    }
                }
            }
        }

        public string F_GetServerSaveInfo(EM_ServerSaveType key)
        {
            string result = key.ToString();
            if (m_ServerSaveInfos.ContainsKey(result))
            {
                return m_ServerSaveInfos[result];
            }
            return string.Empty;
        }

        public void F_SetServerSaveInfo(EM_ServerSaveType key, string txt)
        {
            m_ServerSaveInfos[key.ToString()] = txt;
            // Every change sends the full set of server values, not just the changed key.
            F_SaveServerInfo();
        }

        public void F_SaveServerInfo()
        {
            List<string> settingList = new List<string>();
            foreach (KeyValuePair<string, string> pair in m_ServerSaveInfos)
            {
                settingList.Add(pair.Key + '=' + pair.Value);
            }
            // Nothing is sent when there are no values.
            if (settingList.Count > 0)
            {
                string txts = string.Join("\n",settingList.ToArray());
                SystemSettingMgr.GetInstance().V_NetLogic.F_ReqSaveServerInfo(txts);
            }
        }
    }
}
