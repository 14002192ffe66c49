/*
 * Shows a worship statue's owner: rank icon, name, guild, declaration, a rotatable model of their
 * equipment, and a scrolling comment list with a send box. F_Init takes a ResStatueInfo and looks
 * up the statue model by player id. It then builds the preview through F_InitEquipData, replays
 * the existing comments through RefreshComment, and turns the last comment and declaration
 * timestamps into cooldown seconds. Two TimerHeap timers count these cooldowns down once per
 * second, and the comment timer also locks the send button. Model events add comments and refresh
 * the declaration while the window is open. OnDestroy removes the preview, its camera and both
 * timers.
 */
using System.Collections.Generic;
using Core.Panel;
using UnityEngine;
using MU.Entity;
using MU.Define;
using MU.Data.Net;
using MU.Data.Config;
using MU.UI.Base;
using MU.Property;
using MU.Manager;
using Core.MVC;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using Core.Timer;

namespace MU.UI
{
    public class WinStatueInfo : BaseWindow
    {
        private string m_DefaultText = string.Empty;
        /// <summary>
        /// Maps each preset message to its position in the localized list. It is filled on the
        /// first open of the preset panel, and SelectDefalut uses it to turn a clicked row's name
        /// back into text.
        /// </summary>
        private Dictionary<int, string> m_DefaultStr = new Dictionary<int, string>();
        [SerializeField]
        private UILabel m_NameLb;
        [SerializeField]
        private UILabel m_GuildLb;
        [SerializeField]
        private UISprite m_RankSprite;
        [SerializeField]
        private UILabel m_DeclarationLb;
        [SerializeField]
        private UIButton m_BtnChange;
        [SerializeField]
        private UIButton m_BtnInfo;
        [SerializeField]
        private UIButton m_BtnSend;
        [SerializeField]
        private UIButton m_BtnDefaultMSG;
        [SerializeField]
        private UIInput m_Input;
        [SerializeField]
        private UITexture m_Tex;
        [SerializeField]
        private UIScrollView m_Scroll;
        [SerializeField]
        private GameObject m_CommentObj;
        [SerializeField]
        private GameObject m_DefaultPanel;
        [SerializeField]
        private UIScrollView m_DefaultScroll;
        [SerializeField]
        private GameObject m_DefaultObj;
        [SerializeField]
        private UIWidget m_ScrollBack;
        [SerializeField]
        private UISprite m_SendBtnSprite;

        /// <summary>
        /// Comment rows in display order, capped at maxCommentNum. Once the cap is reached, the
        /// oldest row is reused for the newest comment.
        /// </summary>
        private List<CommentItem> comments = new List<CommentItem>();
        /// <summary>
        /// Visible height of the comment area. Content taller than this scrolls and sets the
        /// backing widget's height.
        /// </summary>
        [SerializeField]
        private float m_PageHeight = 400f;
        [SerializeField]
        private float m_BottomHeight = 2f;
        /// <summary>
        /// Total stacked height of all comment rows. It is recomputed on every RefreshComment call,
        /// so the starting value is replaced on the first call.
        /// </summary>
        private float m_WordHeight = 24f;

        [SerializeField]
        private UILabel m_timeLb;
        [SerializeField]
        private UILabel m_btnLb;

        /// <summary>
        /// Indexed by the statue's V_Idx and prefixed with "tongyong_" to form the rank sprite
        /// name, so V_Idx must be 0 to 4.
        /// </summary>
        string[] rankSprites = new string[]
        {
            "0299",
            "0300",
            "0301",
            "0381",
            "0382"
        };
        /// <summary>
        /// Send button sprites: index 0 while the comment cooldown runs, index 1 when sending is
        /// allowed.
        /// </summary>
        string[] btnSprite = new string[]
        {
            "tongyong_0001",
            "tongyong_0004"
        };

        private WorshipStatueModel m_CurSelect;

        private int curCommentNum;
        private int maxCommentNum = 30;
        private bool m_bLockPage;
        private bool m_bReachLast;

        private CGlobal maxCommentCfg;
        /// <summary>
        /// Its q_int_value is the cooldown length in seconds, used for both comments and
        /// declarations.
        /// </summary>
        private CGlobal timeCfg;
        private uint m_CommentTimerId;
        /// <summary>
        /// Remaining comment cooldown in seconds; 0 means a comment may be sent.
        /// </summary>
        private int m_CommentTime;
        private uint m_DeclarationTimerId;
        private int m_DeclarationTime;

        /// <summary>
        /// Shared by all instances and incremented for each preview built. Each model and its
        /// camera are therefore shifted a further 1000 units along x, which keeps successive
        /// previews apart.
        /// </summary>
        static int index = 0;
        private CameraData m_cameraData;
        private PlayerView m_player;
        private MU.Entity.Player player;

        /// <summary>
        /// Set by CommentTimer while seconds remain and cleared when the cooldown ends. Send
        /// returns early while it is true.
        /// </summary>
        private bool m_IsCountDowning = false;

        private User MySelf
        {
            get
            {
                return Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            }
        }
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWorshipStatueInfo;
        }

        protected override void Awake()
        {
            base.Awake();
            // Read in Awake, so the comment cap and the cooldown length exist before F_Init or any
            // comment event uses them.
            maxCommentCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1811);
            maxCommentNum = maxCommentCfg.q_int_value;
            timeCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1804);
        }
        protected override void Start()
        {
            base.Start();
            Init(ActivityMgr.GetInstance().V_Model);
            EventDelegate.Add(m_BtnSend.onClick, Send);
            EventDelegate.Add(m_BtnDefaultMSG.onClick, ClickDefault);
            EventDelegate.Add(m_BtnInfo.onClick, Info);
            EventDelegate.Add(m_BtnChange.onClick, Change);
            // From here on, AddNewComment and ChangeDeclaration run on model events that carry a
            // player id in args[0].
            BindModel(EM_ActivityEvent.AddNewComment, AddNewComment);
            BindModel(EM_ActivityEvent.ChanegDeclaration, ChangeDeclaration);

            m_Scroll.onDragStarted += OnDragStart;
            m_Scroll.onDragFinished += OnDragEnd;

            m_Input.defaultText = Localization.Get("design_mobai_desc13");

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Releases what F_InitEquipData created (the preview camera, the PlayerView object and
            // its camera slot), then any running cooldown timers.
            Destroy(m_cameraData.cameraObject);
            if (m_player != null)
            {
                Destroy(m_player.gameObject);
            }
            ShotByOrthographic.GetInstance().F_RemoveCamera(m_cameraData.index);
            if (m_CommentTimerId != 0)
            {
                TimerHeap.DelTimer(m_CommentTimerId);
            }
            if (m_DeclarationTimerId != 0)
            {
                TimerHeap.DelTimer(m_DeclarationTimerId);
            }
        }

        public void F_Init(ResStatueInfo data)
        {
            // The statue model is looked up by player id from the statue list view. Rank, name,
            // guild and declaration all come from that model, not from data.
            m_CurSelect = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_GetModel(data.playerId);
            m_RankSprite.spriteName = string.Format("tongyong_{0}", rankSprites[m_CurSelect.V_Idx]);
            m_NameLb.text = m_CurSelect.V_PlayerName;
            m_GuildLb.text = m_CurSelect.V_GuideName;
            m_DeclarationLb.text = m_CurSelect.V_Declaration;

            // The change-declaration button appears only on the user's own statue.
            m_BtnChange.gameObject.SetActive(MySelf.V_ID == data.playerId);

            F_InitEquipData(data.playerInfo);

            for (int i = 0; i < data.comments.Count; i++)
            {
                RefreshComment(data.comments[i]);
            }

            // A zero timestamp means no earlier comment, so there is no cooldown. Otherwise the
            // remaining seconds are computed against server time.
            if (data.lastCommentTime == 0)
            {
                m_CommentTime = 0; //可评论
            }
            else
            {
                m_CommentTime = GetCountDownTime(data.lastCommentTime);
            }

            if (data.lastDeclareTime == 0)
            {
                m_DeclarationTime = 0;
            }
            else
            {
                m_DeclarationTime = GetCountDownTime(data.lastDeclareTime);
            }

            // Both state methods run even when the time is zero, so the send button also gets its
            // enabled look.
            CommentTimerState();
            DeclarationTimerState();
        }

        /// <summary>
        /// With time left, this replaces any existing comment timer with a new 1-second repeating
        /// one, so only one timer ticks. It also shows the greyed button with the countdown label
        /// and disables the button's collider. With no time left, it stops the timer and restores
        /// the clickable button.
        /// </summary>
        private void CommentTimerState()
        {
            if (m_CommentTime > 0)
            {
                if (m_CommentTimerId != 0)
                {
                    TimerHeap.DelTimer(m_CommentTimerId);
                    m_CommentTimerId = TimerHeap.AddTimer(0, 1000,CommentTimer);
                }
                else
                {
                    m_CommentTimerId = TimerHeap.AddTimer(0, 1000, CommentTimer);
                }
                m_SendBtnSprite.spriteName = btnSprite[0];
                m_btnLb.gameObject.SetActive(false);
                m_timeLb.gameObject.SetActive(true);
                m_BtnSend.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                if (m_CommentTimerId != 0)
                {
                    TimerHeap.DelTimer(m_CommentTimerId);
                    m_CommentTimerId = 0;
                }
                m_SendBtnSprite.spriteName = btnSprite[1];
                m_btnLb.gameObject.SetActive(true);
                m_timeLb.gameObject.SetActive(false);
                m_BtnSend.GetComponent<BoxCollider>().enabled = true;

                m_IsCountDowning = false;
            }
        }

        private void CommentTimer()
        {
            // Unity's overloaded null check skips ticks that arrive after the window's object has
            // been destroyed.
            if (this == null || this.gameObject == null)
            {
                return;
            }

            // Decrements once per second. At zero, CommentTimerState unlocks sending; otherwise
            // the label is updated, so 5 seconds left shows the localized text followed by "(5)".
            m_CommentTime--;
            if (m_CommentTime == 0)
            {
                CommentTimerState();
                return;
            }
            m_IsCountDowning = true;
            m_timeLb.text = Localization.Get("design_mobai_desc18") + "("+ m_CommentTime+")";
            if (m_SendBtnSprite.spriteName != btnSprite[0])
            {
                m_SendBtnSprite.spriteName = btnSprite[0]; ;
            }
        }

        /// <summary>
        /// Uses the same single-timer handling as CommentTimerState but changes no UI.
        /// m_DeclarationTime is read only when the declaration editor is opened.
        /// </summary>
        private void DeclarationTimerState()
        {
            if (m_DeclarationTime > 0)
            {
                if (m_DeclarationTimerId != 0)
                {
                    TimerHeap.DelTimer(m_DeclarationTimerId);
                    m_DeclarationTimerId = TimerHeap.AddTimer(0, 1000, DeclarationTimer);
                }
                else
                {
                    m_DeclarationTimerId = TimerHeap.AddTimer(0, 1000, DeclarationTimer);
                }
                
            }
            else
            {
                if(m_DeclarationTimerId != 0)
                {
                    TimerHeap.DelTimer(m_DeclarationTimerId);
                    m_DeclarationTimerId = 0;
                }
            }
        }

        private void DeclarationTimer()
        {
            // Stops itself through DeclarationTimerState once the count reaches zero or below.
            m_DeclarationTime--;
            if(m_DeclarationTime <= 0)
            {
                DeclarationTimerState();
            }
        }

        /// <summary>
        /// Converts a millisecond timestamp to seconds and returns how much of the cooldown is
        /// left. For example, t = 100000 gives 100. With a cooldown of 60 and server time 130, dis
        /// is 30 and the method returns 30. From server time 160 onward it returns 0.
        /// </summary>
        private int GetCountDownTime(long t)
        {
            int ls = (int)(t / 1000);
            int dis = BattleMgr.V_ServerTime - ls;
            if (dis >= timeCfg.q_int_value)
            {
                return 0;
            }
            else
            {
                return timeCfg.q_int_value - dis;
            }
        }

        /// <summary>
        /// Declaration changes by any player arrive here. The label refreshes only for the
        /// displayed statue, and the cooldown restarts only when the change was the user's own.
        /// </summary>
        private void ChangeDeclaration(params object[] args)
        {
            long id = (long)args[0];
            if (id == m_CurSelect.V_ID)
            {
                m_DeclarationLb.text = m_CurSelect.V_Declaration;
            }
            if (id == MySelf.V_ID)
            {
                m_DeclarationTime = timeCfg.q_int_value;
                DeclarationTimerState();
            }
        }

        /// <summary>
        /// Only comments on the displayed statue are added. The text is fetched from the activity
        /// model by that player id.
        /// </summary>
        private void AddNewComment(params object[] args)
        {
            long id = (long)args[0];
            if (id == m_CurSelect.V_ID)
            {
                string comment = ActivityMgr.GetInstance().V_Model.F_GetNewComment(id);
                RefreshComment(comment);
            }
        }

        /// <summary>
        /// Adds one comment and restacks every row from y = 180 downward, each row taking its
        /// height plus a 22-unit gap. At the cap, the oldest row is moved to the end and reused
        /// instead of a new one being created. For example, rows of height 30 and 40 sit at y 180
        /// and 128, giving a content height of 114.
        /// </summary>
        private void RefreshComment(string comment)
        {
            float y = 0;
            if (comments.Count >= maxCommentNum)
            {
                var first = comments[0];
                comments.RemoveAt(0);
                first.F_SetTextConWidth(comment);
                comments.Add(first);
                for (int i = 0; i < comments.Count; i++)
                {
                    CommentItem ci = comments[i];
                    ci.transform.localPosition = new Vector3(0, 180 + y, 0);
                    y -= (ci.F_GetHeight() + 22);
                }
                m_WordHeight = Mathf.Abs(y);
            } 
            else 
            {
                GameObject obj = NGUITools.AddChild(m_Scroll.gameObject, m_CommentObj);
                obj.SetActive(true);
                CommentItem item = obj.GetComponent<CommentItem>();
                item.F_SetTextConWidth(comment);
                comments.Add(item);
                for (int i = 0; i < comments.Count; i++)
                {
                    CommentItem ci = comments[i];
                    ci.transform.localPosition = new Vector3(0, 180 + y, 0);
                    y -= (ci.F_GetHeight() + 22);
                }
                m_WordHeight = Mathf.Abs(y);
            }

            // Past one page the bottom margin is trimmed, and off is how far the content overflows
            // the page. For example, content 500, page 400 and bottom 2 give off 98.
            if (m_WordHeight > m_PageHeight)
            {
                m_WordHeight -= m_BottomHeight;
            }
            float off = m_WordHeight - m_PageHeight;

            // When paging is not locked, the view is reset and scrolled down by off, which brings
            // the newest comment into view.
            if (!m_bLockPage)
            {
                m_Scroll.ResetPosition();
                if (off > 0)
                {
                    m_Scroll.MoveRelative(new Vector3(0, off, 0));
                }
            }
            else
            {
                if (off > 0)
                {
                    m_bReachLast = true;
                }
            }

            // The backing widget is one page tall until the content overflows, then matches the
            // content height.
            if (off <= 0)
            {
                m_ScrollBack.height = (int)m_PageHeight;
            }
            else
            {
                m_ScrollBack.height = (int)m_WordHeight;
            }
        }

        private void OnDragStart()
        {

        }

        private void OnDragEnd()
        {

        }

        private void Change()
        {
            // Opens the declaration editor for the displayed statue and passes it the remaining
            // declaration cooldown.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChangeDeclaration, true, (obj) =>
            {
                WinChangeDeclaration win = obj as WinChangeDeclaration;
                win.F_Init(m_CurSelect.V_ID, m_DeclarationTime);
            });
        }
        private void Send()
        {
            // Checks run in order: active cooldown, length over the cap from global config 1830,
            // then empty input. Only after all three pass is the comment sent, with the statue's
            // id and 0 as the second argument. The cooldown then starts locally at once, without
            // waiting for a reply.
            if (m_IsCountDowning)
            {
                return;
            }

            int maxLength = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1830).q_int_value;
            if (m_Input.value.Length > maxLength)
            {
                //字数超过上限
                CSystemmessage sm = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273017);
                if (sm != null)
                {
                    // The configured message is a format string whose {0} receives the length cap.
                    string desc = string.Format(sm.q_system_message,maxLength.ToString());
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { desc });
                }
                return;
            }

            if (string.IsNullOrEmpty(m_Input.value))
            {
                CSystemmessage sm = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273011);
                if (sm != null)
                {
                    string desc = sm.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { desc });
                }
                return;
            }
            if (m_CurSelect != null)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipSendComment(m_CurSelect.V_ID, 0, m_Input.value);
                m_Input.value = string.Empty;
                m_CommentTime = timeCfg.q_int_value;
                CommentTimerState();

            }
        }

        private void ClickDefault()
        {
            // Toggles the preset panel. Preset rows are built only on the first open, from one
            // localized string split on '#'. They are stacked from y = 72 with a 26-unit gap, and
            // each row is named by its index so SelectDefalut can find its text.
            if (m_DefaultPanel.activeSelf)
            {
                m_DefaultPanel.SetActive(false);
            }
            else
            {
                m_DefaultPanel.SetActive(true);
                if (m_DefaultStr.Count == 0)
                {
                    float y = 0;
                    string str = Localization.Get("design_mobai_desc14");
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] strs = str.Split(new char[] { '#' });
                        for (int i = 0; i < strs.Length; i++)
                        {
                            GameObject obj = NGUITools.AddChild(m_DefaultScroll.gameObject, m_DefaultObj);
                            CommentItem item = obj.GetComponent<CommentItem>();
                            obj.SetActive(true);
                            obj.name = i.ToString();
                            item.F_SetText(strs[i]);
                            obj.transform.localPosition = new Vector3(0, 72 + y, 0);
                            y -= (item.F_GetHeight() + 26);
                            UIEventListener.Get(obj).onClick += SelectDefalut;
                            m_DefaultStr.Add(i, strs[i]);
                        }

                    }
                }
            }
        }

        private void SelectDefalut(GameObject go)
        {
            m_DefaultPanel.SetActive(false);

            // Parses the clicked row's name back into an m_DefaultStr key and copies the preset
            // into the input without sending it.
            int index = int.Parse(go.name);
            m_Input.value = m_DefaultStr[index];
        }

        private void Info()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinWorshipTips);
        }

        private void F_InitEquipData(OtherPlayerInfo otherPlayerInfo)
        {
            // Builds a preview character from another player's info. Equipment is grouped by wear
            // slot, then gem star totals are summed per slot, then a PlayerView is rendered into
            // m_Tex by an orthographic camera.
            if (otherPlayerInfo == null)
            {
                return;
            }
             Dictionary<EM_EquWearType, CEquipItem> wearEquipItems = new Dictionary<EM_EquWearType, CEquipItem>();
            for (int i = 0; i < otherPlayerInfo.equips.Count; ++i)
            {
                CEquipItem vEquData = new CEquipItem(otherPlayerInfo.equips[i]);
                if (vEquData != null && vEquData.V_Cfg != null)
                {
                    EM_EquWearType vKindType = (EM_EquWearType)vEquData.V_Cfg.q_kind;
                    // A second item of the same kind is dropped unless it is a ring, which fills
                    // whichever ring slot is free. For example, two MainRing items land in
                    // MainRing and SecondRing, and a third one is dropped.
                    if (!wearEquipItems.ContainsKey(vKindType))
                    {
                        wearEquipItems.Add(vKindType, vEquData);
                    }
                    else if (vKindType == EM_EquWearType.MainRing && !wearEquipItems.ContainsKey(EM_EquWearType.SecondRing))
                    {
                        wearEquipItems.Add(EM_EquWearType.SecondRing, vEquData);
                    }
                    else if (vKindType == EM_EquWearType.SecondRing && !wearEquipItems.ContainsKey(EM_EquWearType.MainRing))
                    {
                        wearEquipItems.Add(EM_EquWearType.MainRing, vEquData);
                    }
                }
            }

            player = new MU.Entity.Player();
            player.F_PlayerInitShowInfo(otherPlayerInfo.job, otherPlayerInfo.armor, otherPlayerInfo.armorLevel, otherPlayerInfo.weapon, otherPlayerInfo.weaponLevel, otherPlayerInfo.weaponOther, otherPlayerInfo.weaponOtherLevel, otherPlayerInfo.wing, otherPlayerInfo.wingLevel);
            player.F_SetEquip(wearEquipItems);
            player.F_SetSuitFormEquip();
            //宝石
            foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in wearEquipItems)
            {
                // For each worn slot, this sums V_RareStar over the slots that the effect config
                // lists for it and stores the total as that slot's gem level. A slot with no
                // effect entry gets no value.
                int starNum = 0;
                List<int> li = DBMgr.GetInstance().V_EffectConfigDB.F_GetEffectData((int)item.Key);
                if (li != null)
                {
                    for (int i = 0; i < li.Count; ++i)
                    {
                        EM_EquWearType eType = (EM_EquWearType)li[i];
                        if (wearEquipItems.ContainsKey(eType))
                        {
                            starNum += wearEquipItems[eType].V_RareStar;
                        }
                    }
                    player.V_DicGemLevel[item.Key] = starNum;
                }
            }


            m_player = new GameObject("otherPlayer-" + otherPlayerInfo.personId).AddComponent<PlayerView>();
            if (m_player != null)
            {
                m_player.F_OnlyInitView(player);
                m_player.transform.localPosition = transform.localPosition;
                // The camera renders the model into m_Tex. The scale and the 1000-unit x shift for
                // this call are applied afterward, and the camera is moved by the same x offset.
                m_cameraData = ShotByOrthographic.GetInstance().F_ShowNextTexture(m_Tex, m_player.gameObject, 0.8f);
                m_player.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                m_player.transform.position += new Vector3((++index) * 1000, 0.4f, 0);
                m_cameraData.cameraObject.transform.position += new Vector3(index * 1000, 0, 0);
                // If m_Tex has a TouchRotate, dragging on the texture rotates this model.
                TouchRotate rotation = m_Tex.GetComponent<TouchRotate>();
                if (null != rotation)
                {
                    rotation.F_SetCurTarget(m_player.gameObject);
                }
            }
        }
    }
}
