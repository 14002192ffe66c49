/*
 * Keeps the chat settings panel in step with the chat model and the saved role settings. F_Init
 * copies the current filter flags, voice type and auto-play flags into the toggles and decides
 * which rows are visible. Start runs F_Init once and then lays out the grids. The toggle callbacks
 * write each change back: filter toggles go to the ChatModel field chosen by the sender's
 * GameObject name, and voice and auto-play toggles go through SystemSettingMgr. The shared m_bInit
 * flag is false while F_Init sets the toggles, and every callback ignores input until it is true,
 * so loading values never writes them back.
 */
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Chat;
using MU.Manager;
using MU.Define;
using Core.Panel;
using UnityEngine;
using MU.Entity;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Tool;
using MU.Scence;
using MU.Guild;

namespace MU.UI.Guild
{
    /// <summary>
    /// 聊天设置
    /// </summary>
    public class PanelChatSetUI : BaseTabPanel
    {
        /// <summary>
        /// Filter toggles for the ChatModel show flags. A change reaches the model only when the
        /// sending GameObject is named filter_1 through filter_10, because OnSetFilter matches on
        /// that name.
        /// </summary>
        [SerializeField]
        UIToggle m_Filter1;

        [SerializeField]
        UIToggle m_Filter2;

        [SerializeField]
        UIToggle m_Filter3;

        [SerializeField]
        UIToggle m_Filter4;

        [SerializeField]
        UIToggle m_Filter5;
       
        [SerializeField]
        UIToggle m_Filter6;

        [SerializeField]
        UIToggle m_Filter7;

        [SerializeField]
        UIToggle m_Filter8;

        [SerializeField]
        UIToggle m_Filter9;

        [SerializeField]
        UIToggle m_Filter10;

        /// <summary>
        /// Voice type toggles. In OnSetSoundType the names sound_1, sound_2 and sound_3 map to the
        /// stored values 0, 1 and 2.
        /// </summary>
        [SerializeField]
        UIToggle m_Sound1;
        [SerializeField]
        UIToggle m_Sound2;
        [SerializeField]
        UIToggle m_Sound3;

        /// <summary>
        /// There are two sets of auto-play toggles, one without and one with the _g suffix, and
        /// each toggle loads from and saves to its own EM_RoleSettingType key. The Guild toggles
        /// use the AutoPlay_Group and AutoPlay_Group_g keys.
        /// </summary>
        [SerializeField]
        UIToggle AutoPlay_Role;
        [SerializeField]
        UIToggle AutoPlay_Temp;
        [SerializeField]
        UIToggle AutoPlay_Guild;
        [SerializeField]
        UIToggle AutoPlay_World;
        [SerializeField]
        UIToggle AutoPlay_Map;
        [SerializeField]
        UIToggle AutoPlay_Alliance;
        [SerializeField]
        UIToggle AutoPlay_GlobalWorld;

        [SerializeField]
        UIToggle AutoPlay_Role_g;
        [SerializeField]
        UIToggle AutoPlay_Temp_g;
        [SerializeField]
        UIToggle AutoPlay_Guild_g;
        [SerializeField]
        UIToggle AutoPlay_World_g;
        [SerializeField]
        UIToggle AutoPlay_Map_g;
        [SerializeField]
        UIToggle AutoPlay_Alliance_g;
        [SerializeField]
        UIToggle AutoPlay_GlobalWorld_g;

        /// <summary>
        /// Grids that hold the toggle rows. Start repositions them after F_Init has changed which
        /// rows are active.
        /// </summary>
        [SerializeField]
        UIGrid m_Grid1;
        [SerializeField]
        UIGrid m_Grid2;
        [SerializeField]
        UIGrid m_Grid3;
        /// <summary>
        /// Stays false while F_Init pushes stored values into the toggles, and every change handler
        /// returns early until it is true.
        /// </summary>
        bool m_bInit = false;

        /// <summary>
        /// F_Init runs before the grids are repositioned, so the layout is computed from the final
        /// set of active rows.
        /// </summary>
        void Start()
        {
            F_Init();
            m_Grid1.Reposition();
            m_Grid2.Reposition();
            m_Grid3.Reposition();
        }

        /// <summary>
        /// This can be called again to reload values. It clears m_bInit first, so any handler fired
        /// by the Set calls below does nothing, and it sets the flag again only after all toggles
        /// hold stored values.
        /// </summary>
        public void F_Init()
        {
            m_bInit = false;
            ChatModel model = ChatManager.GetInstance().V_ChatModel;
            m_Filter1.Set(model.v_ShowSystem);
            m_Filter2.Set(model.v_ShowWorld);
            m_Filter3.Set(model.v_ShowSystemTeam);
            m_Filter4.Set(model.v_ShowTeam);
            m_Filter5.Set(model.v_ShowLaBa);
            m_Filter6.Set(model.v_ShowGroup);
            m_Filter7.Set(model.v_ShowMap);
            m_Filter8.Set(model.v_ShowAlliance);
            m_Filter9.Set(model.v_ShowGlobalWorld);
            m_Filter10.Set(model.v_ShowHost);
            // The voice type is read from the saved setting and copied into the model, so the
            // model follows the saved value and not the other way round. Example: a stored 1
            // becomes m_VoiceType 1 and turns on m_Sound2; a value outside 0 to 2 turns on none of
            // the three toggles.
            model.m_VoiceType = (byte)SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.VoiceType);
            if (model.m_VoiceType == 0)
            {
                m_Sound1.Set(true);
            }
            else if (model.m_VoiceType == 1)
            {
                m_Sound2.Set(true);
            }
            else if (model.m_VoiceType == 2)
            {
                m_Sound3.Set(true);
            }
            // The plain toggles and their _g counterparts read separate keys, so the two groups
            // can hold different values for the same channel.
            AutoPlay_Role.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Role));
            AutoPlay_Temp.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Temp));
            AutoPlay_Guild.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Group));
            AutoPlay_World.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_World));
            AutoPlay_Map.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Map));
            AutoPlay_Alliance.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Alliance));
            AutoPlay_GlobalWorld.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_GlobalWorld));

            AutoPlay_Role_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Role_g));
            AutoPlay_Temp_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Temp_g));
            AutoPlay_Guild_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Group_g));
            AutoPlay_World_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_World_g));
            AutoPlay_Map_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Map_g));
            AutoPlay_Alliance_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_Alliance_g));
            AutoPlay_GlobalWorld_g.Set(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_GlobalWorld_g));
            // Set before the visibility changes below, which only show or hide rows and do not
            // change their values.
            m_bInit = true;
            // The alliance filter and both alliance auto-play toggles appear only when the user
            // has guild info with an allianceGuildId above zero. A null info or an id of 0 hides
            // all three.
            GuildInfo info = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (info != null && info.allianceGuildId > 0)
            {
                m_Filter8.gameObject.SetActive(true);
                AutoPlay_Alliance.gameObject.SetActive(true);
                AutoPlay_Alliance_g.gameObject.SetActive(true);
            }
            else
            {
                m_Filter8.gameObject.SetActive(false);
                AutoPlay_Alliance.gameObject.SetActive(false);
                AutoPlay_Alliance_g.gameObject.SetActive(false);
            }
            m_Filter9.gameObject.SetActive(false); //暂时隐藏全局喇叭的过滤和自动播报
            // The host filter is shown only when the config entry exists, its integer value is
            // exactly 1 and the chat radio reports itself visible. In every other case bHost stays
            // false and m_Filter10 is hidden.
            bool bHost = false;
            CGlobal dda = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7014); //网络开启的功能模块
            if (dda != null && dda.q_int_value == 1 && ChatManager.GetInstance().V_Radio.F_IsVisible())
            {
                bHost = true;
            }
            m_Filter10.gameObject.SetActive(bHost);
            // Both global-world auto-play toggles are hidden in every case, as is m_Filter9 above.
            AutoPlay_GlobalWorld.gameObject.SetActive(false);
            AutoPlay_GlobalWorld_g.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stores the toggle state directly in the ChatModel field that matches the sender's name,
        /// and unknown names change nothing. Example: turning off the object named filter_7 sets
        /// v_ShowMap to false.
        /// </summary>
        public void OnSetFilter(bool isPress, GameObject Obj)
        {
            if (m_bInit)
            {
                ChatModel model = ChatManager.GetInstance().V_ChatModel;
                switch (Obj.name)
                {
                    case "filter_1":
                        model.v_ShowSystem = isPress;
                        break;
                    case "filter_2":
                        model.v_ShowWorld = isPress;
                        break;
                    case "filter_3":
                        model.v_ShowSystemTeam = isPress;
                        break;
                    case "filter_4":
                        model.v_ShowTeam = isPress;
                        break;
                    case "filter_5":
                        model.v_ShowLaBa = isPress;
                        break;
                    case "filter_6":
                        model.v_ShowGroup = isPress;
                        break;
                    case "filter_7":
                        model.v_ShowMap = isPress;
                        break;
                    case "filter_8":
                        model.v_ShowAlliance = isPress;
                        break;
                    case "filter_9":
                        model.v_ShowGlobalWorld = isPress;
                        break;
                    case "filter_10":
                        model.v_ShowHost = isPress;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only when a toggle is turned on (isPress true), so turning a sound toggle off never
        /// changes the stored type. The chosen value is written to the model first and then saved
        /// through OnVoiceType.
        /// </summary>
        public void OnSetSoundType(bool isPress, GameObject Obj)
        {
            if (m_bInit && isPress)
            {
                ChatModel model = ChatManager.GetInstance().V_ChatModel;
                switch (Obj.name)
                {
                    case "sound_1":
                        model.m_VoiceType = 0;
                        OnVoiceType(model.m_VoiceType);
                        break;
                    case "sound_2":
                        model.m_VoiceType = 1;
                        OnVoiceType(model.m_VoiceType);
                        break;
                    case "sound_3":
                        model.m_VoiceType = 2;
                        OnVoiceType(model.m_VoiceType);
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Each auto-play handler below saves one boolean setting and ignores calls made before
        /// F_Init has finished. The Team handlers write the AutoPlay_Temp keys and the Guild
        /// handlers write the AutoPlay_Group keys, the same keys F_Init reads into those toggles.
        /// </summary>
        public void OnAutoPlay_Role(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Role, val);
        }
        public void OnAutoPlay_Team(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Temp, val);
        }
        public void OnAutoPlay_Guild(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Group, val);
        }
        public void OnAutoPlay_World(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_World, val);
        }
        public void OnAutoPlay_Map(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Map, val);
        }
        public void OnAutoPlay_Alliance(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Alliance, val);
        }
        public void OnAutoPlay_GlobalWorld(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_GlobalWorld, val);
        }

        /// <summary>
        /// The _g toggle set follows the same pattern, with each handler writing the _g key of its
        /// channel.
        /// </summary>
        public void OnAutoPlay_Role_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Role_g, val);
        }
        public void OnAutoPlay_Team_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Temp_g, val);
        }
        public void OnAutoPlay_Guild_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Group_g, val);
        }
        public void OnAutoPlay_World_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_World_g, val);
        }
        public void OnAutoPlay_Map_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Map_g, val);
        }
        public void OnAutoPlay_Alliance_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_Alliance_g, val);
        }
        public void OnAutoPlay_GlobalWorld_g(bool val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_GlobalWorld_g, val);
        }

        /// <summary>
        /// Saves the voice type as an integer setting under the key F_Init reads on the next load.
        /// Like the other handlers, it is skipped before initialisation.
        /// </summary>
        public void OnVoiceType(byte val)
        {
            if (!m_bInit)
            {
                return;
            }
            SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.VoiceType, val);
        }
    }
}
