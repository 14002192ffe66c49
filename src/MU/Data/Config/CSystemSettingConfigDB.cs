/*
 * Indexes system setting rows by id and by kind, and screen setting rows by id. LoadSettingFromDB
 * builds the id and kind maps in one pass over the setting table. The kind map then backs the
 * Guaji, Bosstips and Remind views, each of which reshapes one kind's rows. The pay-call map is
 * not filled at init: F_GetAllRemindPayInfos reads it when it is null or empty, so clearing it on
 * unload makes the next call reload it.
 */
using System.Collections.Generic;
using MU.Base.DB;
namespace MU.Data.Config
{
    public class CSystemSettingConfigDB : ConfigBase
    {
        private Dictionary<int, CSystemsetting> m_SystemSettingDic;
        private Dictionary<int, List<CSystemsetting>> m_SystemSettingKindDic;
        private Dictionary<int, CPaycall> m_PayCallDic;
        private Dictionary<int, CSystemScreen> m_SystemScreenSettingDic;

        public CSystemSettingConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            LoadSettingFromDB();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if (null != m_SystemSettingDic)
                m_SystemSettingDic.Clear();

            if (null != m_SystemSettingKindDic)
                m_SystemSettingKindDic.Clear();

            if (null != m_PayCallDic)
                m_PayCallDic.Clear();
            if (null != m_SystemScreenSettingDic)
                m_SystemScreenSettingDic.Clear();
        }

        public CSystemsetting F_GetSettingInfo(int id)
        {
            // Null-checked because the map exists only after LoadSettingFromDB has run.
            if (null != m_SystemSettingDic && m_SystemSettingDic.ContainsKey(id))
                return m_SystemSettingDic[id];
            return null;
        }

        public Dictionary<int, int> F_GetGuajiConfigInfos()
        {
            Dictionary<int, int> result = new Dictionary<int, int>();
            // Builds a fresh map from q_value to q_id for Guaji-kind rows, and a later row with
            // the same q_value wins. For example, rows (q_id 4, q_value 30) then (q_id 9, q_value
            // 30) give {30: 9}.
            if (m_SystemSettingKindDic.ContainsKey((int)EM_SystemSetting.Guaji))
            {
                List<CSystemsetting> temp = m_SystemSettingKindDic[(int)EM_SystemSetting.Guaji];
                for (int iIndex = 0; iIndex < temp.Count; iIndex++)
                {
                    result[temp[iIndex].q_value] = temp[iIndex].q_id;
                }
            }
            return result;
        }

        public Dictionary<int, CSystemsetting> F_GetAllBossInfos()
        {
            Dictionary<int, CSystemsetting> result = new Dictionary<int, CSystemsetting>();
            // Same reshaping as the Guaji view, but the whole row is kept as the value, keyed by
            // q_value.
            if (m_SystemSettingKindDic.ContainsKey((int)EM_SystemSetting.Bosstips))
            {
                List<CSystemsetting> temp = m_SystemSettingKindDic[(int)EM_SystemSetting.Bosstips];
                for (int iIndex = 0; iIndex < temp.Count; iIndex++)
                {
                    result[temp[iIndex].q_value] = temp[iIndex];
                }
            }
            return result;
        }

        public List<CSystemsetting> F_GetAllRemind()
        {
            List<CSystemsetting> result = new List<CSystemsetting>();
            if (m_SystemSettingKindDic.ContainsKey((int)EM_SystemSetting.Remind))
            {
                // The stored kind list itself is returned, not a copy, so callers that change it
                // change the cached config; with no Remind rows a new empty list comes back.
                result = m_SystemSettingKindDic[(int)EM_SystemSetting.Remind];
            }
            return result;
        }

        //获取到所有的配置方案信息
        public Dictionary<int, CPaycall> F_GetAllRemindPayInfos()
        {
            // Loaded on demand only; if the table is empty, this branch reads it again on every
            // call.
            if (null == m_PayCallDic || m_PayCallDic.Count == 0)
            {
                m_PayCallDic = ReadTable<int, CPaycall>(CPaycall.TableName);
            }
            return m_PayCallDic;
        }

        /// <summary>
        /// 获取某个分辨率的设置信息
        /// </summary>
        /// <param name="iQid"></param>
        public CSystemScreen F_GetOneScreenSetting(int iQid)
        {
            CSystemScreen systemSetting = null;
            // TryGetValue leaves systemSetting null when the id is absent, so a missing id returns
            // null.
            m_SystemScreenSettingDic.TryGetValue(iQid, out systemSetting);
            return systemSetting;
        }

        private void LoadSettingFromDB()
        {
            m_SystemSettingDic = new Dictionary<int, CSystemsetting>();
            m_SystemSettingKindDic = new Dictionary<int, List<CSystemsetting>>();
            m_SystemScreenSettingDic = new Dictionary<int, CSystemScreen>();
            CfgManager.GetInstance().Foreach<CSystemsetting>(CSystemsetting.TableName, (obj) =>
            {
                CSystemsetting info = (CSystemsetting)obj;
                // On a repeated q_id the first row stays in the id map and an error is logged, but
                // the row is still appended to its kind list below, so kind views can hold both
                // rows.
                if (!m_SystemSettingDic.ContainsKey(info.q_id))
                {
                    m_SystemSettingDic.Add(info.q_id, info);
                }
                else
                {
                    Debuger.LogError("存在相同id");
                }

                if (m_SystemSettingKindDic.ContainsKey(info.q_kind))
                {
                    m_SystemSettingKindDic[info.q_kind].Add(info);
                }
                else
                {
                    m_SystemSettingKindDic.Add(info.q_kind, new List<CSystemsetting>() { info });
                }
                return false;
            });


            // Screen rows follow the same rule: the first row per q_id is kept and later
            // duplicates are only logged.
            CfgManager.GetInstance().Foreach<CSystemScreen>(CSystemScreen.TableName, (obj) =>
            {
                CSystemScreen ScrInfo = (CSystemScreen)obj;
                if (!m_SystemScreenSettingDic.ContainsKey(ScrInfo.q_id))
                {
                    m_SystemScreenSettingDic.Add(ScrInfo.q_id, ScrInfo);
                }
                else
                {
                    Debuger.LogError("存在相同id");
                }
                return false;
            });



        }
    }
}
