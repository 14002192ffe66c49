/*
 * Builds the world map panel. On Start it adds a WorldMapObj to each child of the map parent, then
 * fills those slots in order with the sorted transfers whose q_tran_from_map is 0. It also sets
 * the player head icon and shows the siege banner while the cross-server model reports an
 * invasion, rechecking on each InvadeStateChange event. On every enable it requests teleport extra
 * info, restarts the cloud animation and registers itself with the WinMapUI window if that window
 * is open. F_CenterMap and F_PlayOpenMap run UICenterOnChild and effects through timers, and each
 * timer callback first checks that the panel still exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Object = UnityEngine.Object;
using Core.Panel;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI
{
    public class PanelWorldMap : Core.Panel.BaseTabPanel
    {
        #region 成员
        [SerializeField]
        private GameObject m_mapParent;
        [SerializeField]
        private UIButton m_tranBtn;
        [SerializeField]
        private MapCondition m_condition;
        [SerializeField]
        private UICenterOnChild m_center;
        [SerializeField]
        private GameObject m_myself;
        [SerializeField]
        private GameObject m_cloudEff;
        [SerializeField]
        private UISprite m_head;
        [SerializeField]
        private GameObject m_arrow;
        [SerializeField]
        private GameObject m_boom;
        [SerializeField]
        private TweenScale m_scale;
        [SerializeField]
        private TweenScale m_roadScale;

        /// <summary>
        /// One entry per child of m_mapParent, in child order, built by AttackScript; entry i
        /// receives the i-th sorted transfer in refreshMap.
        /// </summary>
        private List<WorldMapObj> m_mapObjList = new List<WorldMapObj>();

        [SerializeField]
        private UILabel m_FestLab;

        [SerializeField]
        private GameObject m_attackObj;
        [SerializeField]
        private UILabel m_attackServerName;

        #endregion

        #region 函数

        #region Mono

        /// <summary>
        /// Hides the position marker, arrow, explosion and holiday label until later calls turn
        /// them on, and disables centering so the map does not snap to a child before F_CenterMap
        /// asks it to.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            m_center.enabled = false;
            m_myself.SetActive(false);
            m_arrow.SetActive(false);
            m_boom.SetActive(false);
            m_FestLab.gameObject.SetActive(false);
        }

        protected override void OnDestroy()
        {
            // Resets the battle manager's open-transfer value to 0 when the panel goes away.
            Scence.Battle.BattleMgr.GetInstance().V_CurrentOpenTransfer = 0;
            base.OnDestroy();
        }

        private void Start()
        {
            // The sprite name is built from the job number, so job 3 gives "head_3".
            m_head.spriteName = string.Format("head_{0}", (int)BattleMgr.GetInstance().V_UserModel.F_GetRealJob());
            // AttackScript must run before refreshMap, because refreshMap writes into the slots
            // AttackScript creates.
            AttackScript();
            refreshMap();
            m_cloudEff.SetActive(true);
            Init(CrossServerMgr.GetInstance().V_Model);
            // Called once directly so the banner matches the current state before the event
            // binding takes over.
            invadeStateChange();
            BindModel(Define.EM_CrossServer.InvadeStateChange, invadeStateChange);
        }
        //攻城战
        void invadeStateChange(params object[] pParam)
        {
            if(CrossServerMgr.GetInstance().V_Model.V_InvadeState)
            {
                m_attackObj.SetActive(true);
                m_attackServerName.text = CrossServerMgr.GetInstance().V_Model.V_CrossServerName;
            }
            else
            {
                m_attackObj.SetActive(false);
            }
        }

        private void OnEnable()
        {
            BattleMgr.GetInstance().V_NetLogic.F_ReqTeleportExtraInfoMessage();
            // Restarts the cloud animation each time the panel is enabled, not only the first
            // time.
            m_cloudEff.GetComponentInChildren<Animator>().Play("scence_tx_tower_beginingclould2");
            WinMapUI win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinMapUI) as WinMapUI;
            if (null != win)
            {
                win.F_SetWorldMap(this);
            }
        }

        /// <summary>
        /// Joins the map names with a localized separator and puts none after the last one, so maps
        /// A, B, C give "A" sep "B" sep "C". The config message then has [#s1] replaced by the
        /// monster count and [#s2] by the names. With a count of 0, only the text is cleared and
        /// the label's active state stays as it was.
        /// </summary>
        public void F_SetHolidayBossTip(Data.Net.TeleportExtraBean pInfo)
        {
            if (pInfo.monsterCount > 0)
            {
                string mapname = string.Empty;
                for (int i = 0; i < pInfo.mapPrototype.Count; i++)
                {
                    string name = DBMgr.GetInstance().V_MapConfigDB.F_GetMapNameById(pInfo.mapPrototype[i]);
                    if (i == pInfo.mapPrototype.Count - 1)
                    {
                        mapname += name;
                    }
                    else
                    {
                        mapname += name + Localization.Get("script_PanelWorldMap_desc0");
                    }
                }

                CSystemmessage data = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(pInfo.activityId);

                // If no message config exists for the activity, the label keeps its old text but
                // is still shown.
                if (data != null)
                {
                    m_FestLab.text = data.q_system_message.Replace("[#s1]", pInfo.monsterCount.ToString()).Replace("[#s2]", mapname);
                }

                m_FestLab.gameObject.SetActive(true);
            }
            else
            {
                m_FestLab.text = string.Empty;
            }
        }

        public void F_CenterMap(Transform pTrans)
        {
            m_myself.SetActive(true);
            // The marker goes under the target's first child at a fixed local offset, so the
            // target must have at least one child.
            m_myself.transform.parent = pTrans.GetChild(0);
            m_myself.transform.localPosition = new Vector3(91.2f, -5.2f);

            m_center.enabled = true;
            // A high spring strength makes this centering nearly instant, unlike the slow spring
            // used in F_PlayOpenMap.
            m_center.springStrength = 1000;

            // Centering starts after a 100 ms timer. The finish callback disables the centerer and
            // clears itself so it runs once, then replays both scale tweens from the start.
            Core.Timer.TimerHeap.AddTimer(100, 0, () =>
            {
                if (this)
                {
                    m_center.onFinished = () =>
                    {
                        m_center.enabled = false;
                        m_center.onFinished = null;
                        if (this)
                        {
                            m_scale.ResetToBeginning();
                            m_scale.PlayForward();
                            m_roadScale.ResetToBeginning();
                            m_roadScale.PlayForward();
                        }
                    };
                    m_center.CenterOn(pTrans);
                }
            });
        }

        /// <summary>
        /// Timeline, measured from the call: the WinEmptyCollide window opens at once. At 1.6 s
        /// (1000 + 600 ms) the map centers on the target with a soft spring. At 2.6 s the explosion
        /// appears at pLock's world position. At 5 s the arrow shows, the explosion hides and
        /// WinEmptyCollide closes. The arrow stays hidden until that last step, parented 30 units
        /// above the target's first child.
        /// </summary>
        public void F_PlayOpenMap(Transform pTrans, Transform pLock)
        {
            UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinEmptyCollide, false);
            m_arrow.SetActive(false);
            m_arrow.transform.parent = pTrans.GetChild(0);
            m_arrow.transform.localPosition = new Vector3(0, 30);
            Core.Timer.TimerHeap.AddTimer(1000, 0, () =>
                {
                    if (this)
                    {
                        Core.Timer.TimerHeap.AddTimer(600, 0, () =>
                        {
                            if (this)
                            {
                                m_center.enabled = true;
                                m_center.springStrength = 4f;
                                m_center.CenterOn(pTrans);

                                m_center.enabled = false;
                            }
                        });

                        Core.Timer.TimerHeap.AddTimer(1600, 0, () =>
                        {
                            if (this)
                            {
                                m_boom.transform.position = pLock.position;
                                m_boom.SetActive(true);
                            }
                        });

                        Core.Timer.TimerHeap.AddTimer(4000, 0, () =>
                        {
                            if (this)
                            {
                                m_arrow.SetActive(true);
                                m_boom.SetActive(false);
                                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinEmptyCollide);
                            }
                        });
                    }
                });
        }

        /// <summary>
        /// Clears the selection on every map slot.
        /// </summary>
        public void F_Choose(CTransfer pTrance)
        {
            for (int i = 0; i < m_mapObjList.Count; ++i)
            {
                m_mapObjList[i].F_ClearChoose();
            }
        }

        #endregion

        #region 私有

        private void AttackScript()
        {
            m_mapObjList.Clear();
            for (int i = 0; i < m_mapParent.transform.childCount; i++)
            {
                Transform pTrance = m_mapParent.transform.GetChild(i);
                // Each child gets a new WorldMapObj with a back-reference to this panel.
                WorldMapObj mapTrance = pTrance.gameObject.AddComponent<WorldMapObj>();
                mapTrance.F_Init();
                mapTrance.V_WorldMap = this;
                m_mapObjList.Add(mapTrance);
            }
        }

        /// <summary>
        /// Only transfers with q_tran_from_map equal to 0 are listed, in OrderedTransfer's sort
        /// order. Transfers beyond the slot count are dropped, and slots beyond the transfer count
        /// are left unfilled.
        /// </summary>
        private void refreshMap()
        {
            Dictionary<int, CTransfer> transferDic = DBMgr.GetInstance().V_MapConfigDB.F_GetAllTransferInfo();
            List<OrderedTransfer> orderList = new List<OrderedTransfer>();
            foreach (KeyValuePair<int, CTransfer> pair in transferDic)
            {
                if (pair.Value.q_tran_from_map == 0)
                {
                    orderList.Add(new OrderedTransfer(pair.Value));
                }
            }
            orderList.Sort();
            for (int i = 0; i < orderList.Count; i++)
            {
                if (i < m_mapObjList.Count)
                {
                    m_mapObjList[i].F_MsgIn(orderList[i].V_Transfer);
                }
            }
        }

        /// <summary>
        /// Shows and fills the condition tip, or hides it, and returns the tip's GameObject either
        /// way.
        /// </summary>
        public GameObject F_ShowTip(CTransfer pTrans, bool pIsShow = true)
        {
            if (pIsShow)
            {
                m_condition.gameObject.SetActive(true);
                m_condition.F_MsgIn(pTrans);
            }
            else
            {
                m_condition.gameObject.SetActive(false);
            }

            return m_condition.gameObject;
        }

        #endregion

        #endregion
    }
}
