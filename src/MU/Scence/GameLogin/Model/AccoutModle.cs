/*
 * Holds the account's sign-in fields, which the Init* methods copy from their parameters, along
 * with bind flags, the GM level and the character list with a selected index. F_SetRoleList
 * replaces the list and resets the selection. F_GetSelectRoleID reads the list through that
 * selection, falling back to a caller-given slot. F_GetIsCreateRole compares the list's size with
 * MAX_ROLE_NUM.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Scence.GameLogin.Model
{
    /// <summary>
    /// The logged-in account: the platform sign-in data the SDK callbacks hand over (PhoneMsgReceiver),
    /// the third-party bind state, the GM level, and the character list of the last login reply.
    /// </summary>
    public class AccoutModle : Core.MVC.Model
    {
        /// <summary>
        /// 同一账号最多角色数
        /// </summary>
        public const int MAX_ROLE_NUM = 3;

        /// <summary>
        /// Both InitPlatData and InitHwPlatData write their credential here. F_ResetEmptyToken
        /// clears it and V_TimeStamp, while uid, platform and the other fields keep their values.
        /// </summary>
        public string V_Token = string.Empty;
        public string V_TimeStamp = string.Empty;
        public string V_Uid = string.Empty;
        public string V_PlatForm = string.Empty;
        public int V_Pid;
        public string V_Gid = "0";
        public string V_Zone = string.Empty;
        /// <summary>
        /// Stays -1 until InitPlatData sets it. SelectServerMgr passes it to
        /// F_GetDefaultServerItem, which only looks it up when it is 0 or more.
        /// </summary>
        public int V_OfficialServerId = -1;
        public string V_UserName = string.Empty;
        public string V_Lang = string.Empty;
        public string V_WebLoginType = string.Empty;
        public bool V_logining;
        public int V_Adult;
        public int V_GMLevel;
        public int V_TencentType;

        public string V_userType = string.Empty;
        public string V_Utid = string.Empty;
        public string V_SdkPublicKey = string.Empty;
        public string V_WebNickname = string.Empty;
        public bool V_IsUnbindLoginOut;
        public bool V_isFaceBookBind;
        public string V_FaceBookBindName = string.Empty;
        public bool V_isGPBind;
        public string V_GooglePlayBindName = string.Empty;
        public bool V_isGCBind;
        public string V_GameCenterBindName = string.Empty;

        /// <summary>
        /// F_SetRoleList replaces a null reply with an empty list, so after that call this list is
        /// not null.
        /// </summary>
        private List<CharacterInfo> m_RoleList = new List<CharacterInfo>();
        /// <summary>
        /// -1 means no slot is chosen, and F_GetSelectRoleID then uses its argument instead.
        /// </summary>
        private int m_SelectChrIdx = -1;

        /// <summary>
        /// 平台登录数据 token__uid__platform[__serverId]
        /// </summary>
        public void InitPlatData(int pPlatform, string pUid, string pToken, int pOfficialServerId)
        {
            V_PlatForm = pPlatform.ToString();
            V_Uid = pUid;
            V_Token = pToken;
            V_OfficialServerId = pOfficialServerId;
        }

        public void InitHwPlatData(int pPid, string pWebLoginType, string pUid, string pSign, string pUserName, string pLang)
        {
            V_Pid = pPid;
            V_WebLoginType = pWebLoginType;
            V_Uid = pUid;
            V_Token = pSign;
            V_UserName = pUserName;
            V_Lang = pLang;
        }

        public void InitWEBindData(string pUtid, string pSdkPublicKey, string pSdkUserType, string pWebNickname, string pErrmsg)
        {
            V_Utid = pUtid;
            V_SdkPublicKey = pSdkPublicKey;
            V_userType = pSdkUserType;
            V_WebNickname = pWebNickname;
        }

        /// <summary>
        /// 注销：清空平台会话，下次登录重新走账号登录
        /// </summary>
        public void F_ResetEmptyToken()
        {
            V_Token = string.Empty;
            V_TimeStamp = string.Empty;
        }

        public void F_SetUserGMInfo(int pLevel)
        {
            V_GMLevel = pLevel;
        }

        public void F_SetRoleList(List<CharacterInfo> pList)
        {
            m_RoleList = pList ?? new List<CharacterInfo>();
            // A new list always resets the selection, so an index chosen on an earlier list is not
            // carried over. Example: a list of 2 roles selects slot 0; an empty list gives -1.
            m_SelectChrIdx = m_RoleList.Count > 0 ? 0 : -1;
        }

        public List<CharacterInfo> F_GetCharacterInfoList()
        {
            return m_RoleList;
        }

        public int V_GetHasRoleNum
        {
            get { return m_RoleList == null ? 0 : m_RoleList.Count; }
        }

        public void F_SetSelectChrIdx(int pIdx)
        {
            // The index is not checked here. F_GetSelectRoleID returns -1 for any index outside
            // the list.
            m_SelectChrIdx = pIdx;
        }

        /// <summary>
        /// The id of the character at the selected slot (the given slot before any selection);
        /// -1 (SelRoleType.Create) when the account has no character there.
        /// </summary>
        public long F_GetSelectRoleID(int pDefaultIdx)
        {
            // Example: with no selection (-1), pDefaultIdx 1 and two roles, idx is 1 and the
            // second role's playerId is returned. With pDefaultIdx 2, idx is out of range and the
            // result is -1.
            int idx = m_SelectChrIdx >= 0 ? m_SelectChrIdx : pDefaultIdx;
            if (m_RoleList == null || idx < 0 || idx >= m_RoleList.Count)
            {
                return -1;
            }
            return m_RoleList[idx].playerId;
        }

        /// <summary>
        /// 是否还能创建角色
        /// </summary>
        public bool F_GetIsCreateRole()
        {
            // With MAX_ROLE_NUM 3, two roles give true and three give false.
            return V_GetHasRoleNum < MAX_ROLE_NUM;
        }
    }
}
