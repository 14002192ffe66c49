/*
 * Drives an activity panel that shows a countdown from server data and a 3D preview character
 * rendered into a UITexture. A button replays a configured skill sequence on that preview. Start
 * requests activity info, binds F_Refresh to the model event, wires both buttons, fills the
 * countdown and builds the preview. The m_isPlayingSeq flag is shared by the coroutine, Update
 * (which hides the replay button while it is set) and OnDisable. OnEnable and OnDisable hide and
 * restore scene fog, and OnDestroy releases the timer, the preview object and its render texture.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Asset;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 面板-圣斗士活动-起点再出发
    /// </summary>
    public class PanelEragonActivityRiseUp : BaseTabPanel
    {
        /// <summary>
        /// Job id given to the preview player in Init3DView.
        /// </summary>
        public const int Eragon_Job = 400;

        /// <summary>
        /// One step of a replay: the skill id looked up in the skill config when played.
        /// </summary>
        [System.Serializable]
        public class ViewSequenceElement
        {
            public string skillId;
        }
        [System.Serializable]
        public class ViewSequence
        {
            public List<ViewSequenceElement> list = new List<ViewSequenceElement>();
            //播放完最后技能后的等待时间(比如等武器特效时间)
            public float endDelay = 1f;
        }

        #region Serialize

        [SerializeField]
        UILabel m_remainTime;
        [SerializeField]
        ItemIconBase m_item;

        [SerializeField]
        UIButton m_btnVedio;
        [SerializeField]
        UIButton m_btnOther;
        [SerializeField]
        UITexture m_viewTex;
        [SerializeField]
        Vector3 m_camPos;
        /// <summary>
        /// Render texture handle from RenderTexMgr, or -1 when none is held.
        /// </summary>
        int m_iTexIndex = -1;

        [SerializeField]
        ViewSequence m_viewSeq;

        int itemid1 = 0;

        #endregion

        uint timerId = 0;
        long m_RemainTimeCount;

        PlayerUIView m_view;
        int m_curSkillIdx;

        List<CSkillModel> m_skillCfgs = new List<CSkillModel>();

        void Start()
        {
            this.Init(ActivityMgr.GetInstance().V_Model);
            this.BindModel(Define.EM_ActivityEvent.EragonActivityRiseUp, this.F_Refresh);

            if (ActivityMgr.GetInstance().V_Model.EragonActivityRiseUpData != null)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ActivityMgr.GetInstance().V_Model.EragonActivityRiseUpData.activityId, (byte)ActivityOperateType.ActivityToClient);
            }

            // Clicks are ignored during a replay so two coroutines never drive the same view.
            EventDelegate.Add(m_btnVedio.onClick, () =>
            {
                if (m_isPlayingSeq)
                    return;
                StartCoroutine(CoPlaySeq(m_viewSeq));
            });
            EventDelegate.Add(m_btnOther.onClick, () =>
            {
                // Opens a web view with a URL taken from a global config entry.
                PhoneHelper.GetInstance().F_ShowWebView(DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1422).q_string_value, "1");
            });

            // Cleared first so no stale text shows when data is missing or remain is not positive.
            m_remainTime.text = string.Empty;

            this.F_Refresh();

            Init3DView();
            m_curSkillIdx = 0;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (timerId != 0)
            {
                TimerHeap.DelTimer(timerId);
                timerId = 0;
            }

            // The preview GameObject and render texture were created by this panel, so they are
            // released here.
            if (null != m_view)
            {
                Destroy(m_view.gameObject);
                m_view = null;
            }
            if (m_iTexIndex != -1)
            {
                RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);
                m_iTexIndex = -1;
            }
        }

        void OnEnable()
        {
            SceneMgr.GetInstance().HideFog();
        }

        void OnDisable()
        {
            // Coroutines stop when the GameObject is deactivated, so the flag is cleared here to
            // let the replay button show again.
            m_isPlayingSeq = false;

            SceneMgr.GetInstance().CancelHideFog();
        }

        bool m_isPlayingSeq = false;

        void Update()
        {
            if (m_view == null)
                return;
            m_btnVedio.gameObject.SetActive(!m_isPlayingSeq);
        }

        public void F_Refresh(params object[] args)
        {
            ResPlayerLevelActivityPanelMessage showData = ActivityMgr.GetInstance().V_Model.EragonActivityRiseUpData;
            if (showData == null)
                return;

            long iCount = showData.remain;

            if (timerId != 0)
            {
                TimerHeap.DelTimer(timerId);
                timerId = 0;
            }
            m_RemainTimeCount = iCount;
            if (m_RemainTimeCount > 0)
            {
                m_remainTime.text = Util.RoudTiemTextForSecs((int)m_RemainTimeCount);
                timerId = TimerHeap.AddTimer(0, 1000, () =>
                {
                    // The timer also stops itself if the label has been destroyed.
                    if (m_RemainTimeCount <= 0 || m_remainTime == null)
                    {
                        TimerHeap.DelTimer(timerId);
                        timerId = 0;
                        return;
                    }
                    else
                    {
                        m_RemainTimeCount--;
                        if (m_remainTime != null && m_RemainTimeCount >= 0)
                        {
                            m_remainTime.text = Util.RoudTiemTextForSecs((int)m_RemainTimeCount);
                        }
                    }
                });
            }
        }

        private void Init3DView()
        {
            //虚构一个玩家
            Player pPlayer = new Player();
            // Builds an in-memory player with fixed job, stats and equipment used only for the
            // preview.
            pPlayer.V_ID = 0;
            pPlayer.V_Type = EM_EntityType.Player;
            pPlayer.V_Name = string.Empty;
            pPlayer.V_GuildName = null;

            PlayerInfo pPlayerInfo = new PlayerInfo();
            pPlayerInfo.job = Eragon_Job;
            pPlayerInfo.level = 500;
            pPlayerInfo.name = string.Empty;
            pPlayerInfo.hp = 1;
            pPlayerInfo.attackSpeed = 10000;
            pPlayerInfo.weapon = 4341612;
            pPlayerInfo.weapon_other = 4342612;
            pPlayerInfo.armor = 4443612;
            pPlayerInfo.wing = 501023;

            // Properties are parsed into the player before equipment is added.
            Define.PropertyParse.ParseProperty(pPlayerInfo, pPlayer);

            pPlayer.F_AddEquip(EM_EquWearType.Armor, pPlayerInfo.armor, 1);
            pPlayer.F_AddEquip(EM_EquWearType.MainHand, pPlayerInfo.weapon, 0);
            pPlayer.F_AddEquip(EM_EquWearType.SecondHand, pPlayerInfo.weapon_other, 0);
            pPlayer.F_AddEquip(EM_EquWearType.Wing, pPlayerInfo.wing, 1);

            //创建view
            GameObject obj = new GameObject("cloneAvatar");

            // The preview's GameObject is created at runtime and owned by this panel.
            m_view = obj.AddComponent<PlayerUIView>();

            // A render texture camera is set at m_camPos with rotation (35, 45, 0) and switched to
            // perspective; the look target uses the same -146 yaw as the view.
            m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(m_viewTex, string.Empty, m_camPos, new Vector3(35, 45, 0));
            RenderTexItem item = RenderTexMgr.GetInstance().F_GetItem(m_iTexIndex);
            item.V_Cam.orthographic = false;
            item.F_SetLookObj(obj, new Vector3(0, 0, 0), new Vector3(0, -146, 0), new Vector3(1, 1, 1));

            //初始化
            m_view.F_SetPos(Vector3.zero);
            m_view.F_SetDir(-146);
            m_view.F_InitViewInfo(pPlayer);

            //添加效果
            string effPath = PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.Ring, "mgame_eragon_riseup");
            // The effect loads asynchronously, so the callback may run after the panel is
            // destroyed; Unity's null check on this then destroys the loaded object.
            AssetManager.GetInstance().F_GetAsset(effPath, (Object obj_) =>
            {
                GameObject go = obj_ as GameObject;
                if (go == null)
                    return;
                if (this == null || item == null)
                {
                    Destroy(go);
                    return;
                }

                Transform trans = go.transform;
                // Passing false keeps the effect's local transform relative to the render item.
                trans.SetParent(item.transform, false);
            });
        }

        /// <summary>
        /// Copies the list so the serialized sequence is not consumed. Each frame it waits while a
        /// skill plays, otherwise it starts the next one and yields a frame. After the last skill
        /// it waits endDelay seconds, clears buffs and clears the flag; e.g. three skills give
        /// three F_PlaySkill calls back to back.
        /// </summary>
        IEnumerator CoPlaySeq(ViewSequence seq)
        {
            m_isPlayingSeq = true;
            List<ViewSequenceElement> unPlayList = new List<ViewSequenceElement>(seq.list);
            float beginTime = Time.time;
            m_view.F_CleanBuff();
            while (unPlayList.Count != 0)
            {
                if (m_view.F_IsPlayingSkill())
                {
                    yield return 0; ;
                }
                else
                {
                    var skillElm = unPlayList[0];
                    unPlayList.RemoveAt(0);

                    m_view.F_PlaySkill(DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfoById(skillElm.skillId));
                    yield return 0;
                }
            }
            if (seq.endDelay > 0f)
            {
                yield return new WaitForSeconds(seq.endDelay);
            }

            m_view.F_CleanBuff();
            m_isPlayingSeq = false;
        }
    }
}
