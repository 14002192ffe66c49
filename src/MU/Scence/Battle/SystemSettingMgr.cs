/*
 * Reads and writes player settings stored as text, converting them to bool, int, long or string.
 * Role settings keyed by EM_RoleSettingType are read through F_GetRoleSettingVal and saved through
 * F_SaveRoleSettingToLocal on the DBMgr settings database. EM_SettingConstant values are read
 * through F_GetSettingValue or kept in Unity PlayerPrefs.
 */
using UnityEngine;
using System;

using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;
using MU.Manager;
using MU.Define;


namespace MU.Scence.Battle
{
    public class SystemSettingMgr
    {
        public SystemSettingNetLogic V_NetLogic = new SystemSettingNetLogic();
        public SystemSettingModel V_Model = new SystemSettingModel();

        private SystemSettingMgr()
        {
            // Runs once, when GetInstance first builds the manager, so the net logic's events are
            // set up before any caller gets the instance.
            V_NetLogic.F_InitEvent();
        }

        private static SystemSettingMgr m_sInstance = null;
        public static SystemSettingMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new SystemSettingMgr();
            }

            return m_sInstance;
        }

        #region bool
        public bool F_GetBoolSettingVal(EM_RoleSettingType type)
        {
            string _str = DBMgr.GetInstance().V_SettingConfigDB.F_GetRoleSettingVal(type);

            if (!string.IsNullOrEmpty(_str))
            {
                // Only the exact text "1" means true; "0", "true" or any other text reads as
                // false, matching what F_SetBoolSettingVal writes.
                if (_str == "1")
                    return true;
                else return false;
            }

            return false;
        }

        public void F_SetBoolSettingVal(EM_RoleSettingType type, bool val)
        {
            string _str = "0";

            if (val)
                _str = "1";

            DBMgr.GetInstance().V_SettingConfigDB.F_SaveRoleSettingToLocal(type, _str);
        }
        #endregion bool

        #region int
        public int F_GetIntSettingVal(EM_RoleSettingType type)
        {
            string _str = DBMgr.GetInstance().V_SettingConfigDB.F_GetRoleSettingVal(type);

            // Null or empty text gives 0; other text goes to int.Parse, which throws on text such
            // as "abc" that is not a whole number.
            if (!string.IsNullOrEmpty(_str))
                return int.Parse(_str);

            return 0;
        }

        public void F_SetIntSettingVal(EM_RoleSettingType type, int val)
        {
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveRoleSettingToLocal(type, val.ToString());
        }
        #endregion int

        #region str
        public string F_GetStrSettingVal(EM_RoleSettingType type)
        {
            return DBMgr.GetInstance().V_SettingConfigDB.F_GetRoleSettingVal(type);
        }

        public void F_SetStrSettingVal(EM_RoleSettingType type, string val)
        {
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveRoleSettingToLocal(type, val);
        }

        #endregion str

		#region common
		public int F_GetIntSettingVal(EM_SettingConstant type)
        {
            string str = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(type);
            int iValue = 0;
            // TryParse turns null, empty or non-numeric text into 0 without throwing; for example,
            // "42" gives 42 and "4.2" gives 0.
            if (int.TryParse(str, out iValue))
            {
                return iValue;
            }
            return 0;
        }
        public long F_GetLongSettingVal(EM_SettingConstant type)
        {
            // Any exception from the lookup or from Convert.ToInt64, such as overflow or bad text,
            // is swallowed, and 0 is returned.
            try
            {
                string str = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(type);
                if (!string.IsNullOrEmpty(str))
                {
                    return Convert.ToInt64(str);
                }
            }
            catch
            {
            }
            return 0;
        }


        public int F_GetBuiltinIntSettingVal(EM_SettingConstant vConstant)
        {
            // Kept in PlayerPrefs under the enum member's name rather than in the settings
            // database; unset keys read as 0.
            return PlayerPrefs.GetInt(vConstant.ToString(), 0);
        }

        public void F_SetBuiltinIntSettingVal(EM_SettingConstant vConstant, int vValue)
        {
            PlayerPrefs.SetInt(vConstant.ToString(), vValue);
        }

        #endregion common
    }
}
