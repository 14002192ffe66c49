using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;

namespace MU.AppEvaluate
{
    /// <summary>
    /// Asks the player to rate the app in its store after good moments (equipment, runes, job change
    /// ...). The prompt is the phone's own dialog (PhoneHelper.ShowEvaluateAlertView); its answer comes
    /// back through PhoneMsgReceiver.CloseAlertView. The store itself is an outside service that is not
    /// rebuilt here. It also keeps the in-game feedback count (PanelFeedback).
    /// </summary>
    public class AppEvaluateMgr
    {
        private static AppEvaluateMgr m_Instance;

        public AppEvaluateModel V_AppEvaluateModel = new AppEvaluateModel();

        public static AppEvaluateMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new AppEvaluateMgr();
            }
            return m_Instance;
        }

        /// <summary>
        /// Counts a good moment of that kind; when it is due the store rating prompt is shown.
        /// </summary>
        public bool F_EvaluteApp(EM_AppEvaluateType pType, params object[] pArgs)
        {
            if (!V_AppEvaluateModel.F_AddMoment(pType))
            {
                return false;
            }
            PhoneHelper.GetInstance().ShowEvaluateAlertView(Localization.Get("app_evaluate_tips"),
                Localization.Get("app_evaluate_ok"), Localization.Get("app_evaluate_cancel"));
            return true;
        }
    }

    /// <summary>
    /// What the rating prompt rests on, kept in the role settings: whether the player rated
    /// (AppIsEvaluate), when to ask again (AppNextNoticeTime) and the feedback count of the day.
    /// </summary>
    public class AppEvaluateModel : Core.MVC.Model
    {
        /// <summary>
        /// "Not now" asks again a day later; the feedback count starts again a day after the first
        /// feedback (seconds).
        /// </summary>
        public const int NEXT_NOTICE_SECONDS = 24 * 3600;
        public const int FEEDBACK_PERIOD_SECONDS = 24 * 3600;

        private Dictionary<EM_AppEvaluateType, int> m_Counts = new Dictionary<EM_AppEvaluateType, int>();

        /// <summary>
        /// How many moments of a kind make the prompt due (the enum's notes: 20 equipment, 4
        /// compositions, 10 treasure equipment); every other kind asks at once.
        /// </summary>
        public static int F_GetNeedCount(EM_AppEvaluateType pType)
        {
            switch (pType)
            {
                case EM_AppEvaluateType.GetEquip:
                    return 20;
                case EM_AppEvaluateType.ComposeEquip:
                    return 4;
                case EM_AppEvaluateType.FindEquipTreasure:
                    return 10;
                default:
                    return 1;
            }
        }

        private static int Now()
        {
            return BattleMgr.V_ServerTime;
        }

        public int F_GetCount(EM_AppEvaluateType pType)
        {
            int count;
            m_Counts.TryGetValue(pType, out count);
            return count;
        }

        /// <summary>
        /// Counts one moment; true when the prompt is due now (then the count starts again). Never
        /// due once the player has rated, or before the "ask later" time.
        /// </summary>
        public bool F_AddMoment(EM_AppEvaluateType pType)
        {
            SystemSettingMgr setting = SystemSettingMgr.GetInstance();
            if (setting.F_GetBoolSettingVal(EM_RoleSettingType.AppIsEvaluate))
            {
                return false;
            }
            if (Now() < setting.F_GetIntSettingVal(EM_RoleSettingType.AppNextNoticeTime))
            {
                return false;
            }
            int count = F_GetCount(pType) + 1;
            if (count >= F_GetNeedCount(pType))
            {
                m_Counts[pType] = 0;
                return true;
            }
            m_Counts[pType] = count;
            return false;
        }

        /// <summary>
        /// The player chose to rate: never ask again.
        /// </summary>
        public void F_GoToEvaluate()
        {
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AppIsEvaluate, true);
            DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
        }

        /// <summary>
        /// The player chose "later": ask again after NEXT_NOTICE_SECONDS.
        /// </summary>
        public void F_NoticeNextTime()
        {
            SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppNextNoticeTime, Now() + NEXT_NOTICE_SECONDS);
            DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
        }

        /// <summary>
        /// The store id of the app: its package name.
        /// </summary>
        public string F_GetAppID()
        {
            return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.BuildPackage);
        }

        /// <summary>
        /// A day after the first feedback the count of sent feedback starts again from 0.
        /// </summary>
        public void F_RefreshFeedbackCount()
        {
            SystemSettingMgr setting = SystemSettingMgr.GetInstance();
            int first = setting.F_GetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime);
            if (first > 0 && Now() - first >= FEEDBACK_PERIOD_SECONDS)
            {
                setting.F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackCount, 0);
                setting.F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime, 0);
            }
        }

        /// <summary>
        /// Marks the time of the first feedback of a period.
        /// </summary>
        public void F_RecordFirstFeedbackTime()
        {
            SystemSettingMgr setting = SystemSettingMgr.GetInstance();
            if (setting.F_GetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime) <= 0)
            {
                setting.F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime, Now());
            }
        }

        /// <summary>
        /// The form fields of a feedback post: the text and who sends it.
        /// </summary>
        public Dictionary<string, string> F_GetFeedbackPostData(string pTitle, string pContent)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["title"] = pTitle ?? string.Empty;
            data["content"] = pContent ?? string.Empty;
            var user = BattleMgr.GetInstance().V_UserModel;
            if (user != null)
            {
                data["roleId"] = user.V_ID.ToString();
                data["roleName"] = user.V_Name ?? string.Empty;
                data["serverId"] = user.V_ServerId.ToString();
            }
            data["userId"] = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.UserId);
            return data;
        }
    }
}
