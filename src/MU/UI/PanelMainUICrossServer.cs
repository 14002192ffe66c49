/*
 * Shows a two-sided display for a cross-server ladder match: portrait, name, level, job icon,
 * HP/MP/shield bars and buff icons for the local user and one nearby opponent, plus a round label
 * and a countdown. Awake puts the user on the left. Each frame, Update fills the other side with
 * the first nearby player who is not the user, then calls RefreshHP and the throttled refreshBUff.
 * refreshState applies a round-state message: it picks the user's side through lll and restarts
 * the countdown timer that drives CD. reset blanks both sides and destroys every cloned buff icon.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// UI Panel for display Main UI Cross Server
    /// </summary>
    public class PanelMainUICrossServer : Core.Panel.BaseTabPanel
    {
     
        /// <summary>
        /// Fields ending in 1 belong to the left combatant and those ending in 2 to the right.
        /// RefreshHP and reset write them in matching pairs.
        /// </summary>
        [SerializeField]
        private UISprite m_head1;

        [SerializeField]
        private UISprite m_head2;

        [SerializeField]
        private UILabel m_name1;

        [SerializeField]
        private UILabel m_name2;

        [SerializeField]
        private UISprite m_job1;

        [SerializeField]
        private UISprite m_job2;

        /// <summary>
        /// Shows "current/max" HP; the slider below shows HP divided by MAXHP.
        /// </summary>
        [SerializeField]
        private UILabel m_hp1;

        [SerializeField]
        private UILabel m_hp2;

        /// <summary>
        /// Slider value is the HP ratio: for example, HP 750 of MAXHP 1000 gives 0.75. It is reset
        /// to full (1) when the side is empty.
        /// </summary>
        [SerializeField]
        private UISlider m_hp11;

        [SerializeField]
        private UISlider m_hp22;

        /// <summary>
        /// The level control
        /// </summary>
        [SerializeField]
        private UILabel m_lv1;

        /// <summary>
        /// Awake replaces this with the LevelBG child found beside m_lv1, so any value set in the
        /// inspector is overwritten. It is null-checked before every use.
        /// </summary>
        [SerializeField]
        private UISprite m_lv1BG;

        /// <summary>
        /// The level control
        /// </summary>
        [SerializeField]
        private UILabel m_lv2;

        [SerializeField]
        private UISprite m_lv2BG;

     
        /// <summary>
        /// Shows MP as "MP/MAXMP"; m_mp11 shows the same ratio as a fill amount.
        /// </summary>
        [SerializeField]

        private UILabel m_mp1;


        [SerializeField]

        private UILabel m_mp2;

        [SerializeField]

        private UISprite m_mp11;


        [SerializeField]

        private UISprite m_mp22;

        /// <summary>
        /// Template for left buff icons. Awake hides it, and refreshBUff clones it into the same
        /// parent for each displayed buff.
        /// </summary>
        [SerializeField]
        private UISprite m_buff1;

        [SerializeField]
        private UISprite m_buff2;

        /// <summary>
        /// Countdown text. It starts at msg.endMillisTime in refreshState and CD lowers it by one
        /// on each timer tick.
        /// </summary>
        [SerializeField]
        private UILabel m_cd;

        /// <summary>
        /// Localized round label; it is left blank when the message reports round 0.
        /// </summary>
        [SerializeField]
        private UILabel m_round;

        /// <summary>
        /// Hidden in Awake; only its world position is used, as the anchor for placing the left
        /// buff list window.
        /// </summary>
        [SerializeField]
        private GameObject m_buffDetail1;

        [SerializeField]
        private GameObject m_buffDetail2;

        /// <summary>
        /// Visible only while the last state message had status 1.
        /// </summary>
        [SerializeField]
        private GameObject wait;

        /// <summary>
        /// Fill amount is SHIELD divided by MAXSHIELD, and 0 when the side is empty.
        /// </summary>
        [SerializeField]
        private UISprite m_ShieldSpr1 = null;
        [SerializeField]
        private UISprite m_ShieldSpr2 = null;

        /// <summary>
        /// Two digit sprites showing how many buffs the left player has. Each sprite name is a
        /// digit plus 10: for example, 7 buffs show "17" with the second sprite hidden, and 23
        /// buffs show "12" and "13".
        /// </summary>
        [SerializeField]
        private UISprite m_LSpBuffNum1 = null;
        [SerializeField]
        private UISprite m_LSpBuffNum2 = null;
        [SerializeField]
        private UISprite m_RSpBuffNum1 = null;
        [SerializeField]
        private UISprite m_RSpBuffNum2 = null;

        /// <summary>
        /// Seconds left before refreshBUff does work again. It is reset to 1 after each pass, so
        /// icons update about once a second while HP bars update every frame.
        /// </summary>
        private float time;

        /// <summary>
        /// Cloned left buff icons, reused across refreshes. Only reset destroys them and empties
        /// the list.
        /// </summary>
        private List<GameObject> m_bufflist1 = new List<GameObject>();
        private List<GameObject> m_bufflist2 = new List<GameObject>();
        /// <summary>
        /// The players shown on each side. The user holds one side according to lll, and Update
        /// refills the other side every frame.
        /// </summary>
        private MU.Entity.Player left;
        private MU.Entity.Player right;

        /// <summary>
        /// Current countdown value, set by refreshState and decremented by CD.
        /// </summary>
        private int cd;

        /// <summary>
        /// Handle returned by TimerHeap.AddTimer; 0 means no countdown timer is scheduled.
        /// </summary>
        private uint timer;

        /// <summary>
        /// True when the user sits on the left, copied from msg.left. It starts true to match Awake
        /// putting the user on the left.
        /// </summary>
        private bool lll = true;
        /// <summary>
        /// Buff model IDs seen at the last change check, compared by isleftchange and
        /// isrightchange.
        /// </summary>
        private List<int> leftbuff = new List<int>(); 
        private List<int> rightbuff = new List<int>();

		/// <summary>
		/// Scratch list filled by F_GetCanShowIconBuff. Both sides share it for the change checks
		/// and for drawing, so its contents only hold for the player whose fill call came last.
		/// </summary>
		private List<MU.Property.CBuffItem> bufflist1 = new List<MU.Property.CBuffItem>();
       
        /// <summary>
        /// Initializes a new instance of the <see cref="PanelMainUICrossServer"/> class.
        /// </summary>
        public PanelMainUICrossServer()
        {
        
        }

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Both level labels must have a parent containing a child named LevelBG, because the
            // result is dereferenced at once.
            m_lv1BG = m_lv1.transform.parent.FindChild("LevelBG").GetComponent<UISprite>();
            m_lv2BG = m_lv2.transform.parent.FindChild("LevelBG").GetComponent<UISprite>();
            // Templates and detail anchors are hidden, so only clones made by refreshBUff are ever
            // displayed.
            m_buff1.gameObject.SetActive(false);
            m_buff2.gameObject.SetActive(false);
            m_buffDetail1.SetActive(false);
            m_buffDetail2.SetActive(false);

            // The user starts on the left before any refreshState arrives; right stays null until
            // Update finds an opponent.
            left = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;

            // Paints once so the panel shows data before the first Update.
            RefreshHP();
            refreshBUff();
        }

        /// <summary>
        /// Activates exactly one of the three round effects under "ef" for i from 1 to 3; any other
        /// value hides all three.
        /// </summary>
        public void ShowEffect(int i)
        {
            transform.FindChild("ef/tx_tt_round1").gameObject.SetActive(i == 1);
            transform.FindChild("ef/tx_tt_round2").gameObject.SetActive(i == 2);
            transform.FindChild("ef/tx_tt_round3").gameObject.SetActive(i == 3);
        }

        /// <summary>
        /// Click handler registered on every cloned buff icon. The clicked button's name picks the
        /// side, since clones are named "left" or "right". If the buff list window is absent or
        /// inactive, it is opened, and its callback positions the window relative to that side's
        /// detail anchor and fills it with that side's player. Otherwise the window is closed, so a
        /// second click toggles it off. Clicks on the right side do nothing while right is null.
        /// </summary>
        private void showbufflist()
        {
            var name = UIButton.current.name;
            if (name == "BuffDetail1" || name == "left")
            {
                var buffinfo = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinBuffListInfo) as WinBuffInfoList;
                if (buffinfo == null || !buffinfo.gameObject.activeSelf)
                {
                    Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinBuffListInfo, false, (BuffInfoList) =>
                        {
                            var info = BuffInfoList.gameObject;

                            // Converts the anchor's world position into the window's local space,
                            // then offsets it by (130, -220); the right side uses (-30, -220).
                            var localPos = info.transform.worldToLocalMatrix.MultiplyPoint3x4(m_buffDetail1.transform.position);
                            info.transform.localPosition = localPos + new Vector3(130f, -220f, 0f);
                            (BuffInfoList as WinBuffInfoList).F_InitListModel(left);
                        });
                }
                else
                {
                    Core.Panel.UIManager.GetInstance().F_CloseWin(MU.Define.EM_WinType.WinBuffListInfo);
                }
            }
            else if (name == "BuffDetail2" || name == "right")
            {
                if (right != null)
                {
                    var buffinfo = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinBuffListInfo) as WinBuffInfoList;
                    if (buffinfo == null || !buffinfo.gameObject.activeSelf)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinBuffListInfo, false, (BuffInfoList) =>
                            {
                                var info = BuffInfoList.gameObject;

                                var localPos = info.transform.worldToLocalMatrix.MultiplyPoint3x4(m_buffDetail2.transform.position);
                                info.transform.localPosition = localPos + new Vector3(-30f, -220f, 0f);
                                (BuffInfoList as WinBuffInfoList).F_InitListModel(right);
                            });
                    }
                    else
                    {
                        Core.Panel.UIManager.GetInstance().F_CloseWin(MU.Define.EM_WinType.WinBuffListInfo);
                    }
                }
            }
            
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // Clears the opponent's slot every frame before searching, so that side turns empty as
            // soon as no other nearby player remains.
            if (lll)
            {
                right = null;
            }else
            {
                left = null;
            }
            if (MU.Scence.Battle.BattleMgr.GetInstance().V_EntityModel.V_NearPlayer.Count > 0)
            {
                // Takes the first nearby entry whose key differs from the user's ID; the break
                // keeps at most one opponent. With several candidates, the dictionary's
                // enumeration order decides which one is shown.
                foreach (var item in MU.Scence.Battle.BattleMgr.GetInstance().V_EntityModel.V_NearPlayer)
                {
                    if (item.Key != MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_ID)
                    {
                        if (lll)
                        {
                            right = item.Value;
                        }else
                        {
                            left = item.Value;
                        }
                        break;
                    }
                }
            }
           
            // Runs after the sides are assigned, so the bars and buffs reflect this frame's
            // opponent.
            RefreshHP();
            refreshBUff();

            // While the current map ID is not 200037, asks MainUIView on every frame to hide the
            // cross-server display.
            if (MU.Manager.SceneMgr.GetInstance().V_CurrentMapId != 200037)
            {
                var view = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.MainUIView) as MainUIView;
                if (view)
                {
                    view.showCrossServer(false);
                }
                
            }
        }

        #region Hp&Mp
        public void RefreshHP()
        {
			// Levels above this threshold are shown as level minus threshold on the alternate
			// background. For example, with a threshold of 400, level 415 shows "15".
			int soulLevelThreshold = Util.F_GetHeightLevel();
            if (left != null)
            {
                m_head1.spriteName = string.Format("head_{0}", (int)left.F_GetRealJob());
                m_name1.text = left.V_Name;
				// Always overwritten by one of the two branches below.
				m_lv1.text = left.V_Level.ToString();
				if (left.V_Level > soulLevelThreshold)
				{
					m_lv1.text = (left.V_Level - soulLevelThreshold).ToString();
					if (m_lv1BG != null)
					{
						m_lv1BG.spriteName = "zhujiemian_s_0137";
					}
				}else
				{
					m_lv1.text = left.V_Level.ToString();
					if (m_lv1BG != null)
					{
						m_lv1BG.spriteName = "zhujiemian_s_0020";
					}
				}
               
                var job = UtilJob.F_GetBaseJob(left.V_Job);
                // Jobs in the Eragon system use V_Job+300 as the sprite name and all other jobs
                // use V_Job itself. The right side uses +400 and +300, so job 5 outside that
                // system shows "5" on the left and "305" on the right.
                m_job1.spriteName = job == MU.Define.EM_JobSystemType.EragonSystem ? (left.V_Job + 300).ToString() : left.V_Job.ToString();

                m_hp1.text = string.Format("{0}/{1}", left.HP, left.F_GetProperty(MU.Define.EM_Property.MAXHP));
                m_hp11.value = (float)((double)left.HP / left.F_GetProperty(MU.Define.EM_Property.MAXHP));
                m_mp1.text = string.Format("{0}/{1}", left.F_GetProperty(MU.Define.EM_Property.MP), left.F_GetProperty(MU.Define.EM_Property.MAXMP));
                m_mp11.fillAmount = (float)left.F_GetProperty(MU.Define.EM_Property.MP) / left.F_GetProperty(MU.Define.EM_Property.MAXMP);
                m_ShieldSpr1.fillAmount = 1f * left.F_GetProperty(MU.Define.EM_Property.SHIELD) / left.F_GetProperty(MU.Define.EM_Property.MAXSHIELD);
            }
            else
            {
                // An empty side shows the default portrait, blank text, full HP and MP bars and no
                // shield.
                m_head1.spriteName = "head_305";
                m_name1.text = string.Empty;
                m_mp1.text = string.Empty;
                m_hp1.text = string.Empty;
                m_job1.spriteName = string.Empty;
                m_lv1.text = string.Empty;
                m_hp11.value = 1f;
                m_mp11.fillAmount = 1f;
                m_ShieldSpr1.fillAmount = 0f;
                if (m_lv1BG != null)
                {
                    m_lv1BG.spriteName = "zhujiemian_s_0020";
                }
            }

            if (right != null)
            {
                m_head2.spriteName = string.Format("head_{0}", (int)right.F_GetRealJob());
                m_name2.text = right.V_Name;
				if (right.V_Level > soulLevelThreshold)
				{
					m_lv2.text = (right.V_Level-soulLevelThreshold).ToString();
					if (m_lv2BG != null)
					{
						m_lv2BG.spriteName = "zhujiemian_s_0137";
					}
				}else
				{
					m_lv2.text = right.V_Level.ToString();
					if (m_lv2BG != null)
					{
						m_lv2BG.spriteName = "zhujiemian_s_0020";
					}
				}
                var job = UtilJob.F_GetBaseJob(right.V_Job);
                m_job2.spriteName = job == MU.Define.EM_JobSystemType.EragonSystem ? (right.V_Job + 400).ToString() : (right.V_Job + 300).ToString();

                m_hp2.text = string.Format("{0}/{1}", right.HP, right.F_GetProperty(MU.Define.EM_Property.MAXHP));
                m_hp22.value = (float)right.HP / right.F_GetProperty(MU.Define.EM_Property.MAXHP);
                m_mp2.text = string.Format("{0}/{1}", right.F_GetProperty(MU.Define.EM_Property.MP), right.F_GetProperty(MU.Define.EM_Property.MAXMP));
                m_mp22.fillAmount = (float)right.F_GetProperty(MU.Define.EM_Property.MP) / right.F_GetProperty(MU.Define.EM_Property.MAXMP);
                m_ShieldSpr2.fillAmount = 1f * right.F_GetProperty(MU.Define.EM_Property.SHIELD) / right.F_GetProperty(MU.Define.EM_Property.MAXSHIELD);
            }
            else
            {
                m_head2.spriteName = "head_305";
                m_name2.text = string.Empty;
                m_mp2.text = string.Empty;
                m_hp2.text = string.Empty;
                m_job2.spriteName = string.Empty;
                m_lv2.text = string.Empty;
                m_hp22.value = 1f;
                m_mp22.fillAmount = 1f;
                m_ShieldSpr2.fillAmount = 0f;
                if (m_lv2BG != null)
                {
                    m_lv2BG.spriteName = "zhujiemian_s_0020";
                }
            }
        }
        #endregion

        #region buff
        /// <summary>
        /// Refills bufflist1 with the left player's displayable buffs and compares it to leftbuff.
        /// It returns false only when both counts are equal and non-zero and every current model ID
        /// is already in leftbuff; otherwise it stores the current IDs and returns true. For
        /// example, stored [3,8] against current [8,3] gives false, while current [3,9] gives true.
        /// An empty buff list returns true on every call. When left is null, it returns true and
        /// leaves leftbuff untouched.
        /// </summary>
        private bool isleftchange() 
        {
            if (left != null)
            {
				left.F_GetCanShowIconBuff(bufflist1);
				if (leftbuff.Count == bufflist1.Count && bufflist1.Count > 0) {
					bool change = false;
					foreach (var item in bufflist1) {
						// Only membership is checked, so reordered buffs do not count as a change.
						if (!leftbuff.Contains (item.V_ModelID)) {
							change = true;
						}
					}
					if (!change) {
						return false;
					}
				}

				leftbuff.Clear ();
				foreach (var item in bufflist1) {
					leftbuff.Add (item.V_ModelID);
				}
            }
            return true;
               
        }

        /// <summary>
        /// Same test as isleftchange, run for the right player against rightbuff.
        /// </summary>
        private bool isrightchange()
        {
            if (right != null)
            {
				right.F_GetCanShowIconBuff(bufflist1);
				if (rightbuff.Count == bufflist1.Count && bufflist1.Count > 0)
				{
					bool change = false;
					foreach (var item in bufflist1)
					{
						if (!rightbuff.Contains(item.V_ModelID))
						{
							change = true;
						}
					}
					if (!change)
					{
						return false;
					}
				}

				rightbuff.Clear();
				foreach (var item in bufflist1)
				{
					rightbuff.Add(item.V_ModelID);
				}
            }
            return true;
        }

        private void refreshBUff()
        {
            // Throttle: counts down by frame time and skips work until a second has passed since
            // the last pass.
            if (time > 0)
            {
                time -= Time.deltaTime;
                return;
            }
            time = 1f;
            if (isleftchange())
            {
                // Hides every existing clone first, so only the icons reactivated below stay
                // visible, and all stay hidden when left is null.
                foreach (var item in m_bufflist1)
                {
                    item.SetActive(false);
                }
                if (left != null)
                {
                    left.F_GetCanShowIconBuff(bufflist1);
                    var i = bufflist1.Count;
                    // Shows at most the last five buffs, starting at max(i-5, 0): for example, 8
                    // buffs draw indexes 5, 6 and 7.
                    for (var j = i - 5 > 0 ? i - 5 : 0; j < i; j++)
                    {
                        GameObject buff = null;
                        if (m_bufflist1.Count > j)
                        {
                            buff = m_bufflist1[j];
                        }
                        else
                        {
                            // Creates a clone when no slot exists at index j. Its x position of 35
                            // units per j is set only here, when it is created.
                            buff = GameObject.Instantiate(m_buff1.gameObject);
                            // Routes clicks to showbufflist; the name "left" is what that handler
                            // checks.
                            EventDelegate.Add(buff.GetComponent<UIButton>().onClick, showbufflist);
                            buff.name = "left";

                            buff.transform.parent = m_buff1.transform.parent;
                            buff.transform.localScale = Vector3.one;
							buff.transform.localPosition = new Vector3(35*j, 0, 0);

                            m_bufflist1.Add(buff);
                        }
                        if (buff != null)
                        {
                            var UISp = buff.GetComponent<UISprite>();
                            // Resolves the buff's icon path, swaps the sprite's atlas and resizes
                            // it to its pixel size.
                            var uri = Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.BuffIcon, bufflist1[j].V_IconName);

                            Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(UISp, uri, false);
                            UISp.MakePixelPerfect();
                            buff.SetActive(true);
                        }
                    }
                    // Updates the count digits with the digit-plus-10 naming described at the
                    // count sprite fields.
                    if (i < 10)
                    {
                        m_LSpBuffNum1.spriteName = (i+10).ToString();
                        m_LSpBuffNum1.gameObject.SetActive(true);
                        m_LSpBuffNum2.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_LSpBuffNum1.spriteName = ((i / 10)+10).ToString();
                        m_LSpBuffNum2.spriteName = ((i%10)+10).ToString();
                        m_LSpBuffNum1.gameObject.SetActive(true);
                        m_LSpBuffNum2.gameObject.SetActive(true);
                    }
                }
            }
            // Mirrors the left pass, using the m_buff2 template, the clone name "right" and the
            // right-side count digits.
            if (isrightchange())
            {
                foreach (var item in m_bufflist2)
                {
                    item.SetActive(false);
                }
                if (right != null)
                {
                    right.F_GetCanShowIconBuff(bufflist1);
                    var i = bufflist1.Count;
                    for (var j = (i - 5 > 0 ? i - 5 : 0); j < i; j++)
                    {
                        GameObject buff = null;
                        if (m_bufflist2.Count > j)
                        {
                            buff = m_bufflist2[j];
                        }
                        else
                        {
                            buff = GameObject.Instantiate(m_buff2.gameObject);
                            EventDelegate.Add(buff.GetComponent<UIButton>().onClick, showbufflist);
                            buff.name = "right";

                            buff.transform.parent = m_buff2.transform.parent;
                            buff.transform.localScale = Vector3.one;
							buff.transform.localPosition = new Vector3(35*j, 0, 0);

                            m_bufflist2.Add(buff);
                        }
                        if (buff != null)
                        {
                            var UISp = buff.GetComponent<UISprite>();
                            var uri = Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.BuffIcon, bufflist1[j].V_IconName);
                            Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(UISp, uri, false);
                            UISp.MakePixelPerfect();
                            buff.SetActive(true);
                        }
                    }
                    if (i < 10)
                    {
                        m_RSpBuffNum1.spriteName = (i + 10).ToString();
                        m_RSpBuffNum1.gameObject.SetActive(true);
                        m_RSpBuffNum2.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_RSpBuffNum1.spriteName = ((i / 10) + 10).ToString();
                        m_RSpBuffNum2.spriteName = ((i % 10) + 10).ToString();
                        m_RSpBuffNum1.gameObject.SetActive(true);
                        m_RSpBuffNum2.gameObject.SetActive(true);
                    }
                }
            } 
        }
        #endregion

        /// <summary>
        /// Blanks the round and countdown text, cancels any timer and destroys all cloned icons.
        /// Clearing the stored IDs makes the next change checks return true. It does not change
        /// left, right or lll, so Update repaints both sides on the next frame.
        /// </summary>
        public void reset()
        {
            m_round.text = m_cd.text = string.Empty;
            if (timer > 0)
            {
                Core.Timer.TimerHeap.DelTimer(timer);
                timer = 0;
            }
            cd = 0;
            foreach (var item in m_bufflist1)
            {
                Destroy(item);
            }
            m_bufflist1.Clear();
            foreach (var item in m_bufflist2)
            {
                Destroy(item);
            }
            m_bufflist2.Clear();
            leftbuff.Clear();
            rightbuff.Clear();
            m_head1.spriteName = "head_305";
            m_name1.text = string.Empty;
            m_mp1.text = string.Empty;
            m_hp1.text = string.Empty;
            m_job1.spriteName = string.Empty;
            m_lv1.text = string.Empty;
            m_hp11.value = 1f;
            m_mp11.fillAmount = 1f;

            m_head2.spriteName = "head_305";
            m_name2.text = string.Empty;
            m_mp2.text = string.Empty;
            m_hp2.text = string.Empty;
            m_job2.spriteName = string.Empty;
            m_lv2.text = string.Empty;
            m_hp22.value = 1f;
            m_mp22.fillAmount = 1f;
            if (m_lv1BG != null)
            {
                m_lv1BG.spriteName = "zhujiemian_s_0020";
            }
            if (m_lv2BG != null)
            {
                m_lv2BG.spriteName = "zhujiemian_s_0020";
            }
        }
        public void refreshState(ResLadderRoundsStateMessage msg)
        {
            // Formats the round number through F_Num2CNString into a localized string, then blanks
            // it when the round is 0.
            m_round.text = Localization.Format("design_CrossServer_8", Util.F_Num2CNString(msg.rounds));
            if (msg.rounds == 0)
            {
                m_round.text = string.Empty;
            }
            m_cd.text = msg.endMillisTime.ToString();
            // Truncates endMillisTime to int for the countdown.
            cd = (int)msg.endMillisTime;
            // Removes any earlier timer before possibly adding a new one, so at most one countdown
            // runs.
            if (timer > 0)
            {
                Core.Timer.TimerHeap.DelTimer(timer);
                timer = 0;
            }

            wait.SetActive(msg.status == 1);

            if (msg.status != 4 && cd > 0)
            {
                // Starts a repeating timer that calls CD, unless the status is 4 or the countdown
                // is not positive.
                timer = Core.Timer.TimerHeap.AddTimer(1000u, 1000, CD);
            }

            // Puts the user on the side given by msg.left. Through lll, Update then fills the
            // other side with the opponent on the next frame.
            if (msg.left)
            {
                left = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            }
            else
            {
                right = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            }
            lll = msg.left;

            // Resets every eudemon state in the list view on each state message.
            MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_ResetAllEudemonState();
            

        }

        /// <summary>
        /// Tick handler: it lowers cd by one and shows it. The timer is removed once cd falls below
        /// zero, so a start of 3 shows 2, 1, 0 and -1, then stops.
        /// </summary>
        private void CD()
        {
            --cd;
            m_cd.text = cd.ToString();
            if (cd < 0)
            {
                Core.Timer.TimerHeap.DelTimer(timer);
                timer = 0;
            }        
        }
    }
}
